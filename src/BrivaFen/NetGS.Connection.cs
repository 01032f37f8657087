/*
 * Connects the game client to the game server through a ProudNet client, keeps that link alive and
 * reconnects it when it drops. ConnectGS enables the component and starts the Login coroutine.
 * Login connects, pumps FrameMove until the event sink stops waiting or 20 seconds pass, then
 * sends a member check as a new login or a re-login. Update pumps the client while connected,
 * sends a timestamp notification every 20 seconds, and flags replies that are more than 8 seconds
 * overdue. While disconnected after a first login, Update retries every 3 seconds up to a limit,
 * then offers a retry-or-quit box. P_Rpy_Login stores the host ID and sets bFirstLogin, which
 * turns on Update's watchdog and retry logic.
 */
namespace BrivaFen
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using UnityEngine;
    using Nettention.Proud;

    public partial class NetGS : MonoSingleton<NetGS>
	{
		#region MonoBehaviour method ===========================================================================================

        /// <summary>
        /// Turns an RMI number into its protocol name for the log file. Request numbers sit in the
        /// 5000s and their replies mostly 1000 higher, so 5002 gives "P_Req_Login" and 6002 gives
        /// "P_Rpy_Login".
        /// </summary>
        public string GetRmiName(int iRmi_id)
        {
            // Starts empty so that any number missing from the table, such as 5008, returns an
            // empty string rather than throwing.
            string szRmiName = string.Empty;

            // The table is not in numeric order, so new entries can go anywhere, but a number must
            // appear at most once or the switch will not compile.
            switch (iRmi_id)
            {
                case 5001: szRmiName = "Ntf_Chat"; break;
                case 5090: szRmiName = "P_Req_Member_Check"; break;
                case 6090: szRmiName = "P_Rpy_Member_Check"; break;
                case 5091: szRmiName = "P_Req_User_Create"; break;
                case 6091: szRmiName = "P_Rpy_User_Create"; break;
                case 5002: szRmiName = "P_Req_Login"; break;
                case 6002: szRmiName = "P_Rpy_Login"; break;
                case 5003: szRmiName = "P_Req_Card_List"; break;
                case 6003: szRmiName = "P_Rpy_Card_List"; break;
                case 5004: szRmiName = "P_Req_Game_Start"; break;
                case 6004: szRmiName = "P_Rpy_Game_Start"; break;
                case 5005: szRmiName = "P_Req_Game_Success"; break;
                case 6005: szRmiName = "P_Rpy_Game_Success"; break;
                case 5006: szRmiName = "P_Req_Game_Failure"; break;
                case 6006: szRmiName = "P_Rpy_Game_Failure"; break;
                case 5007: szRmiName = "P_Ntf_TimeStamp"; break;
                case 5009: szRmiName = "P_Req_Cheat"; break;
                case 6009: szRmiName = "P_Rpy_Cheat"; break;
                case 5010: szRmiName = "P_Req_Inventory"; break;
                case 6010: szRmiName = "P_Rpy_Inventory"; break;
                case 5011: szRmiName = "P_Req_Item_PutOn"; break;
                case 6011: szRmiName = "P_Rpy_Item_PutOn"; break;
                case 5012: szRmiName = "P_Req_Card_Enhance"; break;
                case 6012: szRmiName = "P_Rpy_Card_Enhance"; break;
                case 5013: szRmiName = "P_Req_Card_Evolution"; break;
                case 6013: szRmiName = "P_Rpy_Card_Evolution"; break;
                case 5014: szRmiName = "P_Req_Item_Combine"; break;
                case 6014: szRmiName = "P_Rpy_Item_Combine"; break;
                case 5015: szRmiName = "P_Req_Char_SkillUp"; break;
                case 6015: szRmiName = "P_Rpy_Char_SkillUp"; break;
                case 5016: szRmiName = "P_Req_Artifact_Enhance"; break;
                case 6016: szRmiName = "P_Rpy_Artifact_Enhance"; break;
                case 5017: szRmiName = "P_Req_MarketList"; break;
                case 6017: szRmiName = "P_Rpy_MarketList"; break;
                case 5018: szRmiName = "P_Req_Market_Buy"; break;
                case 6018: szRmiName = "P_Rpy_Market_Buy"; break;
                case 5019: szRmiName = "P_Req_MailList"; break;
                case 6019: szRmiName = "P_Rpy_MailList"; break;
                case 5020: szRmiName = "P_Req_Mail_Read"; break;
                case 6020: szRmiName = "P_Rpy_Mail_Read"; break;
                case 5021: szRmiName = "P_Req_Mail_Take"; break;
                case 6021: szRmiName = "P_Rpy_Mail_Take"; break;
                case 5022: szRmiName = "P_Req_Mail_Take_All"; break;
                case 6022: szRmiName = "P_Rpy_Mail_Take_All"; break;
                case 5023: szRmiName = "P_Req_Item_Use"; break;
                case 6023: szRmiName = "P_Rpy_Item_Use"; break;
                case 5024: szRmiName = "P_Req_Item_Sell"; break;
                case 6024: szRmiName = "P_Rpy_Item_Sell"; break;
                case 5025: szRmiName = "P_Req_Market_Refresh"; break;
                case 6025: szRmiName = "P_Rpy_Market_Refresh"; break;
                case 5026: szRmiName = "P_Req_Arena_MatchUserList  "; break;
                case 6026: szRmiName = "P_Rpy_Arena_MatchUserList"; break;
                case 5027: szRmiName = "P_Req_Arena_Start"; break;
                case 6027: szRmiName = "P_Rpy_Arena_Start"; break;
                case 5028: szRmiName = "P_Req_Arena_Finish"; break;
                case 6028: szRmiName = "P_Rpy_Arena_Finish"; break;
                case 5029: szRmiName = "P_Req_Arena_My_Info"; break;
                case 6029: szRmiName = "P_Rpy_Arena_My_Info"; break;
                case 5030: szRmiName = "P_Req_Rank_List"; break;
                case 6030: szRmiName = "P_Rpy_Rank_List"; break;
                case 5031: szRmiName = "P_Req_Deck_Set"; break;
                case 6031: szRmiName = "P_Rpy_Deck_Set"; break;
                case 5038: szRmiName = "P_Req_Attendance_RewardList"; break;
                case 6038: szRmiName = "P_Rpy_Attendance_RewardList"; break;
                case 5039: szRmiName = "P_Req_Attendance_Reward_Item"; break;
                case 6039: szRmiName = "P_Rpy_Attendance_Reward_Item"; break;
                case 5032: szRmiName = "P_Req_War_MyCharList"; break;
                case 6032: szRmiName = "P_Rpy_War_MyCharList"; break;
                case 5033: szRmiName = "P_Req_War_MatchUser"; break;
                case 6033: szRmiName = "P_Rpy_War_MatchUser"; break;
                case 5034: szRmiName = "P_Req_War_Start"; break;
                case 6034: szRmiName = "P_Rpy_War_Start"; break;
                case 5035: szRmiName = "P_Req_War_Finish"; break;
                case 6035: szRmiName = "P_Rpy_War_Finish"; break;
                case 5036: szRmiName = "P_Req_War_Reward"; break;
                case 6036: szRmiName = "P_Rpy_War_Reward"; break;
                case 5037: szRmiName = "P_Req_War_Reset"; break;
                case 6037: szRmiName = "P_Rpy_War_Reset"; break;
                case 5040: szRmiName = "P_Req_Explore_Farm_Start"; break;
                case 6040: szRmiName = "P_Rpy_Explore_Farm_Start"; break;
                case 5041: szRmiName = "P_Req_Explore_My_Farm_State"; break;
                case 6041: szRmiName = "P_Rpy_Explore_My_Farm_State"; break;
                case 5042: szRmiName = "P_Req_Explore_Farm_Reward"; break;
                case 6042: szRmiName = "P_Rpy_Explore_Farm_Reward"; break;
                case 5043: szRmiName = "P_Req_Explore_Atk_Find"; break;
                case 6043: szRmiName = "P_Rpy_Explore_Atk_Find"; break;
                case 5044: szRmiName = "P_Req_Explore_Atk_Start"; break;
                case 6044: szRmiName = "P_Rpy_Explore_Atk_Start"; break;
                case 5045: szRmiName = "P_Req_Explore_Atk_Finish"; break;
                case 6045: szRmiName = "P_Rpy_Explore_Atk_Finish"; break;
                case 5046: szRmiName = "P_Req_MissionList"; break;
                case 6046: szRmiName = "P_Rpy_MissionList"; break;
                case 5047: szRmiName = "P_Req_MissionComplete"; break;
                case 6047: szRmiName = "P_Rpy_MissionComplete"; break;
                case 5048: szRmiName = "P_Req_WeekDay_Dungeon_Info"; break;
                case 6048: szRmiName = "P_Rpy_WeekDay_Dungeon_Info"; break;
                case 5049: szRmiName = "P_Req_Stage"; break;
                case 6049: szRmiName = "P_Rpy_Stage"; break;
                case 5050: szRmiName = "P_Req_VIP"; break;
                case 6050: szRmiName = "P_Rpy_VIP"; break;
                case 5052: szRmiName = "P_Req_Navigation_Comp"; break;
                case 6052: szRmiName = "P_Rpy_Navigation_Comp"; break;
                case 5053: szRmiName = "P_Req_App_Quit"; break;
                case 6053: szRmiName = "P_Rpy_App_Quit"; break;
                case 5054: szRmiName = "P_Req_Arena_Record"; break;
                case 6054: szRmiName = "P_Rpy_Arena_Record"; break;
                case 5055: szRmiName = "P_Req_Icon_List"; break;
                case 6055: szRmiName = "P_Rpy_Icon_List"; break;
                case 5056: szRmiName = "P_Req_Icon_Change"; break;
                case 6056: szRmiName = "P_Rpy_Icon_Change"; break;
                // 6057 is listed only as a reply, with no matching 5057 request in this table.
                case 6057: szRmiName = "P_Rpy_ResetEvent"; break;
                case 5058: szRmiName = "P_Req_Friend_My_List"; break;
                case 6058: szRmiName = "P_Rpy_Friend_My_List"; break;
                case 5059: szRmiName = "P_Req_Friend_Popup_List"; break;
                case 6059: szRmiName = "P_Rpy_Friend_Popup_List"; break;
                case 5060: szRmiName = "P_Req_Friend_Find"; break;
                case 6060: szRmiName = "P_Rpy_Friend_Find"; break;
                case 5061: szRmiName = "P_Req_Friend_Soldier_Reg"; break;
                case 6061: szRmiName = "P_Rpy_Friend_Soldier_Reg"; break;
                case 5062: szRmiName = "P_Req_Friend_Management"; break;
                case 6062: szRmiName = "P_Rpy_Friend_Management"; break;
                case 5063: szRmiName = "P_Req_Friend_Stamina_Send"; break;
                case 6063: szRmiName = "P_Rpy_Friend_Stamina_Send"; break;
                case 5064: szRmiName = "P_Req_Friend_Stamina_Recv"; break;
                case 6064: szRmiName = "P_Rpy_Friend_Stamina_Recv"; break;
                case 5065: szRmiName = "P_Req_Friend_Arena_Start"; break;
                case 6065: szRmiName = "P_Rpy_Friend_Arena_Start"; break;
                case 5066: szRmiName = "P_Req_TestTower_Floor_Reset"; break;
                case 6066: szRmiName = "P_Rpy_TestTower_Floor_Reset"; break;
                case 5067: szRmiName = "P_Req_Spell_List"; break;
                case 6067: szRmiName = "P_Rpy_Spell_List"; break;
                case 5068: szRmiName = "P_Req_Spell_Inprint"; break;
                case 6068: szRmiName = "P_Rpy_Spell_Inprint"; break;
                case 5069: szRmiName = "P_Req_Spell_Train"; break;
                case 6069: szRmiName = "P_Rpy_Spell_Train"; break;
                case 5070: szRmiName = "P_Req_Spell_Evolution"; break;
                case 6070: szRmiName = "P_Rpy_Spell_Evolution"; break;
                case 5071: szRmiName = "P_Req_Spell_Enhance"; break;
                case 6071: szRmiName = "P_Rpy_Spell_Enhance"; break;
                case 5073: szRmiName = "P_Req_Explore_Invite_List"; break;
                case 6073: szRmiName = "P_Rpy_Explore_Invite_List"; break;
                case 5072: szRmiName = "P_Req_Explore_Farm_Invite"; break;
                case 6072: szRmiName = "P_Rpy_Explore_Farm_Invite"; break;
                case 5074: szRmiName = "P_Req_Explore_Farm_Lookup"; break;
                case 6074: szRmiName = "P_Rpy_Explore_Farm_Lookup"; break;
                case 5080: szRmiName = "P_Req_Guild_List"; break;
                case 6080: szRmiName = "P_Rpy_Guild_List"; break;
                case 5079: szRmiName = "P_Req_Guild_Create"; break;
                case 6079: szRmiName = "P_Rpy_Guild_Create"; break;
                case 5083: szRmiName = "P_Req_Guild_My_Guild_Info"; break;
                case 6083: szRmiName = "P_Rpy_Guild_My_Guild_Info"; break;
                case 5081: szRmiName = "P_Req_Guild_Search"; break;
                case 6081: szRmiName = "P_Rpy_Guild_Search"; break;
                case 5082: szRmiName = "P_Req_Guild_Quit"; break;
                case 6082: szRmiName = "P_Rpy_Guild_Quit"; break;
                case 5084: szRmiName = "P_Req_Guild_Manage"; break;
                case 6084: szRmiName = "P_Rpy_Guild_Manage"; break;
                case 5085: szRmiName = "P_Req_Guild_Join"; break;
                case 6085: szRmiName = "P_Rpy_Guild_Join"; break;
                case 5086: szRmiName = "P_Req_Guild_Donate"; break;
                case 6086: szRmiName = "P_Rpy_Guild_Donate"; break;
                case 5087: szRmiName = "P_Req_Guild_Levelup"; break;
                case 6087: szRmiName = "P_Rpy_Guild_Levelup"; break;
                case 5088: szRmiName = "P_Req_Guild_Log"; break;
                case 6088: szRmiName = "P_Rpy_Guild_Log"; break;
                case 5089: szRmiName = "P_Req_Guild_Activity_List"; break;
                case 6089: szRmiName = "P_Rpy_Guild_Activity_List"; break;
                case 5092: szRmiName = "P_Req_Billing_Check"; break;
                case 6092: szRmiName = "P_Rpy_Billing_Check"; break;
                case 5093: szRmiName = "P_Req_Verify_Receipt"; break;
                case 6093: szRmiName = "P_Rpy_Verify_Receipt"; break;
                case 5095: szRmiName = "P_Req_Event_List"; break;
                case 6095: szRmiName = "P_Rpy_Event_List"; break;
                case 5096: szRmiName = "P_Req_Event_Read"; break;
                case 6096: szRmiName = "P_Rpy_Event_Read"; break;
                case 5097: szRmiName = "P_Req_Event_Reward"; break;
                case 6097: szRmiName = "P_Rpy_Event_Reward"; break;
                case 5098: szRmiName = "P_Req_C2S_Sync"; break;
                case 6098: szRmiName = "P_Rpy_C2S_Sync"; break;
                case 6099: szRmiName = "P_Rpy_Arena_My_Info_Redis"; break;
                case 6100: szRmiName = "P_Rpy_Arena_MatchUserList_Redis"; break;
                case 5101: szRmiName = "P_Req_Quest_Info"; break;
                case 6101: szRmiName = "P_Rpy_Quest_Info"; break;
                case 5102: szRmiName = "P_Req_Check_XignCode"; break;
                case 6102: szRmiName = "P_Rpy_Check_XignCode"; break;
                case 5103: szRmiName = "P_Req_MainShop_List"; break;
                case 6103: szRmiName = "P_Rpy_MainShop_List"; break;
                case 5104: szRmiName = "P_Req_MainShop_Buy"; break;
                case 6104: szRmiName = "P_Rpy_MainShop_Buy"; break;
                case 5105: szRmiName = "P_Req_Item_Use_Only_Exp"; break;
                case 6105: szRmiName = "P_Rpy_Item_Use_Only_Exp"; break;
                case 5106: szRmiName = "P_Req_Item_PutOn_Auto"; break;
                case 6106: szRmiName = "P_Rpy_Item_PutOn_Auto"; break;
                // The 1000 offset breaks here: 6107 is a notification, and the reply to request
                // 5107 is 6108.
                case 6107: szRmiName = "P_Ntf_Mission_Complete_Popup"; break;
                case 5107: szRmiName = "P_Req_Coupon"; break;
                case 6108: szRmiName = "P_Rpy_Coupon"; break;
                default:
                    break;
            }

            // Every lookup is logged, including unmatched ones, which log the bare prefix.
            SendLogMessage("rmi name : " + szRmiName);
            return szRmiName;
        }

        /// <summary>
        /// Coroutine that runs one connect-and-login attempt. Connect is asynchronous: the event
        /// sink flags IsConnectWaiting and IsConnected only change while m_client.FrameMove runs,
        /// so this routine polls them across frames instead of blocking.
        /// </summary>
        IEnumerator Login()  
        {
            // Runs before any connection state is touched, ahead of the connect that uses
            // m_connectionParam.
            AfterSelect_IP();
          
            // Marks an attempt as in progress so that Update's disconnected branch does not start
            // a second ConnectGS while this one runs. Each failure path below clears it.
            bConnectTrying = true;

            // Drops any earlier session first, so a reconnect always starts from a fresh Connect
            // rather than stacking onto an old link.
            if (m_client != null)
            {
                m_client.Disconnect();
            }

            bool bConnect = false;
            try
            {
                // Returning true here only means the attempt started. The real result arrives
                // later through the event sink.
                bConnect = m_client.Connect(m_connectionParam);
                if (bConnect == false)
                {
                    SendLogMessage("m_client failed to connect to server!!");
                    bConnectTrying = false;
                }
            }
            catch (System.Exception e)
            {
                SendLogMessage("GS, m_client.Connect CATCH : " + e.Message);
                bConnectTrying = false;
            }

            // If Connect returned false or threw, nothing further happens here and control falls
            // through to the final log line.
            if (bConnect)
            {
                // DateTime ticks are 100-nanosecond units, so the 200000000 limit below equals 20
                // seconds.
                long szbefore_connect_time = System.DateTime.Now.Ticks;
                SendLogMessage("코루틴,Connect응답대기중, IsConnectWaiting:" + m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:" + m_eventSink.IsConnected.ToString() + " [ " + m_connectionParam.serverIP + " / " + m_connectionParam.serverPort + " ]");
              
                // The wait loop depends on IsConnectWaiting being true when the attempt starts.
                // That is why callers set it just before ConnectGS.
                while (m_eventSink.IsConnectWaiting)
                {
                    // Waits m_WaitTime seconds between polls, then pumps the client so that
                    // connection events can update the sink's flags.
                    yield return new WaitForSeconds(m_WaitTime);
                    m_client.FrameMove();           

                    long current_connect_time = System.DateTime.Now.Ticks;
                    // Example: a start at tick 0 and a check at tick 200000001 is just over 20
                    // seconds, so the loop gives up. IsConnected is then normally false, and
                    // control takes the not-connected branch.
                    long time = (current_connect_time - szbefore_connect_time);   
                    if (time > 200000000)
                    {
                        SendLogMessage("break");
                        bConnectTrying = false;
                        break;                     
                    }
                }

                SendLogMessage("코루틴,Connect결과, IsConnectWaiting:" + m_eventSink.IsConnectWaiting.ToString()  + ",IsConnected:" + m_eventSink.IsConnected.ToString() );
              
                
                // Connected: shows the loading indicator and sends the member check that begins
                // the login handshake.
                if (m_eventSink.IsConnected == true)
                {
                    SendLogMessage("Connect결과,로그인패킷 전송 IsConnectWaiting:" + m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:" + m_eventSink.IsConnected.ToString());
                    GameManager.instance.NetLoadingIndicator(true);

                    // A reconnect after an earlier successful login is sent as RE_LOGIN. The first
                    // login after start-up is sent as NEW_LOGIN.
                    byte byLoginType = (byte)EN_MEMBERCHECK_TYPE.NEW_LOGIN;
                    if (NetManager_GS.instance.m_bLogin)
                    {
                        byLoginType = (byte)EN_MEMBERCHECK_TYPE.RE_LOGIN;
                        SendLogMessage("###### 로그인상태에서 reconnect성공후, 재로그인 요청! ###### byLoginType: " + byLoginType);
                    }
                    else
                    {
                        byLoginType = (byte)EN_MEMBERCHECK_TYPE.NEW_LOGIN;
                        SendLogMessage("##### 앱실행후 최초로그인 요청! ######byLoginType: " + byLoginType);           
                        // Sequence numbers restart only on a fresh login. A re-login keeps
                        // counting, so the headers built with GetSeqNo continue their series.
                        InitSeqNo();
                    }

                    // User type and ID come from the locally stored user info, which must already
                    // be filled in before a connect succeeds.
                    byte byUserType = (byte)Info_Manager.instance.User.sUser.eUserType;
                    string strUserID = Info_Manager.instance.User.sUser.strUserID;
                    NetManager_GS.instance.Send_Req_Member_Check(byLoginType, byUserType, strUserID);

                    // 서버에 접속되었는지 체크
                    ServerConnectionState connectionState = new ServerConnectionState();
                    // The connection state is read only for the log line that follows.
                    ConnectionState state = m_client.GetServerConnectionState(connectionState);
                    SendLogMessage("로그인전송2, " + state + " [ " + Singleton<DefAddr>.instance.NET_GAME_SERVER_ADDR + " / " + Singleton<DefAddr>.instance.NET_GAME_SERVER_PORT + " ]");
                }
                else
                {
                    SendLogMessage("Connect결과,접속중아님 IsConnectWaiting:" + m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:" + m_eventSink.IsConnected.ToString());
                    // bFirstLogin stays false until a successful login reply. Before that, Update
                    // does not retry on its own, so this box is the only way to try again.
                    if (bFirstLogin == false)
                    {
                        SendLogMessage("최초접속시 접속실패인경우 처리 - 메시지박스 처리한다.,bFirstLogin:"+bFirstLogin.ToString()+",IsConnectWaiting:" + m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:" + m_eventSink.IsConnected.ToString());

                        GameManager.instance.OpenMsgBoxNetworkErrorRetryOrQuit(() =>
                        {
                            GameManager.instance.NetLoadingIndicator(true);

                            SendLogMessage("GS, 재접속시도");
                            // Reset so that the next Login waits for a fresh result instead of
                            // reading the failed attempt's flags.
                            m_eventSink.IsConnectWaiting = true;
                           
                            ConnectGS();
                        }

                        ,"Toast37"
                        );
                    }
                }
            }
            else
            {
                SendLogMessage("bConnect is fail");
            }

        }

        /// <summary>
        /// Tears down the session on purpose: clears the sink flags, disconnects the client, and
        /// disables this component.
        /// </summary>
        IEnumerator Logout()   // 서버 종료 요청
        {
            SendLogMessage("Logout 처리시작");

            // Leaves the sink looking like a pending, unconnected session, so a later Login waits
            // properly for its result.
            m_eventSink.IsConnectWaiting = true;
            m_eventSink.IsConnected = false;
            bConnectTrying = false;

            m_client.Disconnect();

            // A disabled MonoBehaviour gets no Update calls, so neither the watchdog nor
            // auto-reconnect runs until ConnectGS re-enables it.
            this.enabled = false;
            yield return null;
        }

        /// <summary>
        /// Runs each frame. It pumps the network while connected and schedules reconnects while
        /// disconnected.
        /// </summary>
        void Update()
        {
            if (m_eventSink == null)
                return;

            if (m_eventSink.IsConnected)
            {
                // FrameMove is where the ProudNet client handles received messages and connection
                // events. Handlers such as P_Rpy_Login run from this call.
                m_client.FrameMove();
                // 200000000 ticks is 20 seconds, so a connected client sends one timestamp
                // notification roughly every 20 seconds. P_Rpy_Login resets time_stamp so that the
                // first one follows the login by that interval.
                if (System.DateTime.Now.Ticks - time_stamp > 200000000)
                {
                    time_stamp = System.DateTime.Now.Ticks;
                    SendLogMessage("time stamp");
                    Send_TimeStamp();
                }
                // The reply watchdog runs only after a successful login. It fires when a packet is
                // marked as sent, more than 8 seconds (80000000 ticks) have passed since
                // iPacketStartTime, no scene is loading, and no network box is already open.
                if (bFirstLogin)
                {
                    if ((System.DateTime.Now.Ticks - Singleton<NetManager_GS>.instance.iPacketStartTime.Ticks > 80000000) && Singleton<NetManager_GS>.instance.isPacketSend && MonoSingleton<SR_SceneManager>.instance.IsSceneLoading == false && MonoSingleton<UI_PopupManager>.instance != null && MonoSingleton<UI_PopupManager>.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.NETWORK) == false)
                    {
                        SendLogMessage("패킷보낸지 8초 지남!!!! 클라이언트 접속 끊어버리고 재접속 시도,SendQSize: " + m_NetMsgQueue.Count
                            + ",m_eventSink.IsConnected: " + m_eventSink.IsConnected
                            );
                        
                        // The retry callback resets iPacketStartTime to now. This restarts the
                        // 8-second window so the box does not reopen on the very next frame.
                        openMsgBoxNetworkError( () =>
                        {
                            Singleton<NetManager_GS>.instance.iPacketStartTime = System.DateTime.Now;
                        });
                    }
                }
            }
            else
            {
                // Auto-reconnect is checked every 3 seconds (30000000 ticks), and only after a
                // first successful login and while no Login attempt is running.
                if (bFirstLogin && bConnectTrying == false && ((System.DateTime.Now.Ticks - time_connect) > 30000000 ))
                {
                    // The check time is reset even when the branch below does nothing, so every
                    // outcome waits another 3 seconds.
                    time_connect = System.DateTime.Now.Ticks;
                    // A flagged server kick quits the application instead of reconnecting.
                    if (bServerKick)
                    {
                        SendLogMessage("GS,서버킥대상자, 종료처리!");
                        GameManager.ApplicationQuit(true);
                    }
                    else if (++iConnectTryCnt <= iMaxConnectTryCnt)
                    {
                        // iConnectTryCnt is incremented before the comparison. With
                        // iMaxConnectTryCnt at 3, checks one to three each reconnect, and from the
                        // fourth on the code offers the error box. The count keeps rising until
                        // the box's retry sets it back to 0.
                        SendLogMessage("###### GS,설정된 시간마다 재접속시도!, iConnectTryCnt:" 
                            + iConnectTryCnt.ToString() + ",SendQSize: " + m_NetMsgQueue.Count
                            + ",m_eventSink.IsConnected: " + m_eventSink.IsConnected);
                        // Set so that the new Login waits for this attempt's result.
                        m_eventSink.IsConnectWaiting = true;
                        ConnectGS(); 
                    }
                    else if (MonoSingleton<UI_PopupManager>.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.NETWORK) == false)
                    {
                        // Offered only when no network box is open already, so repeated 3-second
                        // checks do not stack boxes. The empty callback means a retry here only
                        // reconnects.
                        openMsgBoxNetworkError(()=>{});
                    }
                }
            }
        }

        /// <summary>
        /// Disconnects before the singleton's own teardown, so the link is closed when this object
        /// is destroyed.
        /// </summary>
        protected override void OnDestroy()
        {
            if (m_client != null)
            {
                m_client.Disconnect();
            }

            base.OnDestroy();
        }

        /// <summary>
        /// Shows the retry-or-quit network box. Retry runs the caller's callback first, then starts
        /// a fresh connect attempt.
        /// </summary>
        private void openMsgBoxNetworkError(UI_MsgBoxManager.MSGBOX_EVENT funcRetry)
        {
            GameManager.instance.OpenMsgBoxNetworkErrorRetryOrQuit(() =>
            {
                // Runs first, so the caller's reset (for example, the packet timer) is in place
                // before the new attempt begins.
                funcRetry();    //전송재시작시간 초기화용으로 사용

                if (Singleton<NetManager_GS>.instance.isPacketSend)
                {
                    GameManager.instance.NetLoadingIndicator(true); //패킷보내고 길게걸렸을때,use_item으로 인한 결과를 받기까지 10초이상 소요될수 있으므로
                }

                SendLogMessage("###### [메시지박스]GS,설정된 시간마다 재접속시도! iConnectTryCnt:" + iConnectTryCnt.ToString());
                // Marks the attempt as pending before Login starts, for the same wait-loop reason
                // as in Login.
                m_eventSink.IsConnectWaiting = true;
                ConnectGS();
                // Resets the automatic retry budget, so Update can try again up to
                // iMaxConnectTryCnt times after this manual retry.
                iConnectTryCnt = 0;
            }

            ,null);
        }

        #endregion

        #region Public method ==================================================================================================

        /// <summary>
        /// Writes only to the log file, never to the Unity console.
        /// </summary>
        public void SendLogMessage(string szLog)
        {
            CLogFile.WriteLog(szLog);
        }
        /// <summary>
        /// Also echoes to the Unity console, but only in development builds. Release builds write
        /// to the log file alone.
        /// </summary>
        public void SendLogErrorMessage(string szLog)
        {
            if (Debug.isDebugBuild)
            {
                Debug.LogError(szLog);
            }

            CLogFile.WriteLog(szLog);
        }

        //실제 게임서버에 접속시도하는 부분
        public void ConnectGS()
        {
            // Re-enables the component, because Logout turns it off and Update must run to pump
            // and watch the connection.
            this.enabled = true;

            try
            {
                // Starts Login as a coroutine, so the connect and its wait span several frames
                // rather than blocking the caller.
                StartCoroutine(Login());
            }
            catch (SocketException e)
            {
                string szLog = "### ConnectGS SocketException catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            }
            catch (Exception e)
            {
                string szLog = "### ConnectGS catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            }
        }

        /// <summary>
        /// Builds and sends the periodic timestamp notification, RMI 5007, securely encrypted.
        /// </summary>
        public void Send_TimeStamp()
        {
            Ntf_TimeStamp tNetMsg    = new Ntf_TimeStamp();
            // Carries the host ID that P_Rpy_Login stored from the server's reply.
            tNetMsg.iReserve1      = iHostID;
            tNetMsg.iReserve2 = 222;
            tNetMsg.iReserve3 = 333;
            _CommonHeader  Hd        = new _CommonHeader();

            // The header records the platform as a byte, the login version, the current channel
            // and the send time.
            Hd.byPhone               = (byte)Application.platform;
            Hd.iLoginVersion         = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS         = Singleton<NetManager_GS>.instance.m_iChannel;
            Hd.lLastLoginTime        = 0;
            // Send time as a Unix timestamp from the local clock, converted by TimeManager.
            Hd.lPacketSendTime       = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            // Must match the number GetRmiName lists as P_Ntf_TimeStamp.
            Hd.iRmiNo                = 5007;
            // Each send takes the next sequence number. InitSeqNo in Login restarts the series on
            // a new login.
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            // The RMI context requests secure encryption for this message.
            RmiContext rmi = Singleton<NetManager_GS>.instance.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            m_c2sProxy.P_Ntf_TimeStamp(HostID.HostID_Server, rmi, Hd, tNetMsg);
        }
        #endregion

        #region RMI method ====================================================================================================

        // [Rpy] Ntf_Chat
        public bool Rpy_Ntf_Chat(HostID remote, RmiContext rmiContext, string msg)
		{
           
			// Forwards the chat text to NetManager_GS after logging it. Any exception is logged
			// rather than passed back to the network layer.
			try
			{
				string szLog = "[Client] Rpy_Ntf_Chat : msg= " + msg;
                SendLogMessage(szLog);
                Singleton<NetManager_GS>.instance.Recv_Ntf_Chat(msg);
			}
			catch (Exception e)
			{
				string szLog = "### Rpy_Ntf_Chat catch! e : " + e.ToString();
				SendLogErrorMessage(szLog);
			}

			// Returns true whether or not forwarding threw.
			return true;
		}
        #endregion

        #region common
        /// <summary>
        /// Converts Unix seconds to local time. For example, 86400 becomes one day after the epoch,
        /// shifted by the device's time-zone offset.
        /// </summary>
        public DateTime UNIXtoDateTime(long seconds)
        {
            double timestamp = Convert.ToDouble(seconds);               //Convert Timestamp int to datetime
            // The seconds are added to the Unix epoch. This DateTime has an unspecified Kind, so
            // the next step treats it as UTC.
            DateTime DT = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(timestamp);  //Unix timestamp is seconds past epoch 
            // Uses the device's current time zone, so the same server value can display
            // differently on different devices.
            return System.TimeZone.CurrentTimeZone.ToLocalTime(DT);
        }


        /// <summary>
        /// Handles the login reply: logs every field, hands the reply on to NetManager_GS, and on
        /// success finishes the session setup this class depends on.
        /// </summary>
        public bool P_Rpy_Login(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Login Msg)
        {



            try
            {

                // 일단 응답한 정보 출력하는 로그를 찍어보자.
                string szLog = "P_Rpy_Login도착 : ret:" + Msg.byRet.ToString()
                    + ",byMemberCls:" + Msg.byMemberCls.ToString()
                    + ",iHostID:" + Msg.iHostID.ToString()
                    + ",lUserNo:" + Msg.lUserNo.ToString()
                    + ",strName:" + Msg.strNickname.ToString()
                    + ",shWorldCode:" + Msg.shWorldCode.ToString()
                    + ",shServerCode:" + Msg.shServerCode.ToString()
                    + ",lLastLoginTime:" + Msg.lLastLoginTime.ToString()
                    + ",iExp:" + Msg.iExp.ToString()
                    + ",Stamina:" + Msg.iStamina.ToString()
                    + ",IStaminaNextTime:" + Msg.IStaminaNextTime.ToString()
                    + ",iGold:" + Msg.iGold.ToString()
                    + ",iDia:" + Msg.iDia.ToString()
                    + ",iSkillPoint:" + Msg.iSkillPoint.ToString()
                    + ",ISkillPoint_NextTime:" + Msg.ISkillPoint_NextTime.ToString()
                    + ",lServerTime:" + Msg.lServerTime.ToString()
                    + ",uiClearStage:" + Msg.iClearStage.ToString()
                    + ",byDeckNo:" + Msg.byDeckNo.ToString()
                    + ",byOpenContents:" + Msg.tVip.byOpenContents.ToString()
                    + ",iOverlapped_Dia:" + Msg.tVip.iOverlapped_Dia.ToString()
                    + ",iBuyStaminaCnt:" + Msg.tVip.iBuyStaminaCnt.ToString()
                    + ",iBuyExploreStaminaCnt:" + Msg.tVip.iBuyExploreStaminaCnt.ToString()
                    + ",iBuySkillPointCnt:" + Msg.tVip.iBuySkillPointCnt.ToString()
                    + ",iReset_ArenaTryCnt:" + Msg.tVip.iReset_ArenaTryCnt.ToString()
                    + ",iBuyClearTicketCnt:" + Msg.tVip.iBuyClearTicketCnt.ToString()
                    + ",iReset_Raid_Cnt:" + Msg.tVip.iReset_Raid_Cnt.ToString()
                    + ",iArenaCoin:" + Msg.iArenaCoin.ToString()
                    + ",iWarCoin:" + Msg.iWarCoin.ToString()
                    + ",lMonth_Cash_EndTime:" + Msg.lMonth_Cash_EndTime.ToString()
                    + ",iAccureTime:" + Msg.iAccureTime.ToString()
                    + ",lHiddenEndTime:" + Msg.tVip.lHiddenEndTime.ToString()
                    + ",byHiddenShowType:" + Msg.tVip.byHiddenShowType.ToString()
                    + ",lBlackEndTime:" + Msg.tVip.lBlackEndTime.ToString()
                    + ",iCharIcon_PID:" + Msg.iCharIcon_PID.ToString()
                    + ",iFrameIcon_PID:" + Msg.iFrameIcon_PID.ToString()
                    + ",byTestTowerTryCnt:" + Msg.byTestTowerTryCnt.ToString()
                     + ",byTestTower1_FinalClear:" + Msg.byTestTower1_FinalClear.ToString()
                      + ",byTestTower2_FinalClear:" + Msg.byTestTower2_FinalClear.ToString()
                      + ",byFriendDelCnt:" + Msg.byFriendDelCnt.ToString()
                        + ",lGuildNo:" + Msg.lGuildNo.ToString()
                        + ",lMyDonate:" + Msg.lMyDonate.ToString()
                        + ",iClearTicket:" + Msg.iClearTicket.ToString()
                        + ",lClearTicketNextTime:" + Msg.lClearTicketNextTime.ToString()
                        + ",lRaidCoin:" + Msg.lRaidCoin.ToString()
                        ;

                SendLogMessage(szLog);

                // Logs one line per guild buff entry. An empty list logs nothing.
                System.Int32 cnt = Msg.lst_GuildBuff.Count;
                System.Int32 index = 0;
                while (index < cnt)
                {
                    szLog = "BuffPID : " + Msg.lst_GuildBuff[index].iBuffPID.ToString() + " Level : " + Msg.lst_GuildBuff[index].iLevel.ToString();
                    SendLogMessage(szLog);
                    index = index + 1;
                }

                #region 로딩씬 업데이트
                // Only a successful reply has its server time converted. This is used for logging
                // alone.
                if (Msg.byRet == (System.Byte)EN_RESULT.OK)
                {

                    // A long cannot exceed Int64.MaxValue, so this branch runs only when the value
                    // is exactly that maximum.
                    if (Msg.lServerTime >= System.Int64.MaxValue)
                    {
                        SendLogMessage("long max : " + System.Int64.MaxValue + ", lservertime : " + Msg.lServerTime);
                    }

                    SendLogMessage("lservertime : " + Msg.lServerTime);
                    System.DateTime dateTime = new System.DateTime();
                    SendLogMessage("1");

                    // A value too large for DateTime makes AddSeconds throw. The catch below then
                    // logs it, and the handoff and host-ID setup are skipped for this reply.
                    dateTime = UNIXtoDateTime(Msg.lServerTime);
                    SendLogMessage("2");

                    SendLogMessage("서버시간 : " + dateTime.ToString());
                                    
                }
                #endregion

                // NetManager_GS receives the reply in every case that reaches here, including
                // failures, along with its RMI number 6002.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Login(Msg,Hd, 6002);

                // Success-only setup follows. A failed reply leaves bFirstLogin and the host ID
                // unchanged.
                if (Msg.byRet == (System.Byte)EN_RESULT.OK)
                {
                    // Stored for the timestamp notifications sent from Update.
                    iHostID  = Msg.iHostID;
                    // Sends the login request on NetManager_CS once the game-server login has
                    // succeeded.
                    Singleton<NetManager_CS>.instance.Send_Req_CS_Login();
                    // Turns on Update's reply watchdog and its automatic reconnect, and stops
                    // Login from showing its own retry box on later failures.
                    bFirstLogin = true;
                    // Restarts the 20-second timer, so the first timestamp is not sent at once
                    // after login.
                    time_stamp = System.DateTime.Now.Ticks;
                    SendLogMessage("gs,타임스탬프 초기화");
                }
                
                // Both exits return true, so an exception inside this handler is only logged.
                return true;
            }

			catch (Exception e)
            {
                string szLog = "### P_Rpy_Login catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            }

			return true;
		}

        #endregion
    }
}
