/*
 * Sends account-server requests through NetAS's proxy and turns their replies into Info_Manager
 * calls or error dialogs. Each request gets a header with the platform byte and the login version,
 * and a context using pairwise-and-session-key encryption. Reply handlers first hide the loading
 * indicator. Success codes go to Info_Manager, and other codes go to ErrorMessage_AS or
 * ErrorMessage_AS_Version_Check. Those map each code to a message key and either show a simple box
 * or end the session through NetDisconnect, followed by a quit dialog or the server-closed popup.
 */
using System;
using Nettention.Proud;
using BrivaFen;

namespace BrivaFen
{
    public class NetManager_AS : Singleton<NetManager_AS>
    {
        /// <summary>
        /// Reset to an empty string on each connect request.
        /// </summary>
        public string LoginResult = null;

        /// <summary>
        /// Unlike NetLS, this writes to the console in every build, not only debug builds.
        /// </summary>
        public void SendLogMessage(string szLog)
        {
            UnityEngine.Debug.Log(szLog);
            CLogFile.WriteLog(szLog);
        }

        public RmiContext GetRmiContextEncrypt(EncryptMode enc)
        {
            RmiContext context = new RmiContext();
            context.encryptMode = enc;
            return context;
        }

        /// <summary>
        /// Sets NetAS's bServerKick before dropping its client. Every failure path in this class
        /// that ends the session goes through here.
        /// </summary>
        public void NetDisconnect()
        {
            MonoSingleton<NetAS>.instance.bServerKick = true;
            MonoSingleton<NetAS>.instance.m_client.Disconnect();
        }

        /// <summary>
        /// Only starts the connection. Send_Req_AS_Login sends the login request separately.
        /// </summary>
        public void Send_Req_AS_Login_Connect(EAS_CONNECT_TYPE eConnectType)
        {
            LoginResult = string.Empty;

            MonoSingleton<NetAS>.instance.ConnectAS(eConnectType);
        }

        /// <summary>
        /// The raw result is sent in strEncryptToken. FuncSendCommon shows the loading indicator,
        /// and Recv_Rpy_AS_Login hides it again.
        /// </summary>
        public void Send_Req_AS_Login(string strMemberID, Def.DEF_USER_TYPE eMemberType, string strAuthToken, string strRawResult)
        {
            Req_AS_Login msg = new Req_AS_Login();
            msg.strMemberID = strMemberID;
            msg.byMemberType = (byte)eMemberType; 
            msg.strAuthToken = strAuthToken;
            msg.strEncryptToken = strRawResult;

            _CommonASHeader header = new _CommonASHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            FuncSendCommon();
            RmiContext context = GetRmiContextEncrypt(EncryptMode.EncryptMode_PAIRWISE_AND_SESSIONKEY);
            MonoSingleton<NetAS>.instance.m_c2sProxy.P_Req_AS_Login(HostID.HostID_Server, context, header, msg);
        }

        /// <summary>
        /// byRet 1 passes the whole reply to Info_Manager. Every other value, including 0, goes to
        /// ErrorMessage_AS.
        /// </summary>
        public void Recv_Rpy_AS_Login(Rpy_AS_Login Msg)
        {
            SendLogMessage("Rpy_AS_Login 시작");

            FuncRecvCommon();

            if (Msg.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_AS_Login(Msg);
            }
            else
            {
                ErrorMessage_AS(Msg.byRet);
            }
        }

