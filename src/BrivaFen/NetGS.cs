/*
 * Keeps one persistent game-server client for the app: a Proud NetClient with a client-to-server
 * proxy and a server-to-client stub, whose delegates Start binds to this partial class's reply
 * handlers. Outgoing messages are recorded in m_NetMsgList through Process_Enqueue, and NetMsg_Pop
 * removes the first entry whose leading RMI id matches a given id. Process_SendPacket walks the
 * recorded entries and resends each one as a rebuilt message with the same RMI id, header and body
 * but a fresh number from GetSeqNo. QueueLock guards the list in push, pop and clear, and SeqLock
 * guards the counter. Start must run before NetInit or AfterSelect_IP, because it creates the
 * event sink and connection parameters they use.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;

namespace BrivaFen
{
    public partial class NetGS : MonoSingleton<NetGS>
    {
        /// <summary>
        /// Created in Start and null until then, which IsServerConnect checks for.
        /// </summary>
        public NetClient m_client = null;
        /// <summary>
        /// Start fills this with the protocol version, server address and port, and auto connection
        /// recovery; AfterSelect_IP later overwrites the address and port.
        /// </summary>
        private NetConnectionParam		m_connectionParam;
		/// <summary>
		/// Built in Start around the client and proxy; NetInit calls its Init.
		/// </summary>
		public ClientEventSink			m_eventSink;

		/// <summary>
		/// Send side: Process_SendPacket resends through its RmiSend, and Start attaches it to
		/// m_client.
		/// </summary>
		public GameC2S.Proxy m_c2sProxy = null;	
		/// <summary>
		/// Receive side: Start binds its delegate fields to this class's handler methods, then
		/// attaches it to the client.
		/// </summary>
		private GameS2C.Stub m_s2cStub =null;
		
		/// <summary>
		/// Stays null until the last step of Start creates it.
		/// </summary>
		public List< string > LogList = null;
        public bool bFirstLogin = false;
        
		public bool bConnectTrying = false;

		public int iConnectTryCnt = 0;
		public int iMaxConnectTryCnt = 3;
        public bool bServerKick = false;

		/// <summary>
		/// Each of these three starts as the local-time tick count (100-nanosecond units) at the
		/// moment the component object is constructed.
		/// </summary>
		public long time_stamp = System.DateTime.Now.Ticks;
		public long time_connect = System.DateTime.Now.Ticks;
		public long time_log = System.DateTime.Now.Ticks;
        
        private float        m_WaitTime = 0.01f;

        private static UI_MsgBoxManager.MSGBOX_EVENT g_MsgEvent;
        static private UI_MsgBoxManager.MSGBOX_EVENT g_MsgEvent_Login;
		
		public Queue<Message> m_NetMsgQueue = new Queue<Message>();
        /// <summary>
        /// Guards m_NetMsgList in NetMsg_Push, NetMsg_Pop and NetMsg_Clear.
        /// </summary>
        public object QueueLock = new object();

        /// <summary>
        /// Pending outgoing messages recorded by NetMsg_Push; an entry leaves only through
        /// NetMsg_Pop on a matching id or through NetMsg_Clear.
        /// </summary>
        public List<Message> m_NetMsgList = new List<Message>();

        public int iHostID;
        public bool bOneself_IP = false;

        public object SeqLock = new object();
        /// <summary>
        /// Last number handed out by GetSeqNo; InitSeqNo puts it back to 0, so the next call
        /// returns 1.
        /// </summary>
        public int  iSeqNo;

        /// <summary>
        /// Increments under SeqLock and returns the new value, so concurrent callers each get a
        /// distinct number. After InitSeqNo, the first three calls return 1, 2 and 3. Returns -1
        /// only if the locked block throws, after logging the error.
        /// </summary>
        public int GetSeqNo()
        {
        	try
            {
				lock(SeqLock)	
				{
					iSeqNo = iSeqNo + 1;	
					return iSeqNo;
				}
        	}
            catch(System.Exception e)
            {
                string s1 = "### GetSeqNo catch! e : " + e.ToString();
                SendLogErrorMessage(s1);				
				return -1;
            }	
        }
        
        public void InitSeqNo()
        {
        	iSeqNo = 0;	
        }
        
        /// <summary>
        /// Empties the pending list under QueueLock and logs the count before and after, so the
        /// second log always shows 0. Anything not yet popped is dropped and will not be resent by
        /// Process_SendPacket.
        /// </summary>
        public void NetMsg_Clear( )
        {
        	try
            {
                lock(QueueLock)	
				{
                    string s0 = "### NetMsg_Clear 성공 전, size : " + m_NetMsgList.Count;
                    SendLogMessage(s0);

					m_NetMsgList.Clear();

                    string s = "### NetMsg_Clear 성공, size : " + m_NetMsgList.Count;
                    SendLogMessage(s);
				}
        	}
            catch(System.Exception e)
            {
                string s1 = "### NetMsg_Clear catch! e : " + e.ToString();
                SendLogErrorMessage(s1);
			}	        	
        }
        
        /// <summary>
        /// Appends the message as is, without reading it. NetMsg_Pop and Process_SendPacket later
        /// read the RMI id from its current offset and rewind to 0, so the id has to sit where the
        /// offset points. iRmiID is used only for the log name. Returns false only when an
        /// exception is caught.
        /// </summary>
        private bool NetMsg_Push( Message __msg, int iRmiID )
		{
            try
            {
                lock (QueueLock)
                {
                    m_NetMsgList.Add(__msg);

                    string s = GetRmiName(iRmiID);

                    string s1 = "●NetMsg_Push(삽입성공), rmiid(" + iRmiID.ToString() + "): " + s.ToString();
                    SendLogMessage(s1);
                }
                
				return true;
            }
            catch(System.Exception e)
            {
                string s1 = "### NetMsg_Push catch! e : " +e.ToString();
                SendLogErrorMessage(s1);
                return false;
			}	
        }
		
		/// <summary>
		/// Scans from the front and removes only the first entry whose leading RMI id equals
		/// iRmiID; any later duplicates stay. Returns true whether or not anything matched,
		/// including on an empty list, where a miss is only logged. Returns false only when an
		/// exception is caught.
		/// </summary>
		public bool NetMsg_Pop( int iRmiID )
		{
            try
            {
                lock (QueueLock)
                {
                    if (m_NetMsgList.Count == 0)
                    {
                        string s = "●NetMsg_Pop:List가 비어있음~";
                        SendLogMessage(s);
                    }
                    else
                    {
                        bool bDeleted = false;

                        for (int i = 0; i < m_NetMsgList.Count; i++)
                        {
                            Message msg = m_NetMsgList[i];
                            RmiID __rmiID = (RmiID)0;

                            if (msg.Read(out __rmiID ))
                            {
                                // Reading the id advanced the offset. Rewinding to 0 keeps the
                                // entry readable from its start by a later pop or resend, whether
                                // or not it matches.
                                m_NetMsgList[i].ReadOffset = 0; //msg read처리 중복 방지

                                if ((int)__rmiID == iRmiID)
                                {
                                    bDeleted = true;
                                    // Removing by index inside the loop works only because the
                                    // loop breaks right after.
                                    m_NetMsgList.RemoveAt(i);

                                    string s = GetRmiName(iRmiID);
                                    string s1 = "●NetMsg_Pop(삭제성공), rmiid(" + iRmiID.ToString() + "): " + s.ToString() + ", size: " + m_NetMsgList.Count;
                                    SendLogMessage(s1);
                                    break;
                                }
                            }
                        }

                        if (!bDeleted)
                        {
                            string s = GetRmiName(iRmiID);

                            string s1 = "●NetMsg_Pop(삭제실패), rmiid(" + iRmiID.ToString() + "): " + s.ToString() + ", size: " + m_NetMsgList.Count;
                            SendLogMessage(s1);
                        }
                    }
                }
				
				return true;
            }
            catch(System.Exception e)
            {
                string s1 = "### NetMsg_Pop catch! e : " + e.ToString();
                SendLogErrorMessage(s1);
                return false;
			}	
        }
		
        /// <summary>
        /// Writes the common header fields in a fixed order, then iSeqNo as the last field in place
        /// of any sequence value held in hd. This order is the header layout of every message
        /// Process_SendPacket rebuilds, so it must stay in step with the fields MyMarshaler.Read
        /// consumed from the original.
        /// </summary>
        public void SetHeaderSeqNo(Message msg, _CommonHeader hd, int iSeqNo)
        {
            msg.Write(hd.iLoginVersion);
            msg.Write(hd.byPhone);
            msg.Write(hd.iChannelNo_CS);
            msg.Write(hd.iAlarm);
            msg.Write(hd.lLastLoginTime);

            msg.Write(hd.lServerTime);
			msg.Write(hd.lPacketSendTime);

            msg.Write(hd.iRmiNo);
            msg.Write(iSeqNo);  
        } 
		
		/// <summary>
		/// Resends every recorded message without removing any; entries stay until they are popped
		/// or cleared. For each entry it reads the RMI id and header, copies the remaining body
		/// bytes, and writes the id, the header with a new sequence number, and the body into a
		/// fresh Message. The stored entry is changed only in its read offset. Null or unreadable
		/// entries are skipped. Each send uses secure encryption, and the send result and
		/// connection state are logged.
		/// </summary>
		public void Process_SendPacket()
        {
            try
            {
                SendLogMessage("미전송패킷처리,q size : " + m_NetMsgList.Count.ToString());
                
                // An empty list returns right after the size log and sends nothing.
                if (m_NetMsgList.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < m_NetMsgList.Count; i++)
                {
                    if(m_NetMsgList[i] == null)
                    {
                        SendLogMessage("미전송패킷 List empty!");
                        continue;
                    }

                    RmiID __rmiID = 0;

                    _CommonHeader hd = new _CommonHeader();
					Message msg = new Message();
                    
                    if (m_NetMsgList[i].Read(out __rmiID))
                    {
                        SendLogMessage("msg __rmiID read성공! : " + __rmiID.ToString());
                        int iOrgLength = m_NetMsgList[i].Length;
                        int iCheckStart = m_NetMsgList[i].ReadOffset;

                        MyMarshaler.Read(m_NetMsgList[i], out hd);
                        // The header length is how far the marshaler moved the offset, so the body
                        // is whatever follows it. For example, a Length of 120, an offset of 4
                        // after the id and 40 after the header give a header of 36 and a body of
                        // 120 - (4 + 36) = 80 bytes.
                        int iHeaderTotalLength = m_NetMsgList[i].ReadOffset - iCheckStart;

                        int iBodyTotalLength = iOrgLength - (iCheckStart + iHeaderTotalLength);

                        byte[] byBuffer = new byte[iBodyTotalLength];
                        m_NetMsgList[i].Read(out byBuffer, iBodyTotalLength);

						msg.Write(__rmiID);
						// GetSeqNo is called on every resend, so a message resent twice carries
						// two different numbers.
						SetHeaderSeqNo(msg, hd, GetSeqNo());                          

						msg.Write(byBuffer, iBodyTotalLength);

                        //변경전 송신 패킷 원본 위치로 offset 원복
                        m_NetMsgList[i].ReadOffset = 0;
                    }
					else
					{
                        SendLogMessage("msg __rmiID read실패");
						continue;
					}

                    HostID[] sendTo = new HostID[1];
                    // Every resend goes only to the server host.
                    sendTo[0] = HostID.HostID_Server;

					string sRmiName = GetRmiName((int)__rmiID);

                    //전송
                    RmiContext option = new RmiContext();
                    option.encryptMode = EncryptMode.EM_Secure;

                    // The send result only goes into the log; the entry remains in the list
                    // whether the send succeeds or fails.
                    bool b = m_c2sProxy.RmiSend(sendTo, option, msg, sRmiName, __rmiID);

                    ServerConnectionState serverConnectionState = new ServerConnectionState();

                    // Read after the send, only for the log line.
                    ConnectionState cs = NetGS.instance.m_client.GetServerConnectionState(serverConnectionState);

					SendLogMessage("미전송처리 : " + sRmiName.ToString() + ", send_result: " + b.ToString() + ", ConnectionState: " + cs.ToString() + ", rmi_id:" + __rmiID.ToString());
                }
            }
            catch(System.Exception e)
            {
				string s1 = "### Process_SendPacket catch! e : " + e.ToString();
				SendLogErrorMessage(s1);
			}	
        }

        /// <summary>
        /// Clears the login and connecting flags and reinitialises the event sink. Start must have
        /// run first, because the sink is created there.
        /// </summary>
        public void NetInit( )
        {
            bFirstLogin = false;
            bConnectTrying = false;
            m_eventSink.Init();
        }

        /// <summary>
        /// Returns false before Start has created the client; otherwise returns the client's own
        /// answer.
        /// </summary>
        public bool IsServerConnect()
        {
            if(m_client != null)
			    return	m_client.HasServerConnection();
            else
                return false;
		}

        /**
         * @brief rpc 보내기 직전
         * @param msg (보낼 메시지)
         * @return No return value.
         */
        public void Process_Enqueue(Message __msg, int __msgid)
        {
            // Goes through the singleton instance rather than this object. NetMsg_Push's false
            // result is not checked, so a failed push shows only in its own error log.
            try
            {
                NetGS.instance.NetMsg_Push(__msg, __msgid);
                SendLogMessage("## NetMsg_Push Push!, __msgid : " + __msgid.ToString() + ", qsize : " + NetGS.instance.m_NetMsgList.Count.ToString());
            }
            catch (System.Exception e)
            {
                string s1 = "### Process_Enqueue:Eequeue catch! e : " + e.ToString();
                SendLogErrorMessage(s1);
            }
        }

        
		/// <summary>
		/// Copies the game server address and port from DefAddr into the connection parameters
		/// again, so a later connect uses the current values. Start must have created the
		/// parameters first. The port cast to ushort is unchecked, so a value above 65535 wraps.
		/// </summary>
		public void AfterSelect_IP()
		{

			m_connectionParam.serverIP = Singleton<DefAddr>.instance.NET_GAME_SERVER_ADDR;
			m_connectionParam.serverPort =(ushort) Singleton<DefAddr>.instance.NET_GAME_SERVER_PORT;
		}
        /// <summary>
        /// DontDestroyOnLoad keeps this object, and with it the client and the pending list, alive
        /// across scene loads.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(this);
        }
		
        /// <summary>
        /// Builds the network stack in order: client, connection parameters with automatic
        /// connection recovery, proxy, stub and event sink, then the stub's handler bindings. It
        /// finishes by attaching the proxy and stub to the client. No connect call is made here.
        /// </summary>
        void Start()
        {
            m_client = new NetClient();
            m_connectionParam = new NetConnectionParam();
            m_connectionParam.protocolVersion = AppCommon.m_Version;
            m_connectionParam.serverIP = Singleton<DefAddr>.instance.NET_GAME_SERVER_ADDR;
            m_connectionParam.serverPort =(ushort)Singleton<DefAddr>.instance.NET_GAME_SERVER_PORT;
            m_connectionParam.enableAutoConnectionRecovery = true;

            //Rmi를 시작합니다.
            m_c2sProxy = new GameC2S.Proxy();
            m_s2cStub = new GameS2C.Stub();

            m_eventSink = new ClientEventSink(m_client, m_c2sProxy);

			// Each assignment routes one server-to-client RMI to the handler of the same name in
			// this partial class, except the main shop list, which goes to
			// P_Rpy_MainShop_List_Info.
			m_s2cStub.Rpy_Ntf_Chat = Rpy_Ntf_Chat;

			m_s2cStub.P_Rpy_Login = P_Rpy_Login;
			m_s2cStub.P_Rpy_Card_List = P_Rpy_Card_List;
			m_s2cStub.P_Rpy_Game_Start = P_Rpy_Game_Start;
			m_s2cStub.P_Rpy_Game_Success = P_Rpy_Game_Success;
			m_s2cStub.P_Rpy_Game_Failure = P_Rpy_Game_Failure;
			m_s2cStub.P_Ntf_Notice = P_Ntf_Notice;
			m_s2cStub.P_Rpy_Cheat = P_Rpy_Cheat;
			m_s2cStub.P_Rpy_Member_Check = P_Rpy_Member_Check;
			m_s2cStub.P_Rpy_User_Create = P_Rpy_User_Create;
			m_s2cStub.P_Rpy_Inventory = P_Rpy_Inventory;
			m_s2cStub.P_Rpy_Item_PutOn = P_Rpy_Item_PutOn;
			m_s2cStub.P_Rpy_Card_Enhance = P_Rpy_Card_Enhance;
			m_s2cStub.P_Rpy_Card_Evolution = P_Rpy_Card_Evolution;
			m_s2cStub.P_Rpy_Item_Combine = P_Rpy_Item_Combine;
			m_s2cStub.P_Rpy_Char_SkillUp = P_Rpy_Char_SkillUp;
			m_s2cStub.P_Rpy_Artifact_Enhance = P_Rpy_Artifact_Enhance;
			m_s2cStub.P_Rpy_MarketList = P_Rpy_MarketList;
			m_s2cStub.P_Rpy_Market_Buy = P_Rpy_Market_Buy;
			m_s2cStub.P_Rpy_MailList = P_Rpy_MailList;
			m_s2cStub.P_Rpy_Mail_Read = P_Rpy_Mail_Read;
			m_s2cStub.P_Rpy_Mail_Take = P_Rpy_Mail_Take;
			m_s2cStub.P_Rpy_Mail_Take_All = P_Rpy_Mail_Take_All;
			m_s2cStub.P_Rpy_Item_Use = P_Rpy_Item_Use;
			m_s2cStub.P_Rpy_Item_Sell = P_Rpy_Item_Sell;
			m_s2cStub.P_Rpy_Market_Refresh = P_Rpy_Market_Refresh;
			m_s2cStub.P_Rpy_Arena_MatchUserList = P_Rpy_Arena_MatchUserList;
			m_s2cStub.P_Rpy_Arena_Start = P_Rpy_Arena_Start;
			m_s2cStub.P_Rpy_Arena_Finish = P_Rpy_Arena_Finish;
			m_s2cStub.P_Rpy_Arena_My_Info = P_Rpy_Arena_My_Info;
			m_s2cStub.P_Rpy_Rank_List = P_Rpy_Rank_List;
			m_s2cStub.P_Rpy_Deck_Set = P_Rpy_Deck_Set;
			m_s2cStub.P_Rpy_Attendance_RewardList = P_Rpy_Attendance_RewardList;
			m_s2cStub.P_Rpy_Attendance_Reward_Item = P_Rpy_Attendance_Reward_Item;
			m_s2cStub.P_Rpy_War_MyCharList = P_Rpy_War_MyCharList;
			m_s2cStub.P_Rpy_War_MatchUser = P_Rpy_War_MatchUser;
			m_s2cStub.P_Rpy_War_Start = P_Rpy_War_Start;
			m_s2cStub.P_Rpy_War_Finish = P_Rpy_War_Finish;
			m_s2cStub.P_Rpy_War_Reward = P_Rpy_War_Reward;
			m_s2cStub.P_Rpy_War_Reset = P_Rpy_War_Reset;
			m_s2cStub.P_Rpy_Explore_Farm_Start = P_Rpy_Explore_Farm_Start;
			m_s2cStub.P_Rpy_Explore_My_Farm_State = P_Rpy_Explore_My_Farm_State;
			m_s2cStub.P_Rpy_Explore_Farm_Reward = P_Rpy_Explore_Farm_Reward;
			m_s2cStub.P_Rpy_Explore_Atk_Find = P_Rpy_Explore_Atk_Find;
			m_s2cStub.P_Rpy_Explore_Atk_Start = P_Rpy_Explore_Atk_Start;
			m_s2cStub.P_Rpy_Explore_Atk_Finish = P_Rpy_Explore_Atk_Finish;
			m_s2cStub.P_Rpy_MissionList = P_Rpy_MissionList;
			m_s2cStub.P_Rpy_MissionComplete = P_Rpy_MissionComplete;
			m_s2cStub.P_Rpy_WeekDay_Dungeon_Info = P_Rpy_WeekDay_Dungeon_Info;
			m_s2cStub.P_Rpy_Stage = P_Rpy_Stage;
			m_s2cStub.P_Rpy_VIP = P_Rpy_VIP;
			m_s2cStub.P_Rpy_ClearTicket = P_Rpy_ClearTicket;
			m_s2cStub.P_Rpy_Navigation_Comp = P_Rpy_Navigation_Comp;
			m_s2cStub.P_Rpy_App_Quit = P_Rpy_App_Quit;
			m_s2cStub.P_Rpy_Arena_Record = P_Rpy_Arena_Record;
			m_s2cStub.P_Rpy_Icon_List = P_Rpy_Icon_List;
			m_s2cStub.P_Rpy_Icon_Change = P_Rpy_Icon_Change;
			m_s2cStub.P_Rpy_ResetEvent = P_Rpy_ResetEvent;
			m_s2cStub.P_Rpy_Friend_My_List = P_Rpy_Friend_My_List;
			m_s2cStub.P_Rpy_Friend_Popup_List = P_Rpy_Friend_Popup_List;
			m_s2cStub.P_Rpy_Friend_Find = P_Rpy_Friend_Find;
			m_s2cStub.P_Rpy_Friend_Soldier_Reg = P_Rpy_Friend_Soldier_Reg;
			m_s2cStub.P_Rpy_Friend_Management = P_Rpy_Friend_Management;
			m_s2cStub.P_Rpy_Friend_Stamina_Send = P_Rpy_Friend_Stamina_Send;
			m_s2cStub.P_Rpy_Friend_Stamina_Recv = P_Rpy_Friend_Stamina_Recv;
			m_s2cStub.P_Rpy_Friend_Arena_Start = P_Rpy_Friend_Arena_Start;
			m_s2cStub.P_Rpy_TestTower_Floor_Reset = P_Rpy_TestTower_Floor_Reset;
			m_s2cStub.P_Rpy_Spell_List = P_Rpy_Spell_List;
			m_s2cStub.P_Rpy_Spell_Inprint = P_Rpy_Spell_Inprint;
			m_s2cStub.P_Rpy_Spell_Train = P_Rpy_Spell_Train;
			m_s2cStub.P_Rpy_Spell_Evolution = P_Rpy_Spell_Evolution;
			m_s2cStub.P_Rpy_Spell_Enhance = P_Rpy_Spell_Enhance;
			m_s2cStub.P_Rpy_Explore_Invite_List = P_Rpy_Explore_Invite_List;
			m_s2cStub.P_Rpy_Explore_Farm_Invite = P_Rpy_Explore_Farm_Invite;
			m_s2cStub.P_Rpy_Explore_Farm_Lookup = P_Rpy_Explore_Farm_Lookup;
			m_s2cStub.P_Rpy_Ruin_My_Info = P_Rpy_Ruin_My_Info;
			m_s2cStub.P_Rpy_Ruin_Attack_Start = P_Rpy_Ruin_Attack_Start;
			m_s2cStub.P_Rpy_Ruin_Attack_Finish = P_Rpy_Ruin_Attack_Finish;
			m_s2cStub.P_Rpy_Ruin_Reward = P_Rpy_Ruin_Reward;
			m_s2cStub.P_Rpy_Guild_Create = P_Rpy_Guild_Create;
			m_s2cStub.P_Rpy_Guild_List = P_Rpy_Guild_List;
			m_s2cStub.P_Rpy_Guild_Search = P_Rpy_Guild_Search;
			m_s2cStub.P_Rpy_Guild_Quit = P_Rpy_Guild_Quit;
			m_s2cStub.P_Rpy_Guild_My_Guild_Info = P_Rpy_Guild_My_Guild_Info;
			m_s2cStub.P_Rpy_Guild_Manage = P_Rpy_Guild_Manage;
			m_s2cStub.P_Rpy_Guild_Join = P_Rpy_Guild_Join;
			m_s2cStub.P_Rpy_Guild_Donate = P_Rpy_Guild_Donate;
			m_s2cStub.P_Rpy_Guild_Levelup = P_Rpy_Guild_Levelup;
			m_s2cStub.P_Rpy_Guild_Log = P_Rpy_Guild_Log;
			m_s2cStub.P_Rpy_Guild_Activity_List = P_Rpy_Guild_Activity_List;
			m_s2cStub.P_Rpy_Billing_Check = P_Rpy_Billing_Check;
			m_s2cStub.P_Rpy_Verify_Receipt = P_Rpy_Verify_Receipt;
			m_s2cStub.P_Rpy_Event_List = P_Rpy_Event_List;
			m_s2cStub.P_Rpy_Event_Read = P_Rpy_Event_Read;
			m_s2cStub.P_Rpy_Event_Reward = P_Rpy_Event_Reward;
			m_s2cStub.P_Rpy_C2S_Sync = P_Rpy_C2S_Sync;
			m_s2cStub.P_Rpy_Arena_My_Info_Redis = P_Rpy_Arena_My_Info_Redis;
			m_s2cStub.P_Rpy_Arena_MatchUserList_Redis = P_Rpy_Arena_MatchUserList_Redis;
            m_s2cStub.P_Rpy_Quest_Info = P_Rpy_Quest_Info;
            m_s2cStub.P_Rpy_Check_XignCode = P_Rpy_Check_XignCode;
			m_s2cStub.P_Rpy_MainShop_List = P_Rpy_MainShop_List_Info;
			m_s2cStub.P_Rpy_MainShop_Buy = P_Rpy_MainShop_Buy;
			m_s2cStub.P_Rpy_Item_Use_Only_Exp = P_Rpy_Item_Use_Only_Exp;
			m_s2cStub.P_Rpy_Item_PutOn_Auto = P_Rpy_Item_PutOn_Auto;
			m_s2cStub.P_Ntf_Mission_Complete_Popup = P_Ntf_Mission_Complete_Popup;
			
			m_s2cStub.P_Rpy_Coupon = P_Rpy_Coupon;
			m_s2cStub.P_Rpy_Raid_MyInfo = P_Rpy_Raid_MyInfo;
			m_s2cStub.P_Rpy_Raid_Start = P_Rpy_Raid_Start;
			m_s2cStub.P_Rpy_Raid_Finish = P_Rpy_Raid_Finish;			
			
			
            // Attaching both routes sends from the proxy and incoming calls to the stub through
            // this client.
            m_client.AttachProxy(m_c2sProxy);
            m_client.AttachStub(m_s2cStub);
            LogList = new List<string>();
        }
    }
}
