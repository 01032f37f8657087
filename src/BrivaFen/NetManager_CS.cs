/*
 * Runs the client side of the chat server: it opens the connection, reads the login and
 * channel-change replies, sends chat lines, channel requests and client error dumps, and handles
 * incoming chat, player-get and notice messages. Each outgoing request builds a _CommonCSHeader
 * with the login version and the current channel from NetManager_GS.instance.m_iChannel, then
 * sends it through NetCS's proxy under a secure-encrypted RMI context. A successful channel-change
 * reply writes that same channel field, so every later header carries the new channel. On failure,
 * replies store localized text, looked up by string key from the reply code, in LoginResult.
 */
using UnityEngine;

using System.Collections.Generic;

namespace BrivaFen
{
    public class NetManager_CS : Singleton<NetManager_CS>
    {
        public string LoginResult; //로그인 결과

        /// <summary>
        /// Set only by a successful login reply; until then it keeps the default 0.
        /// </summary>
        public int iChatChannelMax; //채팅채널 최대치

        /// <summary>
        /// ShowLog adds every entry to both lists, and nothing in this class removes entries from
        /// either.
        /// </summary>
        public List<string> strShowLog = new List<string>();         //화면 초기 출력시에만 사용.
        public List<string> Temp_strShowLog = new List<string>();      //서버 전체에서 데이터 수신하면 그때 출력됨.

        public void ShowLog(string strDLog)
        {
            strShowLog.Add(strDLog);
            Temp_strShowLog.Add(strDLog);
        }

        /// <summary>
        /// Entries reach the Unity console only in debug builds, but every entry is written to the
        /// log file.
        /// </summary>
        public void SendLogMessage(string szLog)
        {
            if (Debug.isDebugBuild)
                Debug.Log(szLog);
            CLogFile.WriteLog(szLog);
        }

        public void SetChatChannelMax(int iMaxChannel)
        {
            this.iChatChannelMax = iMaxChannel;
        }

        public int  GetChatChannelMax()
        {
            return this.iChatChannelMax;
        }

        /// <summary>
        /// Only opens the connection; the login outcome arrives later through Recv_Rpy_CS_Login.
        /// </summary>
        public void Send_Req_CS_Login()
        {
            SendLogMessage("Send_Req_CS_Login 처리시작");

            /// 연결 시작
            MonoSingleton<NetCS>.instance.ConnectCS();

            SendLogMessage("Send_Req_CS_Login 처리완료");
        }