        /// <summary>
        /// Maps a failure code to a message key and an outcome. Codes 6, 7 and 10 end the session
        /// and show a quit dialog. Every other code, including unlisted ones, shows a simple box.
        /// Example: byRet 10 leads to NetDisconnect and a quit dialog with "NetworkMsg14". byRet 13
        /// falls to the default and shows "NetworkMsg325" in a box.
        /// </summary>
        public void ErrorMessage_AS(byte byRet)
        {
            byte byReturnType = 0;	// 0:메시지 박스, 1:메시지 박스를 누르면 클라이언트종료
            string strMessage = "NetworkMsg30";

            switch (byRet)
            {
                case 0:	// Login 처리중, 실패
                    strMessage = "NetworkMsg29"; // 실패하였습니다. 인증에
                    break;
                case 2:
                    strMessage = "NetworkMsg329"; // 서비스 처리중 Exception이 발생했습니다.
                    break;
                case 3:	// Login 처리중, DB Access Fail
                    strMessage = "NetworkMsg326"; // DB처리가 실패하였습니다. 고객 지원실로 문의해 주세요.
                    break;
                case 4:	//Login 처리시에 다른 인증체계를 가진 클라이언트가 접속했을 시, 로그인 인증 실패
                    strMessage = "NetworkMsg17";
                    break;
                case 5:	//로그인 처리, MemberID가 NULL 일시 리턴
                    strMessage = "NetworkMsg16";
                    break;
                case 6:
                    byReturnType = 1;
                    strMessage = "NetworkMsg8";
                    break;
                case 7:
                    byReturnType = 1;
                    strMessage = "NetworkMsg9";
                    break;
                case 8:
                    byReturnType = 0;
                    strMessage = "NetworkMsg381"; // IP 변경으로 전용회선 등록 상태가 변경되지 않습니다.
                    break;
                case 9:
                    byReturnType = 0;
                    strMessage = "NetworkMsg382"; // 유동IP 변경으로 전용회선 등록 상태가 변경되지 않습니다.
                    break;
                case 10:						// Login 처리시에 이미 중복 접속이 일어났을 시, 로그인 실패(유저의 게임 정보가 있을 경우에만)
                    byReturnType = 1;
                    strMessage = "NetworkMsg14";    // 이미 접속중인 클라이언트가 있습니다. 중복 로그인은 불가능 합니다.
                    break;
                case 11:				// 변경할 회원 계정에 보유한 HB가 없음.
                    strMessage = "NetworkMsg383"; // 변경할 회원 계정에 보유한 HB가 없습니다.
                    break;
                case 12:						// 변경할 회원 계정에 저장된 스테이지가 하나도 없음.
                    strMessage = "NetworkMsg384"; // 변경할 회원 계정에 저장된 스테이지가 하나도 없습니다.
                    break;
                default:
                    strMessage = "NetworkMsg325"; // 알 수 없는 오류입니다. 잠시 후 다시 시도해 주세요.
                    break;
            }

            if (byReturnType == 1)
            {
                NetDisconnect();
                SendLogMessage("AS,인증실패 종료");
                GameManager.instance.OpenMsgBoxNetworkErrorQuit(
                    strMessage
                    );
            }
            else
            {
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMessage, null);
            }
        }

        /// <summary>
        /// Sends both the current and the new member ID and type, each type cast to a byte, with
        /// the two tokens.
        /// </summary>
        public void Send_Req_AS_Change_Account(string strMemberID_Cur, Def.DEF_USER_TYPE eMemberType_Cur, string strMemberID_New, Def.DEF_USER_TYPE eMemberType_New, string strAuthToken, string strEncryptToken)
        {
            Req_AS_Change_Account msg = new Req_AS_Change_Account();
            msg.strMemberID_Cur = strMemberID_Cur;
            msg.byMemberType_Cur = (byte)eMemberType_Cur;
            msg.strMemberID_New = strMemberID_New;
            msg.byMemberType_New = (byte)eMemberType_New;
            msg.strAuthToken = strAuthToken;
            msg.strEncryptToken = strEncryptToken;

            _CommonASHeader header = new _CommonASHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;

            RmiContext context = GetRmiContextEncrypt(EncryptMode.EncryptMode_PAIRWISE_AND_SESSIONKEY);
            MonoSingleton<NetAS>.instance.m_c2sProxy.P_Req_AS_Change_Account(HostID.HostID_Server, context, header, msg);
        }

        /// <summary>
        /// Code 12 is caught here before ErrorMessage_AS. It opens the change-account box instead
        /// of the simple box that ErrorMessage_AS would show for 12.
        /// </summary>
        public void Recv_Rpy_AS_Change_Account(Rpy_AS_Change_Account Msg)
        {
            SendLogMessage("Rpy_AS_Change_Account 시작");

            FuncRecvCommon();

            if (Msg.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_AS_Change_Account(Msg);
            }
            else if (Msg.byRet == 12)
			{
                GameManager.instance.OpenMsgBoxChangeAccount();
			}
            else
            {
                ErrorMessage_AS(Msg.byRet);
            }
        }

        /// <summary>
        /// The platform byte goes in the message body, while the header separately carries the
        /// running application's platform.
        /// </summary>
        public void Send_Req_AS_Version_Check(byte byPlatform, string strVer)
        {
            Req_AS_Version_Check msg = new Req_AS_Version_Check();
            msg.byPlatform = byPlatform;
            msg.strVer = strVer;

            _CommonASHeader header = new _CommonASHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;

            RmiContext context = GetRmiContextEncrypt(EncryptMode.EncryptMode_PAIRWISE_AND_SESSIONKEY);
            MonoSingleton<NetAS>.instance.m_c2sProxy.P_Req_AS_Version_Check(HostID.HostID_Server, context, header, msg);
        }

