/*
 * Builds the client's spell, exploration and guild requests, sends them to the game server and
 * handles the replies, plus the error popup for a test tower window. Each Send_Req_ method fills a
 * _CommonHeader from session and user data and calls FuncSendCommon. It then sends the request
 * through NetGS's proxy with a secure-encrypted RMI context, and serializes the same RMI id,
 * header and request into a Message for NetGS.Process_Enqueue. Each Recv_Rpy_ handler first passes
 * the header and packet id to FuncRecvCommon, then either hands a successful reply to Info_Manager
 * or routes byRet to an ErrorMessage_ method. Some replies start further requests: the last spell
 * list page asks for quest info, and a created guild asks again for the player's guild info.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Nettention.Proud;

namespace BrivaFen
{
	public partial class NetManager_GS : Singleton<NetManager_GS>
	{
        #region WndTestTower

        /// <summary>
        /// Turns a byRet code into a message key and shows it in a simple box. The cases mix
        /// ReturnCode_NIE and ReturnCode_RTE constants, all cast to byte in one switch, so the
        /// compiler rejects a new label whose byte value equals an existing one. RetError and
        /// DBError both show NetworkMsg207.
        /// </summary>
        public void ErrorMessage_TestTower(byte byRet)
        {
            // The range is half-open: 100 through 118 go to the common handler and return at once,
            // so 118 is handled there while 119 reaches the switch below. A case constant whose
            // value falls in this range can never be reached.
            if (byRet >= 100 && byRet < 119)  // 로비 공통 에러 메세지
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // Fallback key, kept whenever byRet matches none of the cases below.
            string strMessage = "NetworkMsg30";

            switch (byRet)
            {
                case (byte)ReturnCode_NIE.RetError: strMessage = "NetworkMsg207"; break;
                case (byte)ReturnCode_NIE.NotFoundInvenCard: strMessage = "NetworkMsg122"; break;
                case (byte)ReturnCode_NIE.FullCardH: strMessage = "NetworkMsg305"; break;
                case (byte)ReturnCode_NIE.DBError: strMessage = "NetworkMsg207"; break;

                case (byte)ReturnCode_RTE.DuplicatedParty: strMessage = "NetworkMsg210"; break;

            }

            // Every code that is not sent to ErrorMessage_Common ends here, so each call opens
            // exactly one box, with either a mapped key or the fallback.
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMessage);
        }

        #endregion

        #region WndSpellList

        #region Req_Rpy_Spell_List

        /// <summary>
        /// Asks for the spell list with an empty request body, so the header carries everything the
        /// server gets. The reply is handled by Recv_Rpy_Spell_List, which is written to take the
        /// list one page at a time.
        /// </summary>
        public void Send_Req_Spell_List()
        {
            SendLogMessage("Send_Req_Spell_List  전송");

            Req_Spell_List req = new Req_Spell_List();
            // Every Send_Req_ method below fills this header the same way. byPhone is fixed at 0,
            // and the login version and channel come from AppCommon and m_iChannel. lLastLoginTime
            // is read through Info_Manager.instance.User.sUser, so user data must already be
            // loaded before any request here is built.
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            // DateTime.Now already has Local kind, so ToLocalTime returns it unchanged.
            // TimeManager then turns it into the timestamp the header carries as the send time.
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            // The RMI number in the header must match the proxy method called below and the RmiID
            // written into the queued Message, which is why all three name the same RmiGS_IDs
            // member.
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Spell_List;
            // Each send in this file takes exactly one sequence number, and does so after the
            // other header fields are set.
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            // In every Send_Req_ method this runs after the header is built and before the proxy
            // call, so whatever it does always happens before the packet leaves.
            FuncSendCommon();

            // Every request in this file uses the EM_Secure encryption mode for its RMI context.
            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            // The packet goes to HostID_Server, with the header and request passed as separate
            // arguments in that order.
            NetGS.instance.m_c2sProxy.P_Req_Spell_List(HostID.HostID_Server, rmiContext, hd, req);

            // The RMI id, header and request are serialized again into a new Message, in that
            // order. The result is passed to NetGS.Process_Enqueue together with the RMI id as an
            // int, so anything that reads this Message must read the three parts back in the same
            // order.
            Message add_msg = new Message();
            // The RmiGS_IDs value is cast to RmiID so that Message.Write accepts it, and cast back
            // to int as the key for Process_Enqueue.
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Spell_List;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        /// <summary>
        /// FuncRecvCommon runs for every reply, including error replies. Only NotError counts as
        /// success here: the page goes to Info_Manager, and any other code goes to
        /// ErrorMessage_SpellList.
        /// </summary>
        public void Recv_Rpy_Spell_List(Rpy_Spell_List rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Spell_List  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
            {
                Info_Manager.instance.Recv_Rpy_Spell_List(rpy);

                // Pages count from zero. With iPageMaxCnt 3, the pages are 0, 1 and 2, and only
                // page 2 matches 3 - 1, so quest info is requested once, after the last page has
                // been stored by the line above. With iPageMaxCnt 0 the test needs page -1, so no
                // request is sent.
                if (rpy.iPageCurCnt == (rpy.iPageMaxCnt - 1))
                {
                    Send_Req_Quest_Info();
                }
            }
            else
                ErrorMessage_SpellList(rpy.byRet);
        }


        #endregion

        #region Req_Rpy_Spell_Inprint

        /// <summary>
        /// Sends an inprint request for the spell with PID iSpell_PID, using the inprint type given
        /// in byInprintType. Both values go into the request unchanged, with no range check on the
        /// client.
        /// </summary>
        public void Send_Req_Spell_Inprint(int iSpell_PID, byte byInprintType)
        {
            SendLogMessage("Send_Req_Spell_Inprint  전송");

            Req_Spell_Inprint req = new Req_Spell_Inprint();
            req.iSpell_PID = iSpell_PID;
            req.byInprintType = byInprintType;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Spell_Inprint;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Spell_Inprint(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Spell_Inprint;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        /// <summary>
        /// On NotError the reply goes to Info_Manager. Every other code goes to
        /// ErrorMessage_SpellList, the error map shared by all five spell handlers in this region.
        /// </summary>
        public void Recv_Rpy_Spell_Inprint(Rpy_Spell_Inprint rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Spell_Inprint  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
                Info_Manager.instance.Recv_Rpy_Spell_Inprint(rpy);
            else
                ErrorMessage_SpellList(rpy.byRet);
        }

        #endregion

        #region Req_Rpy_Spell_Train

        /// <summary>
        /// Sends a training request for the card lCard_UID, a long UID rather than the int PID used
        /// by inprint, with byTryType passed unchanged.
        /// </summary>
        public void Send_Req_Spell_Train(long lCard_UID, byte byTryType)
        {
            SendLogMessage("Send_Req_Spell_Train  전송");

            Req_Spell_Train req = new Req_Spell_Train();
            req.byTryType = byTryType;
            req.lCard_UID = lCard_UID;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Spell_Train;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Spell_Train(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Spell_Train;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        /// <summary>
        /// Same pattern as the other spell handlers: FuncRecvCommon, then Info_Manager on NotError,
        /// otherwise ErrorMessage_SpellList.
        /// </summary>
        public void Recv_Rpy_Spell_Train(Rpy_Spell_Train rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Spell_Train  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
                Info_Manager.instance.Recv_Rpy_Spell_Train(rpy);
            else
                ErrorMessage_SpellList(rpy.byRet);
        }

        #endregion

        #region Req_Rpy_Spell_Evolution

        /// <summary>
        /// Sends an evolution request that names only the spell UID. Any cost or material checks
        /// show up as reply codes such as NotEnough_SPEvoMat or LackOfCost_Evolution in
        /// ErrorMessage_SpellList.
        /// </summary>
        public void Send_Req_Spell_Evolution(long lSpell_UID)
        {
            SendLogMessage("Send_Req_Spell_Evolution  전송");

            Req_Spell_Evolution req = new Req_Spell_Evolution();
            req.lSpell_UID = lSpell_UID;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Spell_Evolution;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Spell_Evolution(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Spell_Evolution;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        /// <summary>
        /// Evolution replies follow the same success and error path as inprint and train.
        /// </summary>
        public void Recv_Rpy_Spell_Evolution(Rpy_Spell_Evolution rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Spell_Evolution  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
                Info_Manager.instance.Recv_Rpy_Spell_Evolution(rpy);
            else
                ErrorMessage_SpellList(rpy.byRet);
        }

        #endregion

        #region Req_Rpy_Spell_Enhance

        /// <summary>
        /// Sends an enhance request for lSpell_UID, with byEnhanceType passed unchanged.
        /// </summary>
        public void Send_Req_Spell_Enhance(long lSpell_UID, byte byEnhanceType)
        {
            SendLogMessage("Send_Req_Spell_Enhance  전송");

            Req_Spell_Enhance req = new Req_Spell_Enhance();
            req.lSpell_UID = lSpell_UID;
            req.byEnhanceType = byEnhanceType;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Spell_Enhance;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Spell_Enhance(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Spell_Enhance;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        /// <summary>
        /// This is the only spell handler with two success codes. NotError and Success_Up both
        /// update Info_Manager, and only Success_Up also shows an extra box. Any other code goes to
        /// ErrorMessage_SpellList.
        /// </summary>
        public void Recv_Rpy_Spell_Enhance(Rpy_Spell_Enhance rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Spell_Enhance  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
                Info_Manager.instance.Recv_Rpy_Spell_Enhance(rpy);
            else if (rpy.byRet == (byte)ReturnCode_GS.Success_Up)
            {
                // For Success_Up the stored data is updated first and NetworkMsg333 opens
                // afterwards, so the box appears over data that already shows the new state.
                Info_Manager.instance.Recv_Rpy_Spell_Enhance(rpy);
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, "NetworkMsg333");
            }
            else
                ErrorMessage_SpellList(rpy.byRet);
        }

        #endregion

        /// <summary>
        /// Error map for every spell reply. The keys come from the Popup, NetworkMsg and Toast
        /// sets, but all of them open through the same BOX type. Every label is a ReturnCode_GS
        /// constant cast to byte, so no two of them may share a value.
        /// </summary>
        public void ErrorMessage_SpellList(byte byRet)
        {
            // As in the other error maps, codes 100 through 118 go to the common handler and
            // return before the switch. A ReturnCode_GS case with a value in that range would
            // never match.
            if (byRet >= 100 && byRet < 119)  // 로비 공통 에러 메세지
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // Shown for any code outside 100 to 118 that has no case below.
            string strMessage = "NetworkMsg30";

            switch (byRet)
            {
                // RetError maps to Popup12 here but to NetworkMsg229 in
                // ErrorMessage_Explore_Invite_List, so the same byte can show different text
                // depending on which request failed.
                case (byte)ReturnCode_GS.RetError: strMessage = "Popup12"; break;
                case (byte)ReturnCode_GS.NotFound_Card: strMessage = "NetworkMsg122"; break;
                case (byte)ReturnCode_GS.NotFound_Spell: strMessage = "NetworkMsg56"; break;
                case (byte)ReturnCode_GS.NotEnough_SPEnergy: strMessage = "NetworkMsg296"; break;
                case (byte)ReturnCode_GS.NotEmpty_SPInprintExp: strMessage = "NetworkMsg305"; break;
                case (byte)ReturnCode_GS.NotEnough_SPInprintCost: strMessage = "Toast53"; break;

                case (byte)ReturnCode_GS.NotEnough_Exp: strMessage = "Toast51"; break;

                case (byte)ReturnCode_GS.NotEnough_SPEvoMat: strMessage = "NetworkMsg214"; break;
                case (byte)ReturnCode_GS.BelowHasMinSP_Evolution: strMessage = "NetworkMsg215"; break;
                case (byte)ReturnCode_GS.MaxSPLevel_AlreadySet_Evo: strMessage = "NetworkMsg216"; break;
                case (byte)ReturnCode_GS.LackOfCost_Evolution: strMessage = "NetworkMsg217"; break;
                case (byte)ReturnCode_GS.NotEnough_SPClass: strMessage = "NetworkMsg218"; break;
                case (byte)ReturnCode_GS.NotFountG_SPClass: strMessage = "NetworkMsg219"; break;
                case (byte)ReturnCode_GS.EmptySocket_SPClass: strMessage = "NetworkMsg220"; break;
                case (byte)ReturnCode_GS.ReqCardCount_SPClass: strMessage = "NetworkMsg221"; break;
                case (byte)ReturnCode_GS.ReqCardEnoughLevel_SPClass: strMessage = "NetworkMsg222"; break;

                case (byte)ReturnCode_GS.LackOfCost_Enhance: strMessage = "Toast50"; break;
                case (byte)ReturnCode_GS.NotUseCard_Enhance: strMessage = "NetworkMsg224"; break;

                case (byte)ReturnCode_GS.ChkNeedList: strMessage = "Toast48"; break;

                case (byte)ReturnCode_GS.NotSetLastBonusAbility: strMessage = "NetworkMsg226"; break;
                case (byte)ReturnCode_GS.NotEmptyLastBonusAbility: strMessage = "NetworkMsg227"; break;
                case (byte)ReturnCode_GS.LastBonusAbility_Lock: strMessage = "NetworkMsg228"; break;

                case (byte)ReturnCode_GS.EnergyRecovery: strMessage = "Toast55"; break;

                case (byte)ReturnCode_GS.InvalidSpellClassType: strMessage = "Toast25"; break;
            }

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMessage);
        }

        #endregion

        #region WndExplore

        #region Req_Rpy_Explore_Invite_List

        /// <summary>
        /// Builds the exploration invite list request. The reply is handled by
        /// Recv_Rpy_Explore_Invite_List and its errors by ErrorMessage_Explore_Invite_List.
        /// </summary>
        public void Send_Req_Explore_Invite_List(int iPage)
        {
            SendLogMessage("Send_Req_Explore_Invite_List  전송");

            Req_Explore_Invite_List req = new Req_Explore_Invite_List();
            req.iPage = 0;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Explore_Invite_List;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Explore_Invite_List(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Explore_Invite_List;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        /// <summary>
        /// FuncRecvCommon runs first for every reply. Codes other than NotError are shown through
        /// ErrorMessage_Explore_Invite_List.
        /// </summary>
        public void Recv_Rpy_Explore_Invite_List(Rpy_Explore_Invite_List rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Explore_Invite_List  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
            { }
            else
                ErrorMessage_Explore_Invite_List(rpy.byRet);
        }

        /// <summary>
        /// Only RetError has its own key here, NetworkMsg229. Every other code outside 100 to 118
        /// shows NetworkMsg30.
        /// </summary>
        public void ErrorMessage_Explore_Invite_List(byte byRet)
        {
            if (byRet >= 100 && byRet < 119)  // 로비 공통 에러 메세지
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string strMessage = "NetworkMsg30";

            switch (byRet)
            {
                case (byte)ReturnCode_GS.RetError: strMessage = "NetworkMsg229"; break;
            }

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMessage);
        }

        #endregion

        #region Req_Rpy_Explore_Farm_Invite

        /// <summary>
        /// Sends one request that carries both the farm slot byte and the list of target user
        /// numbers. The list goes into the request as given, and nothing here checks its length or
        /// looks for repeated numbers.
        /// </summary>
        public void Send_Req_Explore_Farm_Invite(byte byFarmSlot, List<long> lstTargetUserno)
        {
            SendLogMessage("Send_Req_Explore_Farm_Invite  전송");

            Req_Explore_Farm_Invite req = new Req_Explore_Farm_Invite();
            req.byFarmSlot = byFarmSlot;
            req.lstTargetUserno = lstTargetUserno;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Explore_Farm_Invite;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Explore_Farm_Invite(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Explore_Farm_Invite;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        /// <summary>
        /// FuncRecvCommon runs for every reply. Error codes go to ErrorMessage_Explore_Farm_Invite,
        /// which has its own key set.
        /// </summary>
        public void Recv_Rpy_Explore_Farm_Invite(Rpy_Explore_Farm_Invite rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Explore_Farm_Invite  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
            { }
            else
                ErrorMessage_Explore_Farm_Invite(rpy.byRet);
        }

        /// <summary>
        /// Maps five exploration codes to NetworkMsg230 through NetworkMsg234. AlreadyAdventure,
        /// MaximumAdventure and MaximumProceedAdventure each get a separate key, so the box tells
        /// these limits apart.
        /// </summary>
        public void ErrorMessage_Explore_Farm_Invite(byte byRet)
        {
            if (byRet >= 100 && byRet < 119)  // 로비 공통 에러 메세지
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string strMessage = "NetworkMsg30";

            switch (byRet)
            {
                case (byte)ReturnCode_GS.ParameterDataError: strMessage = "NetworkMsg230"; break;
                case (byte)ReturnCode_GS.AlreadyAdventure: strMessage = "NetworkMsg231"; break;
                case (byte)ReturnCode_GS.MaximumAdventure: strMessage = "NetworkMsg232"; break;
                case (byte)ReturnCode_GS.MaximumProceedAdventure: strMessage = "NetworkMsg233"; break;
                case (byte)ReturnCode_GS.LackMagic: strMessage = "NetworkMsg234"; break;
            }

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMessage);
        }

        #endregion

        #region Req_Rpy_Explore_Farm_Lookup

        /// <summary>
        /// Sends a lookup request for a single exploration, named by lExplore_UID.
        /// </summary>
        public void Send_Req_Explore_Farm_Lookup(long lExplore_UID)
        {
            SendLogMessage("Send_Req_Explore_Farm_Lookup  전송");

            Req_Explore_Farm_Lookup req = new Req_Explore_Farm_Lookup();
            req.lExplore_UID = lExplore_UID;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Explore_Farm_Lookup;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Explore_Farm_Lookup(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Explore_Farm_Lookup;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        /// <summary>
        /// Follows the same receive pattern as the invite handlers, with errors routed to
        /// ErrorMessage_Explore_Farm_Lookup.
        /// </summary>
        public void Recv_Rpy_Explore_Farm_Lookup(Rpy_Explore_Farm_Lookup rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Explore_Farm_Lookup  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
            { }
            else
                ErrorMessage_Explore_Farm_Lookup(rpy.byRet);
        }

        /// <summary>
        /// Shares NetworkMsg231 for AlreadyAdventure with the invite map. ParameterDataError shows
        /// NetworkMsg235 here but NetworkMsg230 for an invite. AlreadyGoal_Ruin has a case only in
        /// this map.
        /// </summary>
        public void ErrorMessage_Explore_Farm_Lookup(byte byRet)
        {
            if (byRet >= 100 && byRet < 119)  // 로비 공통 에러 메세지
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string strMessage = "NetworkMsg30";

            switch (byRet)
            {
                case (byte)ReturnCode_GS.ParameterDataError: strMessage = "NetworkMsg235"; break;
                case (byte)ReturnCode_GS.AlreadyAdventure: strMessage = "NetworkMsg231"; break;
                case (byte)ReturnCode_GS.AlreadyGoal_Ruin: strMessage = "NetworkMsg366"; break;
            }

            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMessage);
        }

        #endregion


        #endregion

        #region WndRuin

        public void Recv_Rpy_Ruin_My_Info(Rpy_Ruin_My_Info rpy, _CommonHeader Hd, int iPacketID)
        {
        }

        public void Recv_Rpy_Ruin_Attack_Start(Rpy_Ruin_Attack_Start rpy, _CommonHeader Hd, int iPacketID)
        {
        }

        public void Recv_Rpy_Ruin_Attack_Finish(Rpy_Ruin_Attack_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
        }

        public void Recv_Rpy_Ruin_Reward(Rpy_Ruin_Reward rpy, _CommonHeader Hd, int iPacketID)
        {
        }

        #endregion

        #region WndGuild

        #region Req_Rpy_Guild_Create

        /// <summary>
        /// Sends the guild name exactly as given. No empty or length check is made on the client,
        /// so those cases come back as server reply codes handled by ErrorMessage_Guild.
        /// </summary>
        public void Send_Req_Guild_Create(string szGuildName)
        {
            SendLogMessage("Send_Req_Guild_Create  전송");

            Req_Guild_Create req = new Req_Guild_Create();
            req.strGuildName = szGuildName;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Guild_Create;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Create(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Guild_Create;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        /// <summary>
        /// Every guild reply here goes through FuncRecvCommon first and sends non-NotError codes to
        /// ErrorMessage_Guild.
        /// </summary>
        public void Recv_Rpy_Guild_Create(Rpy_Guild_Create rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Guild_Create  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
            {
                // The create reply is stored before Send_Req_Guild_My_Guild_Info is sent. That
                // request's reply then goes through Recv_Rpy_Guild_My_Guild_Info, which overwrites
                // the guild data through Info_Manager.
                Info_Manager.instance.Recv_Rpy_Guild_Create(rpy);

                // 재요청한다... 최신 정보로 받아오도록
                Send_Req_Guild_My_Guild_Info();
            }
            else
                ErrorMessage_Guild(rpy.byRet);
        }

        #endregion

        #region Req_Rpy_Guild_List

        /// <summary>
        /// Sends iPage unchanged. Each reply is stored separately by Recv_Rpy_Guild_List through
        /// Info_Manager.
        /// </summary>
        public void Send_Req_Guild_List(int iPage)
        {
            SendLogMessage("Send_Req_Guild_List  전송");

            Req_Guild_List req = new Req_Guild_List();
            req.iPage = iPage;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Guild_List;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_List(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Guild_List;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        public void Recv_Rpy_Guild_List(Rpy_Guild_List rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Guild_List  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
                Info_Manager.instance.Recv_Rpy_Guild_List(rpy);
            else
                ErrorMessage_Guild(rpy.byRet);
        }

        #endregion

        #region Req_Rpy_Guild_My_Guild_Info

        /// <summary>
        /// The request body is empty, so the server identifies the player's guild from the header
        /// alone. This method is also called automatically after a guild is created.
        /// </summary>
        public void Send_Req_Guild_My_Guild_Info()
        {
            SendLogMessage("Send_Req_Guild_My_Guild_Info  전송");

            Req_Guild_My_Guild_Info req = new Req_Guild_My_Guild_Info();
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Guild_My_Guild_Info;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_My_Guild_Info(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Guild_My_Guild_Info;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        /// <summary>
        /// Handles both explicit requests and the automatic request sent after a guild is created,
        /// with the same NotError check.
        /// </summary>
        public void Recv_Rpy_Guild_My_Guild_Info(Rpy_Guild_My_Guild_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Guild_My_Guild_Info  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
                Info_Manager.instance.Recv_Rpy_Guild_My_Guild_Info(rpy);
            else
                ErrorMessage_Guild(rpy.byRet);
        }

        #endregion

        #region Req_Rpy_Guild_Search

        /// <summary>
        /// Sends a search by guild name, passed unchanged. Results reach Info_Manager through
        /// Recv_Rpy_Guild_Search.
        /// </summary>
        public void Send_Req_Guild_Search(string szGuildName)
        {
            SendLogMessage("Send_Req_Guild_Search  전송");

            Req_Guild_Search req = new Req_Guild_Search();
            req.strGuildName = szGuildName;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Guild_Search;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Search(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Guild_Search;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        public void Recv_Rpy_Guild_Search(Rpy_Guild_Search rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Guild_Search  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
                Info_Manager.instance.Recv_Rpy_Guild_Search(rpy);
            else
                ErrorMessage_Guild(rpy.byRet);
        }

        #endregion

        #region Req_Rpy_Guild_Join

        /// <summary>
        /// Asks to join the guild with number lGuildNo. The reply goes to Recv_Rpy_Guild_Join.
        /// </summary>
        public void Send_Req_Guild_Join(long lGuildNo)
        {
            SendLogMessage("Send_Req_Guild_Join  전송");

            Req_Guild_Join req = new Req_Guild_Join();
            req.lGuildNo = lGuildNo;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Guild_Join;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Join(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Guild_Join;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        /// <summary>
        /// Unlike the other handlers, the success path passes this manager instance to Info_Manager
        /// along with the reply.
        /// </summary>
        public void Recv_Rpy_Guild_Join(Rpy_Guild_Join rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Guild_Join  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)ReturnCode_GS.NotError)
                Info_Manager.instance.Recv_Rpy_Guild_Join(rpy, this);
            else
                ErrorMessage_Guild(rpy.byRet);
        }

        #endregion

        #region Req_Rpy_Guild_Quit

        /// <summary>
        /// Sends a request to leave the guild lGuildNo. The request is built, sent and queued the
        /// same way as every other request in this file.
        /// </summary>
        public void Send_Req_Guild_Quit(long lGuildNo)
        {
            SendLogMessage("Send_Req_Guild_Quit  전송");

            Req_Guild_Quit req = new Req_Guild_Quit();
            req.lGuildNo = lGuildNo;
            _CommonHeader hd = new _CommonHeader();

            hd.byPhone = 0;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            hd.iRmiNo = (int)RmiGS_IDs.RmiID_Req_Guild_Quit;
            hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Quit(HostID.HostID_Server, rmiContext, hd, req);

            Message add_msg = new Message();
            RmiID RmiID_Temp = (RmiID)RmiGS_IDs.RmiID_Req_Guild_Quit;
            add_msg.Write(RmiID_Temp);
            MyMarshaler.Write(add_msg, hd);
            MyMarshaler.Write(add_msg, req);
            NetGS.instance.Process_Enqueue(add_msg, (int)RmiID_Temp);
        }

        #endregion

        // Quit 할때는 따로 Response 메시지를 처리할건 없음.

        #endregion
    }
}