        /// 응답처리.
        public void Recv_Rpy_CS_Login(Rpy_CS_Login rpy)
        {
            SendLogMessage("Recv_Rpy_CS_Login처리시작");

            string strMsg = string.Empty;
            // A byRet of 1 is the only success value; every other value is mapped to a string key
            // below.
            if (rpy.byRet == 1)
            {
                //로그인 성공!
                LoginResult = "CS,접속성공!";
                Debug.Log(LoginResult);
                // The server-sent maximum is stored only here, e.g. an iMaxChannel of 20 makes
                // GetChatChannelMax return 20.
                SetChatChannelMax(rpy.iMaxChannel);
            }
            else
            {
                // Several codes share a key: both 13 and 19 map to "NetworkMsg24". An unlisted
                // code, such as 11, falls to the default "NetworkMsg29".
                switch(rpy.byRet)
                {
                    case 0: strMsg = "Popup12"; break;//알수없는 에러
                    case 5: strMsg = "NetworkMsg16"; break;//아이디/비밀번호에 잘못되었습니다.
                    case 6: strMsg = "NetworkMsg17"; break;//계정이 블락되었습니다.
                    case 7: strMsg = "NetworkMsg18"; break;//유저 NO가 이상함.
                    case 8: strMsg = "NetworkMsg19"; break;//점검중
                    case 9: strMsg = "NetworkMsg20"; break;//GS서버 시작 시간
                    case 10: strMsg = "NetworkMsg169"; break;//60분간 핑도 수신 시간 만료로 끊김
                    case 12: strMsg = "NetworkMsg23"; break;//인증 키 오류
                    case 13: strMsg = "NetworkMsg24"; break;//인증 키 시간 만료
                    case 15: strMsg = "NetworkMsg8"; break;//계정이 블록되었습니다. 해당 부분은 회사에 문의해 주시면 감사하겠습니다.
                    case 16: strMsg = "NetworkMsg9"; break;//패킷 암호화에 실패하였습니다.
                    case 19: strMsg = "NetworkMsg24"; break;//지속적 재접속 시도로 인해 로그인에 실패하였습니다. 앱을 재실행하거나 인터넷 환경을 점검해주세요.
                    default: strMsg = "NetworkMsg29"; break;//로그인에 실패 했다.
                }
                strMsg = MonoSingleton<Info_Manager>.instance.String.GetString(strMsg);
                // On failure LoginResult holds the localized text, not the key.
                LoginResult = strMsg;;
                SendLogMessage(strMsg);
            }
        }
        /// 채팅
        public void Send_Ntf_CS_Chat(string strMsg)
        {
            SendLogMessage("Send_Req_CS_Chat전송");

            //채팅이 되었다..

            /// 서버로 요청보낸다..        
            Ntf_CS_Chat req = new Ntf_CS_Chat();
            // The nickname and the body are wrapped in bracketed hex colour codes before sending,
            // so the server receives one preformatted line.
            req.strMsg = "[FF0000]"+MonoSingleton<Info_Manager>.instance.User.sUser.strNickName + "[FF0000] : [FFFFFF]" + strMsg;


            _CommonCSHeader header = new _CommonCSHeader();
            // Every outgoing header in this class uses a byPhone of 0 and the channel currently
            // held by NetManager_GS.
            header.byPhone = 0;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = NetManager_GS.instance.m_iChannel;

            // The same EM_Secure encrypted context is requested for each send in this class.
            Nettention.Proud.RmiContext rmiContext = MonoSingleton<NetCS>.instance.GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);

            // Sent to the server host; the chat line comes back through Recv_Ntf_CS_Chat.
            MonoSingleton<NetCS>.instance.m_c2sProxy.P_Ntf_CS_Chat(Nettention.Proud.HostID.HostID_Server, rmiContext, header, req);
        }

        public void Recv_Ntf_CS_Chat(Ntf_CS_Chat rpy)
        {
            SendLogMessage("Recv_Ntf_CS_Cheat처리시작");

            /// 보지 않더라도 항상 받는다..
            /// 만약 현재 채팅창 팝업을 보고 있다면 업데이트하고 
            /// 그렇지 않다면 
            /// 채팅 내용은 저장해 둔다.
            MonoSingleton<Info_Manager>.instance.Chatting.PushMessage(rpy.strMsg, false);
            // The same text also goes to the Notice_CS feed, in addition to the chat store.
            Notice_CS.PushMessage(rpy.strMsg);
        }

        public void Send_Req_CS_Change_Channel(int iChannelNo)
        {
            SendLogMessage("Send_Req_CS_Change_Channel전송");


            /// 서버로 요청보낸다..        
            Req_CS_Change_Channel req = new Req_CS_Change_Channel();
            req.iChannelNo = iChannelNo;


            _CommonCSHeader header = new _CommonCSHeader();
            header.byPhone = 0;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = NetManager_GS.instance.m_iChannel;

            Nettention.Proud.RmiContext rmiContext = MonoSingleton<NetCS>.instance.GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);