        /// <summary>
        /// Codes 1, 6 and 7 all reach the same success handler, which receives the whole reply. Any
        /// other code goes to ErrorMessage_AS_Version_Check together with the remaining
        /// server-check time.
        /// </summary>
        public void Recv_Rpy_AS_Version_Check(Rpy_AS_Version_Check Msg)
        {
            SendLogMessage("Recv_Rpy_AS_Version_Check 시작");

            FuncRecvCommon();

            if (Msg.byRet == 1)
            {
                SendLogMessage("Recv_Rpy_AS_Version_Check Type : Success");
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_AS_Version_Check_Succ(Msg);
            }
            else if(Msg.byRet == 6 || Msg.byRet == 7)
            {
                SendLogMessage("Recv_Rpy_AS_Version_Check Type : Success");

                MonoSingleton<Info_Manager>.instance.Recv_Rpy_AS_Version_Check_Succ(Msg);
            }
            else
            {
                SendLogMessage("Recv_Rpy_AS_Version_Check Type : Fail");
                ErrorMessage_AS_Version_Check(Msg.byRet, Msg.iRemain_ServerCheckEndTime);
            }
        }

        /// <summary>
        /// The same code numbers mean different things here than in ErrorMessage_AS. bIsReturn ends
        /// the session. bIsServerCheck then opens the server-closed popup, passing bIsMaintenance,
        /// which only code 2 sets, and the remaining time. Codes 0 and 8 show a quit dialog.
        /// Example: byRet 4 disconnects and opens the popup with false and the remaining time.
        /// byRet 8 gives a quit dialog here, whereas ErrorMessage_AS shows only a simple box for 8.
        /// </summary>
        public void ErrorMessage_AS_Version_Check(byte byRet, int iRemain_ServerCheckEndTime)
        {
            bool bIsReturn = false;
            bool bIsServerCheck = false;
            bool bIsMaintenance = false;
            string strMessage = string.Empty;

            switch (byRet)
            {
                case 0:	// Login 처리중, 실패
                    bIsReturn = true;
                    strMessage = "NetworkMsg29"; // 실패하였습니다. 인증에
                    break;
                case 2:
                    bIsReturn = true;
                    bIsServerCheck = true;
                    bIsMaintenance = true;
                    strMessage = "NetworkMsg8";
                    break;
                case 3:
                    bIsReturn = true;
                    bIsServerCheck = true;
                    bIsMaintenance = false;
                    strMessage = "NetworkMsg9";
                    break;
                case 4:
                    bIsReturn = true;
                    bIsServerCheck = true;
                    bIsMaintenance = false;
                    strMessage = "NetworkMsg331";
                    break;
                case 5:
                    bIsReturn = true;
                    bIsServerCheck = true;
                    bIsMaintenance = false;
                    strMessage = "NetworkMsg331";
                    break;
                case 8:						// Login 처리시에 이미 중복 접속이 일어났을 시, 로그인 실패(유저의 게임 정보가 있을 경우에만)
                    bIsReturn = true;
                    strMessage = "NetworkMsg14";    // 이미 접속중인 클라이언트가 있습니다. 중복 로그인은 불가능 합니다.
                    break;
                default:
                    strMessage = "NetworkMsg325"; // 알 수 없는 오류입니다. 잠시 후 다시 시도해 주세요.
                    break;
            }

            if (bIsReturn == true)
            {
                NetDisconnect();

                if (bIsServerCheck == true)
                {
                    SendLogMessage("AS,점검 중");
                    MonoSingleton<UI_PopupManager>.instance.ServerClosed_Popup.Open(bIsMaintenance, iRemain_ServerCheckEndTime);
                }
                else
                {
                    SendLogMessage("AS,인증실패 종료");
                    GameManager.instance.OpenMsgBoxNetworkErrorQuit(
                    strMessage
                    );
                }
            }
            else
            {
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMessage, null);
            }
        }


        /// <summary>
        /// Shows the loading indicator before a request.
        /// </summary>
        public void FuncSendCommon()
        {
            GameManager.instance.NetLoadingIndicator(true);
        }

        /// <summary>
        /// Hides the loading indicator. Every reply handler above calls this first.
        /// </summary>
        public void FuncRecvCommon()
        {
            GameManager.instance.NetLoadingIndicator(false);
        }
    }
}
