/*
 * Client side of the market, mail, item and arena exchanges with the game server. Each Send_
 * method fills a request body and a _CommonHeader, sends them through the secure RMI proxy, and
 * also writes the same ID, header and body into a Message handed to NetGS.Process_Enqueue. Each
 * matching Recv_ handler first passes the reply header to FuncRecvCommon. It then hands a
 * successful reply to Info_Manager, or passes the result byte to a per-feature error mapper. The
 * mappers forward codes 100 to 118 to ErrorMessage_Common and otherwise pick a string key, in most
 * cases for a message box. The RmiNo constants keep each header and its packed copy on the same
 * request ID.
 */
using Nettention.Proud;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

namespace BrivaFen
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        /// <summary>
        /// Request IDs, each used twice per send: cast to int for the header's iRmiNo and written
        /// as the leading RmiID of the packed Message. Both uses in a sender must name the same
        /// constant, or the header and the packed copy disagree. The values run consecutively from
        /// 5017 to 5028, one per sender below, so a new request needs a number not already taken
        /// here.
        /// </summary>
        private static class RmiNo
        {
            public const RmiID MarketList = (RmiID)5017;
            public const RmiID MarketBuy = (RmiID)5018;
            public const RmiID MailList = (RmiID)5019;
            public const RmiID MailRead = (RmiID)5020;
            public const RmiID MailTake = (RmiID)5021;
            public const RmiID MailTakeAll = (RmiID)5022;
            public const RmiID ItemUse = (RmiID)5023;
            public const RmiID ItemSell = (RmiID)5024;
            public const RmiID MarketRefresh = (RmiID)5025;
            public const RmiID ArenaMatchUserList = (RmiID)5026;
            /// <summary>
            /// ArenaStart and ArenaFinish are the only two requests in this file whose proxy call
            /// and packed Message also carry a _CheckSum after the body.
            /// </summary>
            public const RmiID ArenaStart = (RmiID)5027;
            public const RmiID ArenaFinish = (RmiID)5028;
        }

        #region 공통 에러메세지 전용
        /// <summary>
        /// Maps a failed market reply code to a message box; used by the MarketList, Market_Buy and
        /// Market_Refresh replies. Codes from 100 up to but not including 119 are forwarded to
        /// ErrorMessage_Common and return early. For example, 105 is handled there, while 119 falls
        /// through to the switch below.
        /// </summary>
        public void ErrorMessage_Market(byte byRet)
        {
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // The switch has a default branch, so this initial key is always replaced. Any code
            // not listed below ends up as Popup12.
            string strError = "NetworkMsg30";
            switch (byRet)
            {
                // E_RET_FAIL shares the default branch, so a plain failure and an unknown code
                // show the same key.
                case (int)ENetworkErrorCode.E_RET_FAIL:
                default:
                    strError = "Popup12";
                    break;
                case (int)ENetworkErrorCode.E_RET_NOT_ENOUGH_ARGUMENT:
                    strError = "Popup11";
                    break;
                case (int)ENetworkErrorCode.E_RET_MAX_CRACK_COUNT:
                    strError = "NetworkMsg92";
                    break;
                case (int)ENetworkErrorCode.E_RET_MAX_BOX_SLOT:
                    strError = "NetworkMsg93";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_MARKET_USER_DISTINCT:
                    strError = "NetworkMsg94";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_MARKET_TARGET_DISTINCT:
                    strError = "NetworkMsg95";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_MARKET_NOT_EXIST:
                    strError = "NetworkMsg96";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_MARKET_COUNT_MAX:
                    strError = "NetworkMsg296";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_MARKET_RANDOM_BOX_MAX:
                    strError = "NetworkMsg305";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_ITEM_NOT_ENOUGH:
                    strError = "NetworkMsg99";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_ITEM_NOT_EXIST:
                    strError = "NetworkMsg100";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_MONEY_NOT_ENOUGH:
                    strError = "Toast62";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_CARD_SLOT_MAX:
                    strError = "NetworkMsg102";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_CARD_GRID_MAX:
                    strError = "NetworkMsg103";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_INVENTORY_EMPTY:
                    strError = "NetworkMsg104";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_MARKET_REFRESH_BLOCK:
                    strError = "NetworkMsg105";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_MARKET_USER:
                    strError = "NetworkMsg106";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_MARKET_TARGET:
                    strError = "NetworkMsg107";
                    break;
                case (int)ENetworkErrorCode.E_RET_RERANDOM_BLOCK:
                    strError = "NetworkMsg376";
                    break;
                case (int)ENetworkErrorCode.E_RET_RERANDOM_NO_OPTION:
                    strError = "NetworkMsg377";
                    break;
                case (int)ENetworkErrorCode.E_RET_RERANDOM_NO_CARD:
                    strError = "NetworkMsg378";
                    break;
                case (int)ENetworkErrorCode.E_RET_INVENTORY_MAX:
                    strError = "NetworkMsg379";
                    break;
                case (int)ENetworkErrorCode.E_RET_INVENTORY_NO_ENOUGH:
                    strError = "NetworkMsg380";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_ITEM_ACTIVE_COIN_MAX:
                    strError = "Popup92";
                    break;
                case (int)ENetworkErrorCode.E_RET_PURCHASE_ITEM_ACTIVE_COIN_MONEY_NOT_ENOUGH:
                    strError = "Toast56";
                    break;
            }

            // Passes the chosen key straight to the message box. ErrorMessage_MailRead instead
            // resolves its key with GetString and only logs the text.
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError);
        }
        #endregion

        #region ReqMarketList[블랙마켓 물품리스트 요청]
        /// <summary>
        /// Asks for the item list of the market chosen by byMarketType and pairs with
        /// Recv_Rpy_MarketList below. The body carries only the market type; everything else rides
        /// in the header.
        /// </summary>
        public void Send_Req_MarketList(byte byMarketType)
        {
            SendLogMessage("Req_MarketList전송");

            Req_MarketList msg = new Req_MarketList();
            msg.byMarketType = byMarketType;

            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            // The header is filled the same way in all twelve senders here: byPhone fixed at 0,
            // the login version, the current channel, the user's last login time, the send time,
            // this request's RmiNo and a fresh sequence number. A change to the header layout has
            // to be repeated in each of them.
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            // DateTime.Now already has local kind, so ToLocalTime leaves it unchanged. The value
            // given to DateTimeToUnixTimestamp is local wall-clock time.
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.MarketList;
            // GetSeqNo is called once per request. The same header object, with this number, is
            // used both for the proxy call and for the packed copy below.
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            // Every sender calls FuncSendCommon at this point, after the header is complete and
            // before the proxy call. New senders should keep that order.
            FuncSendCommon();

            // EM_Secure is requested for every request in this file. The context is built per call
            // and used only by the proxy call, not by the packed Message.
            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_MarketList(HostID.HostID_Server, rmiContext, Hd, msg);

            // 패킷 쓰기
            Message m = new Message();
            // Builds a second copy of the same request. It writes the RmiID first, then the
            // header, then the body, and enqueues it with NetGS under that ID as an int. Anything
            // reading this Message must take the fields in that order.
            RmiID IDForPacking = RmiNo.MarketList;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region RpyMarketList[블랙마켓 물품리스트 요청의 응답 메소드]
        /// <summary>
        /// Handles the market list reply. FuncRecvCommon gets the header and packet ID before the
        /// result is checked, so it runs for failed replies as well.
        /// </summary>
        public void Recv_Rpy_MarketList(Rpy_MarketList rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_MarketList처리시작");
            FuncRecvCommon(Hd, iPacketID);

            // Only E_RET_SUCCESS counts as success here. Unlike the mail list reply, no other code
            // reaches Info_Manager; every other code goes to ErrorMessage_Market.
            if (rpy.byRet == (byte)ENetworkErrorCode.E_RET_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_MarketList(rpy);
            }
            else
            {
                ErrorMessage_Market(rpy.byRet);
            }
        }
        #endregion
        #endregion

        #region Req_Market_Buy[상점물품구입]
        /// <summary>
        /// Buys product iProduct_PID from slot bySlotNum of market byMarketType. All three values
        /// go unchanged into the body, with no range checks here.
        /// </summary>
        public void Send_Req_Market_Buy(byte byMarketType, byte bySlotNum, int iProduct_PID)
        {
            SendLogMessage("Req_Marke_Buy전송");

            Req_Market_Buy msg = new Req_Market_Buy();

            msg.byMarketType = byMarketType;
            msg.bySlotNum = bySlotNum;
            msg.iProduct_PID = iProduct_PID;

            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.MarketBuy;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Market_Buy(HostID.HostID_Server, rmiContext, Hd, msg);

            // 패킷 쓰기
            Message m = new Message();
            RmiID IDForPacking = RmiNo.MarketBuy;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region Rpy_Market_Buy [상점물품구입의 응답 메소드]
        /// <summary>
        /// Apart from success, one failure code gets special treatment.
        /// E_RET_PURCHASE_MARKET_REFRESH_BLOCK is handed to Info_Manager like a success and then
        /// also shown as a market error. All other codes only show the error.
        /// </summary>
        public void Recv_Rpy_Market_Buy(Rpy_Market_Buy rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Market_Buy처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (byte)ENetworkErrorCode.E_RET_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Market_Buy(rpy);
            }
            else if (rpy.byRet == (short)ENetworkErrorCode.E_RET_PURCHASE_MARKET_REFRESH_BLOCK)
            {
                // Info_Manager processes the refresh-block reply first, and only then does the
                // message box open; keep this order if the branch is changed.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Market_Buy(rpy);
                ErrorMessage_Market(rpy.byRet);
            }
            else
            {
                ErrorMessage_Market(rpy.byRet);
            }
        }
        #endregion
        #endregion

        #region 우편전용 에러메세지
        /// <summary>
        /// Mail error mapper used by the MailList reply. Codes 100 to 118 go to
        /// ErrorMessage_Common. There is no default branch, so any other unlisted code keeps the
        /// initial NetworkMsg30 key.
        /// </summary>
        public void ErrorMessage_Mail(byte byRet)
        {
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string strError = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)ENetworkErrorCode.E_RET_FAIL:
                    strError = "Popup12";
                    break;
                case (byte)ENetworkErrorCode.E_RET_MAX_CRACK_COUNT:
                    strError = "NetworkMsg92";
                    break;
                case (byte)ENetworkErrorCode.E_RET_MAX_BOX_SLOT:
                    strError = "NetworkMsg93";
                    break;
                case (byte)ENetworkErrorCode.E_RET_MAIL_RPY_NOT_EXIST:
                    strError = "NetworkMsg109";
                    break;
                // E_RET_MAIL_NOT_EXIST and E_RET_MAIL_CANNOT_TAKE_ATTACH both show NetworkMsg108,
                // so the box looks the same for either case.
                case (byte)ENetworkErrorCode.E_RET_MAIL_NOT_EXIST:
                    strError = "NetworkMsg108";
                    break;
                case (byte)ENetworkErrorCode.E_RET_MAIL_CANNOT_TAKE_ATTACH:
                    strError = "NetworkMsg108";
                    break;
                case (byte)ENetworkErrorCode.E_RET_MARKET_BLOCK:
                    strError = "Popup70";
                    break;
            }

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError);
        }
        #endregion

        #region Req_MailList[우편물리스트 요청]
        /// <summary>
        /// Requests one page of the mail list. iPage is passed through without any range check
        /// here.
        /// </summary>
        public void Send_Req_MailList(int iPage)
        {
            SendLogMessage("Req_MailList전송");

            Req_MailList msg = new Req_MailList();

            msg.iPage = iPage;

            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.MailList;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_MailList(HostID.HostID_Server, rmiContext, Hd, msg);

            // 패킷 쓰기
            Message m = new Message();
            RmiID IDForPacking = RmiNo.MailList;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region Rpy_MailList[우편물리스트 요청의 응답 메소드]
        public void Recv_Rpy_MailList(Rpy_MailList rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_MailList처리시작");
            FuncRecvCommon(Hd, iPacketID);

            // E_RET_MAIL_EMPTY is treated like success and goes to Info_Manager. An empty mailbox
            // therefore reaches the same handler as a filled one instead of opening an error box.
            if (rpy.byRet == (byte)ENetworkErrorCode.E_RET_SUCCESS ||
                rpy.byRet == (byte)ENetworkErrorCode.E_RET_MAIL_EMPTY)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_MailList(rpy);
            }
            else
            {
                ErrorMessage_Mail(rpy.byRet);
            }
        }
        #endregion
        #endregion

    #region Req_Mail_Read[메일읽음요청]
        /// <summary>
        /// Marks the mail identified by lMail_UID as read. The body holds only that UID.
        /// </summary>
        public void Send_Req_Mail_Read(long lMail_UID)
        {
            SendLogMessage("Req_Mail_Read 전송");

            Req_Mail_Read msg = new Req_Mail_Read();

            msg.lMail_UID = lMail_UID;

            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.MailRead;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Mail_Read(HostID.HostID_Server, rmiContext, Hd, msg);

            // 패킷 쓰기
            Message m = new Message();
            RmiID IDForPacking = RmiNo.MailRead;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region Rpy_Mail_Read[메일읽음요청의 응답 메소드]
        /// <summary>
        /// On success this handler only logs; unlike most handlers it does not pass the reply to
        /// Info_Manager. A failure goes to ErrorMessage_MailRead, which only logs for codes outside
        /// 100 to 118.
        /// </summary>
        public void Recv_Rpy_Mail_Read(Rpy_Mail_Read rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Mail_Read 처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (byte)ENetworkErrorCode.E_RET_SUCCESS)
            {
                SendLogMessage("Rpy_Mail_Read 처리성공!!!!!!");
            }
            else
            {
                ErrorMessage_MailRead(rpy.byRet);
            }
        }
        #endregion

        #region Mail Read 에러처리
        /// <summary>
        /// Uses the same 100-to-118 forwarding as the other mappers. Instead of opening a message
        /// box, it turns the key into text with Info_Manager's String.GetString and sends that text
        /// to the log. Unlisted codes log the text for NetworkMsg30.
        /// </summary>
        public void ErrorMessage_MailRead(byte byRet)
        {
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string strError = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)ENetworkErrorCode.E_RET_FAIL:
                    strError = "Popup12";
                    break;
                case (byte)ENetworkErrorCode.E_RET_MAIL_NOT_EXIST:
                    strError = "NetworkMsg108";
                    break;
                case (byte)ENetworkErrorCode.E_RET_MAIL_RPY_NOT_EXIST:
                    strError = "NetworkMsg109";
                    break;
            }

            strError = MonoSingleton<Info_Manager>.instance.String.GetString(strError);
            SendLogMessage(strError);
        }
        #endregion
    #endregion

    #region Req_Mail_Take[선물수령 요청]
        /// <summary>
        /// Takes the attachment of the mail identified by lMail_UID.
        /// </summary>
        public void Send_Req_Mail_Take(long lMail_UID)
        {
            SendLogMessage("Req_Mail_Take 전송");

            Req_Mail_Take msg = new Req_Mail_Take();

            msg.lMail_UID = lMail_UID;

            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.MailTake;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Mail_Take(HostID.HostID_Server, rmiContext, Hd, msg);

            // 패킷 쓰기
            Message m = new Message();
            RmiID IDForPacking = RmiNo.MailTake;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region Rpy_Mail_Take[선물수령의 응답 메소드]
        /// <summary>
        /// On success, logs and passes the reply to Info_Manager. Failures go to
        /// ErrorMessage_MailTake, the same mapper the take-all reply uses.
        /// </summary>
        public void Recv_Rpy_Mail_Take(Rpy_Mail_Take rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Mail_Take 처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (byte)ENetworkErrorCode.E_RET_SUCCESS)
            {
                SendLogMessage("Rpy_Mail_Take 처리성공!!!!!!");
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Mail_Take(rpy);
            }
            else
            {
                ErrorMessage_MailTake(rpy.byRet);
            }
        }
        #endregion

        #region 전용 에러처리
        /// <summary>
        /// Mapper shared by the Mail_Take and Mail_Take_All replies. It has no E_RET_FAIL case, so
        /// a plain failure shows NetworkMsg30 like any unlisted code. Codes 100 to 118 still go to
        /// ErrorMessage_Common.
        /// </summary>
        public void ErrorMessage_MailTake(byte byRet)
        {
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string strError = "NetworkMsg30";
            switch (byRet)
            {
                case (int)ENetworkErrorCode.E_RET_MAIL_NOT_EXIST:
                    strError = "NetworkMsg108";
                    break;
                case (int)ENetworkErrorCode.E_RET_MAIL_CANNOT_TAKE_ATTACH:
                    strError = "NetworkMsg108";
                    break;
                case (int)ENetworkErrorCode.E_RET_MARKET_BLOCK:
                    strError = "Popup70";
                    break;
            }

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError);
        }
        #endregion
    #endregion

    #region Req_Mail_Take_All[모든선물수령 요청]
        /// <summary>
        /// Takes every mail attachment in one request. No body fields are set, so only the header
        /// tells this request apart.
        /// </summary>
        public void Send_Req_Mail_Take_All()
        {
            SendLogMessage("Req_Mail_Take 전송");

            Req_Mail_Take_All msg = new Req_Mail_Take_All();

            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.MailTakeAll;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Mail_Take_All(HostID.HostID_Server, rmiContext, Hd, msg);

            // 패킷 쓰기
            Message m = new Message();
            RmiID IDForPacking = RmiNo.MailTakeAll;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region Rpy_Mail_Take_All[모든선물수령의 응답 메소드]
        /// <summary>
        /// Success only logs. Unlike Recv_Rpy_Mail_Take, this handler does not pass the reply to
        /// Info_Manager. Failures use ErrorMessage_MailTake.
        /// </summary>
        public void Recv_Rpy_Mail_Take_All(Rpy_Mail_Take_All rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Mail_Take_All 처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (byte)ENetworkErrorCode.E_RET_SUCCESS)
            {
                SendLogMessage("Rpy_Mail_Take_All 처리성공!!!!!!");
            }
            else
            {
                ErrorMessage_MailTake(rpy.byRet);
            }
        }
        #endregion
    #endregion

    #region Req_Item_Use[아이템사용 요청]
        /// <summary>
        /// Uses item lUse_Item_UID on the cards in lstUseItem_Target. No count or null check is
        /// made here; target limits come back as result codes such as
        /// E_RET_ITEM_USE_TOO_MANY_TARGET, handled by ErrorMessage_Item_Use.
        /// </summary>
        public void Send_Req_Item_Use(List<SValue_UID> lstUseItem_Target, long lUse_Item_UID)
        {
            SendLogMessage("Req_Item_Use전송");

            Req_Item_Use msg = new Req_Item_Use();

            msg.lUse_Item_UID = lUse_Item_UID;          // 사용하는 아이템UID
            msg.lstTarget_Card = lstUseItem_Target;     // 아이템을 사용할 타겟카드

            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.ItemUse;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
            
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Item_Use(HostID.HostID_Server, rmiContext, Hd, msg);

            // 패킷 쓰기
            Message m = new Message();
            RmiID IDForPacking = RmiNo.ItemUse;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region Rpy_Item_Use[아이템사용의 응답 메소드]
        /// <summary>
        /// On success the whole reply goes to Info_Manager; any other code goes to
        /// ErrorMessage_Item_Use.
        /// </summary>
        public void Recv_Rpy_Item_Use(Rpy_Item_Use rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Item_Use 처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (byte)ENetworkErrorCode.E_RET_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Item_Use(rpy);
            }
            else
            {
                ErrorMessage_Item_Use(rpy.byRet);
            }
        }
        #endregion

        #region Item_Use 에러처리
        /// <summary>
        /// Item-use mapper. Codes 100 to 118 go to ErrorMessage_Common. There is no default branch,
        /// so unlisted codes, E_RET_FAIL included, show NetworkMsg30. E_RET_MARKET_BLOCK gives
        /// Popup70, the same key the mail mappers use for it.
        /// </summary>
        public void ErrorMessage_Item_Use(byte byRet)
        {
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string strError = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_NOT_OWNED:
                    strError = "NetworkMsg110";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_NOT_ITEM:
                    strError = "NetworkMsg111";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_NOT_TARGET:
                    strError = "NetworkMsg112";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_NOT_ENOUGH_TARGET:
                    strError = "NetworkMsg119";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_TOO_MANY_TARGET:
                    strError = "NetworkMsg114";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_TARGET_LIMIT_MAX:
                    strError = "NetworkMsg52";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_TARGET_NOT_CARD:
                    strError = "Toast25";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_TARGET_NOT_LOGIN_COUNT:
                    strError = "NetworkMsg390";
                    break;
                case (byte)ENetworkErrorCode.E_TET_ITEM_USE_TARGET_NOT_SAME_CARD:
                    strError = "Toast50";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_TARGET_NOT_BOX:
                    strError = "NetworkMsg389";
                    break;
                case (byte)ENetworkErrorCode.E_RET_MARKET_BLOCK:
                    strError = "Popup70";
                    break;
            }

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError);
        }
        #endregion
    #endregion

    #region SEND_Req_Item_Sell[아이템 판매 요청]
        /// <summary>
        /// Sells every item in lst_SellItem in a single request. The list goes into the body
        /// without checks.
        /// </summary>
        public void Send_Req_Item_Sell(List<SValue_UID> lst_SellItem)
        {
            SendLogMessage("Req_Item_Sell전송");

            Req_Item_Sell msg = new Req_Item_Sell();

            msg.lst_SellItem = lst_SellItem;            // 판매할아이템리스트

            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.ItemSell;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
            
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Item_Sell(HostID.HostID_Server, rmiContext, Hd, msg);

            // 패킷 쓰기
            Message m = new Message();
            RmiID IDForPacking = RmiNo.ItemSell;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region Rpy_Item_Sell[판매의 응답 메소드]
        /// <summary>
        /// On success the reply goes to Info_Manager; failures go to ErrorMessage_ItemSell.
        /// </summary>
        public void Recv_Rpy_Item_Sell(Rpy_Item_Sell rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Item_Sell 처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (byte)ENetworkErrorCode.E_RET_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Item_Sell(rpy);
            }
            else
            {
                ErrorMessage_ItemSell(rpy.byRet);
            }
        }

        #endregion

        #region 전용 에러처리
        /// <summary>
        /// Item-sell mapper. It matches several of the ITEM_USE result codes also handled by
        /// ErrorMessage_Item_Use. Here E_RET_ITEM_USE_NOT_OWNED_CARD maps to NetworkMsg119, the key
        /// the item-use mapper gives to E_RET_ITEM_USE_NOT_ENOUGH_TARGET.
        /// </summary>
        public void ErrorMessage_ItemSell(byte byRet)
        {
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string strError = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)ENetworkErrorCode.E_RET_FAIL:
                    strError = "Popup12";
                    break;
                case (byte)ENetworkErrorCode.E_RET_NOT_ENOUGH_ARGUMENT:
                    strError = "Popup11";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_NOT_ITEM:
                    strError = "NetworkMsg111";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_NOT_TARGET:
                    strError = "NetworkMsg112";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_TOO_MANY_TARGET:
                    strError = "NetworkMsg114";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_NOT_OWNED_CARD:
                    strError = "NetworkMsg119";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ITEM_USE_NOT_OWNED:
                    strError = "NetworkMsg110";
                    break;
                default:
                    strError += "+Popup12";
                    break;
            }

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError);
        }
    #endregion
    #endregion

    #region Req_Market_Refresh[블랙마켓 재고갱신 요청]
        /// <summary>
        /// Asks for a stock refresh of the market chosen by byMarketType.
        /// </summary>
        public void Send_Req_Market_Refresh(byte byMarketType)
        {
            SendLogMessage("Send_Req_Market_Refresh 전송");

            Req_Market_Refresh msg;
            msg = new Req_Market_Refresh();
            msg.byMarketType = byMarketType;
            
            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.MarketRefresh;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Market_Refresh(HostID.HostID_Server, rmiContext, Hd, msg);

            // 패킷 쓰기
            Message m = new Message();
            RmiID IDForPacking = RmiNo.MarketRefresh;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region Rpy_Market_Refresh[블랙마켓 재고갱신의 응답 메소드]
        /// <summary>
        /// Unlike the other handlers, this one also does work after the success/failure branch. The
        /// top info bar is updated for every market type except MARKET_MILEAGE, whether or not the
        /// refresh succeeded.
        /// </summary>
        public void Recv_Rpy_Market_Refresh(Rpy_Market_Refresh rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Market_Refresh 처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)ENetworkErrorCode.E_RET_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Market_Refresh(rpy);
            }
            else
            {
                ErrorMessage_Market(rpy.byRet);
            }


            // byMarketType is read from the reply, not from the request, so the check follows the
            // market type the server sent back.
            if (rpy.byMarketType != (byte)MarketType.MARKET_MILEAGE)
            {
                MonoSingleton<UI_TopInfo>.instance.UpdateAllTop();
            }

            SendLogMessage("Recv_Rpy_Market_Refresh 처리끝");
        }
        #endregion
    #endregion

    #region ReqArena[아레나 전용 에러메세지]
        /// <summary>
        /// Arena mapper with two forwarding ranges: 100 to 118 go to ErrorMessage_Common, and 240
        /// to 255 go to ErrorMessage_Deck_Set. For example, 250 reaches the deck mapper, while 239
        /// falls to the switch. Only the remaining codes are matched below.
        /// </summary>
        public void ErrorMessage_Arena(byte byRet)
        {
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }
            else if (240 <= byRet)
            {
                ErrorMessage_Deck_Set(byRet);
                return;
            }

            string strError = "NetworkMsg30";
            switch (byRet)
            {
                // E_RET_FAIL gives the same key as the initial value, so a plain failure and an
                // unknown code look alike. E_RET_FINISH and E_RET_INGAME_TIMEOUT likewise share
                // NetworkMsg129.
                case (byte)ENetworkErrorCode.E_RET_FAIL:
                    strError = "NetworkMsg30";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ARENA_MATCH_USER_NO:
                    strError = "NetworkMsg122";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ALREADY_START:
                    strError = "NetworkMsg123";
                    break;
                case (byte)ENetworkErrorCode.E_RET_NOT_DECK_FORMAT:
                    strError = "NetworkMsg124";
                    break;
                case (byte)ENetworkErrorCode.E_RET_NOT_DECK_SLOT_SORT:
                    strError = "NetworkMsg125";
                    break;
                case (byte)ENetworkErrorCode.E_RET_DONT_START:
                    strError = "NetworkMsg126";
                    break;
                case (byte)ENetworkErrorCode.E_RET_TOO_MANY_DECK:
                    strError = "NetworkMsg80";
                    break;
                case (byte)ENetworkErrorCode.E_RET_ARENA_OPPONENT_REFRESH:
                    strError = "NetworkMsg128";
                    break;
                case (byte)ENetworkErrorCode.E_RET_FINISH:
                    strError = "NetworkMsg129";
                    break;
                case (byte)ENetworkErrorCode.E_RET_INGAME_TIMEOUT:
                    strError = "NetworkMsg129";
                    break;
            }

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError);
        }
    #endregion

    #region [아레나 상대유저정보 요청]
        /// <summary>
        /// Asks for the list of arena opponents. No body fields are set.
        /// </summary>
        public void Send_Req_Arena_MatchUserList()
        {
            SendLogMessage("Send_Req_Arena_MatchUserList 전송");

            Req_Arena_MatchUserList msg = new Req_Arena_MatchUserList();

            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.ArenaMatchUserList;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
            
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Arena_MatchUserList(HostID.HostID_Server, rmiContext, Hd, msg);

            // 패킷 쓰기
            Message m = new Message();
            RmiID IDForPacking = RmiNo.ArenaMatchUserList;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region Rpy_Arena_MatchUserList [아레나 상대유저정보 요청의 응답 메소드]
        /// <summary>
        /// On success the reply goes to Info_Manager; failures go to ErrorMessage_Arena.
        /// </summary>
        public void Recv_Rpy_Arena_MatchUserList(Rpy_Arena_MatchUserList rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Arena_MatchUserList 처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)ENetworkErrorCode.E_RET_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Arena_MatchUserList(rpy);
            }
            else
            {
                ErrorMessage_Arena(rpy.byRet);
            }
        }
        #endregion
    #endregion

    #region [아레나 시작요청]
        /// <summary>
        /// Starts an arena match against lMatchUser_UID with deck type byDeckType and the given
        /// deck slots. Unlike most senders, it builds a _CheckSum after FuncSendCommon and sends it
        /// as an extra argument.
        /// </summary>
        public void Send_Req_Arena_Start(long lMatchUser_UID, byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            SendLogMessage("Req_Arena_Start 전송");

            Req_Arena_Start msg = new Req_Arena_Start();

            msg.lMatchUser_UID = lMatchUser_UID;
            msg.byDeckType = byDeckType;
            msg.lstDeckSlot = new List<DeckSlot>();
            msg.lstDeckSlot = lstDeckSlot;

            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.ArenaStart;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // GetCheckSum fills the struct by ref after the header and body are complete. The same
            // struct goes to the proxy call and is written last into the packed Message, after the
            // body.
            _CheckSum CheckSum = new _CheckSum();
            GetCheckSum(ref CheckSum);

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Arena_Start(HostID.HostID_Server, rmiContext, Hd, msg, CheckSum);

            // 패킷 쓰기
            Message m = new Message();
            RmiID IDForPacking = RmiNo.ArenaStart;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MyMarshaler.Write(m, CheckSum);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region Rpy_Arena_Start [아레나 시작요청의 응답 메소드]
        /// <summary>
        /// On success, camera touch is switched off first, then Info_Manager handles the reply, and
        /// then StageManager's auto-summon match-list flag is set to true. A failure skips all
        /// three steps and goes to ErrorMessage_Arena.
        /// </summary>
        public void Recv_Rpy_Arena_Start(Rpy_Arena_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Arena_Start 처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)ENetworkErrorCode.E_RET_SUCCESS)
            {
                Util.SetCameraTouch(false);
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Arena_Start(rpy);
                MonoSingleton<StageManager>.instance.Set_AutoSummon_MatchList_Recv_Packet_Flag(true);
            }
            else
            {
                ErrorMessage_Arena(rpy.byRet);
            }
        }
        #endregion
    #endregion

    #region [아레나 종료요청]
        /// <summary>
        /// Reports the arena result for lMatchUser_UID along with the in-game check values. The
        /// enum result is cast to byte for the body, so only its low byte is sent.
        /// </summary>
        public void Send_Req_Arena_Finish(Def.EGAME_MODE_RESULT byGamemodeResult, long lMatchUser_UID, List<TInGame_CheckValue> lstCheckValue)
        {
            SendLogMessage("Send_Req_Arena_Finish 전송");

            Req_Arena_Finish msg = new Req_Arena_Finish();

            msg.byGamemodeResult = (byte)byGamemodeResult;
            msg.lMatchUser_UID = lMatchUser_UID;
            msg.lstCheckValue = lstCheckValue;

            // Rmi 호출
            _CommonHeader Hd = new _CommonHeader();

            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)RmiNo.ArenaFinish;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
            
            FuncSendCommon();


            // Built at the same point as in Send_Req_Arena_Start: after FuncSendCommon and before
            // the encrypted context, so the header and body are final when GetCheckSum runs.
            _CheckSum CheckSum = new _CheckSum();
            GetCheckSum(ref CheckSum);

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Arena_Finish(HostID.HostID_Server, rmiContext, Hd, msg, CheckSum);

            // 패킷 쓰기
            Message m = new Message();
            RmiID IDForPacking = RmiNo.ArenaFinish;
            m.Write(IDForPacking);
            MyMarshaler.Write(m, Hd);
            MyMarshaler.Write(m, msg);
            MyMarshaler.Write(m, CheckSum);
            MonoSingleton<NetGS>.instance.Process_Enqueue(m, (int)IDForPacking);
        }

        #region Rpy_Arena_Finish [아레나 종료요청의 응답 메소드]
        /// <summary>
        /// On success the reply goes to Info_Manager. Failures use ErrorMessage_Arena, like the
        /// other two arena replies.
        /// </summary>
        public void Recv_Rpy_Arena_Finish(Rpy_Arena_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Arena_Finish 처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)ENetworkErrorCode.E_RET_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Arena_Finish(rpy);
            }
            else
            {
                ErrorMessage_Arena(rpy.byRet);
            }
        }
        #endregion
    #endregion
    }
}
