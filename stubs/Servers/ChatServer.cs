// Stands in for the game's chat server: chat login, relaying a chat line to the players in the channel, channel changes and notices, on port 9521.
using System.Collections.Generic;
using BrivaFen;
using Nettention.Proud;

namespace Servers
{
	public static class ChatServer
	{
		public const int Port = 9521;
		public const int MaxChannel = 10;
		public const int ChannelCapacity = 100;

		// Login result codes (NetManager_CS.Recv_Rpy_CS_Login).
		private const byte RET_OK = 1;
		private const byte RET_BAD_ID = 5;

		private class Session
		{
			public string UserID;
			public int Channel;
		}

		private static readonly Dictionary<HostID, Session> s_sessions = new Dictionary<HostID, Session>();
		private static ChatS2C.Proxy s_proxy;

		public static int SessionCount
		{
			get { lock (s_sessions) return s_sessions.Count; }
		}

		public static NetServer Start()
		{
			NetServer server = new NetServer();
			ChatC2S.Stub stub = new ChatC2S.Stub();
			s_proxy = new ChatS2C.Proxy();
			stub.P_Req_CS_Login = OnLogin;
			stub.P_Ntf_CS_TimeStamp = OnTimeStamp;
			stub.P_Ntf_CS_Chat = OnChat;
			stub.P_Req_CS_Change_Channel = OnChangeChannel;
			stub.P_Ntf_CS_Client_Dump = OnClientDump;
			server.ClientLeaveHandler = OnLeave;
			server.AttachStub(stub);
			server.AttachProxy(s_proxy);
			server.Start(Port);
			return server;
		}

		public static void Stopped()
		{
			lock (s_sessions)
				s_sessions.Clear();
		}

		private static void OnLeave(HostID remote)
		{
			lock (s_sessions)
				s_sessions.Remove(remote);
		}

		private static _CommonCSHeader Header(int channel)
		{
			_CommonCSHeader hd = new _CommonCSHeader();
			hd.iLoginVersion = BrivaFen.AppCommon.iLoginVersion;
			hd.byPhone = 0;
			hd.iChannelNo_CS = channel;
			return hd;
		}

		private static int CountIn(int channel)
		{
			int count = 0;
			foreach (Session s in s_sessions.Values)
			{
				if (s.Channel == channel)
					count++;
			}
			return count;
		}

		/// <summary>
		/// Channel 0 (first login) puts the player in the first channel with room.
		/// </summary>
		private static bool OnLogin(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Req_CS_Login req)
		{
			Rpy_CS_Login rpy = new Rpy_CS_Login();
			rpy.iHostID = (int)remote;
			rpy.iMaxChannel = MaxChannel;
			lock (s_sessions)
			{
				if (string.IsNullOrEmpty(req.strID))
				{
					rpy.byRet = RET_BAD_ID;
				}
				else
				{
					int channel = req.iChannelNo;
					if (channel < 1 || channel > MaxChannel || CountIn(channel) >= ChannelCapacity)
					{
						channel = 1;
						while (channel < MaxChannel && CountIn(channel) >= ChannelCapacity)
							channel++;
					}
					Session session = new Session();
					session.UserID = req.strID;
					session.Channel = channel;
					s_sessions[remote] = session;
					rpy.byRet = RET_OK;
					rpy.iChannelNo = channel;
				}
			}
			s_proxy.P_Rpy_CS_Login(remote, RmiContext.ReliableSend, Header(rpy.iChannelNo), rpy);
			return true;
		}

		private static bool OnTimeStamp(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Ntf_CS_TimeStamp req)
		{
			return true;
		}

		private static bool OnClientDump(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Ntf_CS_Client_Dump req)
		{
			Launcher.Log("client dump from " + req.strID + ": " + req.strError);
			return true;
		}

		/// <summary>
		/// Relays the line to every player in the sender's channel, the sender included (the client
		/// shows its own line only when it comes back).
		/// </summary>
		private static bool OnChat(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Ntf_CS_Chat req)
		{
			List<HostID> to = new List<HostID>();
			int channel;
			lock (s_sessions)
			{
				Session sender;
				if (!s_sessions.TryGetValue(remote, out sender))
					return true;
				channel = sender.Channel;
				foreach (KeyValuePair<HostID, Session> pair in s_sessions)
				{
					if (pair.Value.Channel == channel)
						to.Add(pair.Key);
				}
			}
			Ntf_CS_Chat ntf = new Ntf_CS_Chat();
			ntf.strMsg = req.strMsg ?? string.Empty;
			s_proxy.P_Ntf_CS_Chat(to.ToArray(), RmiContext.ReliableSend, Header(channel), ntf);
			return true;
		}

		private static bool OnChangeChannel(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Req_CS_Change_Channel req)
		{
			Rpy_CS_Change_Channel rpy = new Rpy_CS_Change_Channel();
			rpy.iChannelNo = req.iChannelNo;
			lock (s_sessions)
			{
				Session session;
				if (!s_sessions.TryGetValue(remote, out session))
					rpy.byRet = (byte)eCHANGE_CHANNEL_RESULT.eCHANGE_CHANNEL_CS_FAILED;
				else if (req.iChannelNo < 1 || req.iChannelNo > MaxChannel)
					rpy.byRet = (byte)eCHANGE_CHANNEL_RESULT.eCHANGE_CHANNEL_CS_FAILED_INVALID_CHANNEL_NUM;
				else if (req.iChannelNo == session.Channel)
					rpy.byRet = 4;	// same channel (NetworkMsg27)
				else if (CountIn(req.iChannelNo) >= ChannelCapacity)
					rpy.byRet = 3;	// channel full (NetworkMsg26)
				else
				{
					session.Channel = req.iChannelNo;
					rpy.byRet = (byte)eCHANGE_CHANNEL_RESULT.eCHANGE_CHANNEL_CS_SUCCESS;
				}
			}
			s_proxy.P_Rpy_CS_Change_Channel(remote, RmiContext.ReliableSend, Header(rpy.iChannelNo), rpy);
			return true;
		}

		/// <summary>
		/// Sends an operator notice to every chat player.
		/// </summary>
		public static void Notice(string text)
		{
			HostID[] to;
			lock (s_sessions)
				to = new List<HostID>(s_sessions.Keys).ToArray();
			Ntf_CS_Notice ntf = new Ntf_CS_Notice();
			ntf.byNoticeType = (byte)ENoticeType.eNoticeType_Notice;	// the kind the client shows (NetManager_CS.Recv_Ntf_CS_Notice)
			ntf.byIsClose = 0;
			ntf.strNotice = text ?? string.Empty;
			if (to.Length > 0 && s_proxy != null)
				s_proxy.P_Ntf_CS_Notice(to, RmiContext.ReliableSend, Header(0), ntf);
		}

		/// <summary>
		/// Tells every chat player that a player got something notable (a card or item PID, with its stars or level).
		/// </summary>
		public static void PlayerGet(string nickName, byte noticeType, int pid, byte value)
		{
			HostID[] to;
			lock (s_sessions)
				to = new List<HostID>(s_sessions.Keys).ToArray();
			Ntf_CS_PlayerGet ntf = new Ntf_CS_PlayerGet();
			ntf.byNoticeType = noticeType;
			ntf.byValue = value;
			ntf.iPID = pid;
			ntf.strName = nickName ?? string.Empty;
			if (to.Length > 0 && s_proxy != null)
				s_proxy.P_Ntf_CS_PlayerGet(to, RmiContext.ReliableSend, Header(0), ntf);
		}
	}
}