            MonoSingleton<NetCS>.instance.m_c2sProxy.P_Req_CS_Change_Channel(Nettention.Proud.HostID.HostID_Server, rmiContext, header, req);
        }

        public void Recv_Rpy_CS_Change_Channel(Rpy_CS_Change_Channel rpy)
        {
            SendLogMessage("Rpy_CS_Change_Channel처리시작");

            /// 성공적이라면..
            if (rpy.byRet == 1)
            {
                //채널 변경 성공!
                LoginResult = "채널 변경 성공!";
                Debug.Log(LoginResult);
                // Updating the shared channel here changes the iChannelNo_CS of every later
                // request header.
                NetManager_GS.instance.m_iChannel = rpy.iChannelNo;

                string strMessage = MonoSingleton<Info_Manager>.instance.Chatting.PushMessageChannelNo(rpy.iChannelNo, false);
                // The channel notice text returned by the chat store is also added to both ShowLog
                // lists.
                NetManager_CS.instance.ShowLog(strMessage);
               
                // The chat panel is refreshed only in the lobby scene and only if the panel
                // exists; elsewhere only the stored state changes.
                if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY))
                {
                    UI_ChatManager pUI_Chat = MonoSingleton<PanelManager>.instance.Chat;
                    if (pUI_Chat != null)
                    {
                        pUI_Chat.Recv_Rpy_CS_Change_Channel(rpy.iChannelNo);
                    }
                }
            }
            else
            {
                string strMsg = string.Empty;
                switch(rpy.byRet)
                {
                    case 0: strMsg = "NetworkMsg22"; break;//데이터 처리 실패 하였습니다.
                    case 2: strMsg = "NetworkMsg25"; break;//존재하지 않는 채널입니다.
                    case 3: strMsg = "NetworkMsg26"; break;//유저가 가득찼습니다. 다른 채널에 접속해주세요.
                    case 4: strMsg = "NetworkMsg27"; break;//현재 채널과 동일한 채널입니다.
                }

                // On failure the localized text is kept in LoginResult, the same field the login
                // reply uses.
                LoginResult = MonoSingleton<Info_Manager>.instance.String.GetString(strMsg);
                SendLogMessage(LoginResult);
            }
        }

        public void Recv_Ntf_CS_PlayerGet(Ntf_CS_PlayerGet rpy)
        {
            SendLogMessage("Ntf_CS_PlayerGet처리시작");

            // The reply is passed by ref so the chat store builds its notice text from it; that
            // text is then logged, added to ShowLog and pushed to Notice_CS.
            string strMessage = MonoSingleton<Info_Manager>.instance.Chatting.PushMessagePlayerGetNotice(ref rpy);
            SendLogMessage(strMessage);
            NetManager_CS.instance.ShowLog(strMessage);
            Notice_CS.PushMessage(strMessage);
        }

        public void Recv_Ntf_CS_Notice(Ntf_CS_Notice rpy)
        {
            SendLogMessage("Recv_Ntf_CS_Notice처리시작");

            string strMessage = string.Empty;
            /// 공지사항은 기본적으로 전광판에서 돌고
            /// 특정 정책이 넘어오면
            /// 뉴스 확인 팝업에 내용을 채운다.
            switch (rpy.byNoticeType)
            {
            // Only notice types 7 and 8 are shown: strNotice is treated as a string key,
            // localized, then sent to the rolling notice and the chat store.
            case 7:
            case 8:
                {
                    strMessage = MonoSingleton<Info_Manager>.instance.String.GetString(rpy.strNotice);
                    MonoSingleton<UI_PopupManager>.instance.Notice_Rolling.SetNotice_co(strMessage);
                    MonoSingleton<Info_Manager>.instance.Chatting.PushMessage(strMessage, false);
                }
                break;
            default:
                {
                    // For any other type, only a fixed placeholder text is logged and nothing is
                    // displayed.
                    strMessage = "알림";
                }
                break;
            }
            SendLogMessage(strMessage);
        }

        public void Send_Ntf_CS_Client_Dump(long lUserNo, string szUserID, string szUserName, string szDevice, string szError)
        {
            SendLogMessage("Send_Ntf_CS_Client_Dump전송");

            /// 서버로 요청보낸다..        
            Ntf_CS_Client_Dump req = new Ntf_CS_Client_Dump();
            // Each argument is copied field by field into the dump message; the header is built
            // the same way as for chat.
            req.lUserNo = lUserNo;
            req.strID = szUserID;
            req.strName = szUserName;
            req.strDevice = szDevice;
            req.strError = szError;

            _CommonCSHeader header = new _CommonCSHeader();
            header.byPhone = 0;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = NetManager_GS.instance.m_iChannel;

            Nettention.Proud.RmiContext rmiContext = MonoSingleton<NetCS>.instance.GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);

            MonoSingleton<NetCS>.instance.m_c2sProxy.P_Ntf_CS_Client_Dump(Nettention.Proud.HostID.HostID_Server, rmiContext, header, req);
        }
    }
}
