using UnityEngine;

namespace BrivaFen
{
    /// <summary>
    /// Handles the channel-server login round trip: shows the loading indicator on send, hides it
    /// on reply, then opens the server list or reports the failure.
    /// </summary>
    public class NetManager_CHS : Singleton<NetManager_CHS>
    {
        public string LoginResult; //로그인 결과

        public void SendLogMessage(string szLog)
        {
            if (Debug.isDebugBuild)
                Debug.Log(szLog);
            CLogFile.WriteLog(szLog);
        }

        #region CHS 전송 받는 함수
        public void Send_Req_CHS_Login()
        {
            LoginResult = string.Empty;

            FuncSendCommon();
            MonoSingleton<NetCHS>.instance.ConnectCHS();
        }

        /// <summary>
        /// byRet 1 means success; every other value is mapped to a string-table key and shown.
        /// </summary>
        public void Recv_Rpy_CHS_Login(Rpy_CHS_Login Msg)
        {
            SendLogMessage("Recv_Rpy_CHS_Login 시작");
            FuncRecvCommon();

            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.ServerListRecv);

            string strMsg = string.Empty;
            if (Msg.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Channel.Recv_Rpy_CHS_Login(Msg.lstServerState);

                // Cleared on success so a message left by an earlier failed attempt is not shown
                // again.
                LoginResult = string.Empty;

                MonoSingleton<Scene_Login>.instance.OpenSelectGameServerView();
            }
            else
            {
                string Error = string.Empty;
                byte Type = 0;
                switch (Msg.byRet)
                {
                    case 0: strMsg = "NetworkMsg29"; break;//로그인에 실패 했다.
                    case 2: strMsg = "NetworkMsg329"; break;//앱버전이 맞지않음.
                    case 3: strMsg = "NetworkMsg326"; break;//서버 점검중 입니다. 점검시간은 [00:00] ~ [00:00] 이며, 불편을 드려 대단히 죄송합니다.
                    case 4: strMsg = "NetworkMsg17"; break;//패킷버전 불일치로 인해 로그인에 실패하였습니다. 앱을 종료했다가 다시 실행해주세요.
                    case 5: strMsg = "NetworkMsg16"; break;//아이디/비밀번호에 잘못되었습니다.
                    // Only code 6 gets a visible "(code 6)" suffix appended after the localized
                    // text.
                    case 6: Type = 1; strMsg = "NetworkMsg331"; Error = "\n(code 6)"; break; //인증키 유효시간 7일 넘었을때 클라에서 팝업 띄워주는 용으로 체크
                    case 7: Type = 1; strMsg = "NetworkMsg8"; break;//계정이 블록되었습니다. 해당 부분은 회사에 문의해 주시면 감사하겠습니다.
                    case 8: Type = 1; strMsg = "NetworkMsg9"; break;//패킷 암호화에 실패하였습니다.
                    default: strMsg = "NetworkMsg325"; break;// 서버에 로그인할 수 없습니다. 잠시 뒤에 다시 시도해주세요
                }
                strMsg = MonoSingleton<Info_Manager>.instance.String.GetString(strMsg);
                strMsg += Error;

                Debug.Log(strMsg);
                // Type 1 codes (6, 7, 8) open a quit-on-close error box; all others only set
                // LoginResult for the login scene to display.
                if (Type == 1)
                {
                    MonoSingleton<GameManager>.instance.OpenMsgBoxNetworkErrorQuit(strMsg);
                }
                else
                {
                    LoginResult = strMsg;
                }
            }
        }
        #endregion
        public void FuncSendCommon() //Send 함수 공통 처리
        {
            MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
        }
        public void FuncRecvCommon() //Recv함수 공통 처리
        {
            MonoSingleton<GameManager>.instance.NetLoadingIndicator(false);
        }
    }
}
