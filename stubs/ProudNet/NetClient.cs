// Stand-in for the network library (ProudNet, Nettention.Proud): the client over TCP and its event and state types.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	public enum ErrorType
	{
		ErrorType_Ok = 0,
		Ok = 0,
		ErrorType_TCPConnectFailure = 1,
		ErrorType_DisconnectFromRemote = 2,
		ErrorType_DisconnectFromLocal = 3,
		ErrorType_Unexpected = 4,
	}

	public class ErrorInfo
	{
		public ErrorType errorType = ErrorType.ErrorType_Ok;
		public string comment = string.Empty;

		public ErrorInfo()
		{
		}

		public ErrorInfo(ErrorType type, string text)
		{
			errorType = type;
			comment = text;
		}

		public override string ToString()
		{
			return errorType + (comment.Length > 0 ? ": " + comment : string.Empty);
		}
	}

	public enum ConnectionState
	{
		Disconnected,
		Connecting,
		Connected,
		Disconnecting,
	}

	public class ServerConnectionState
	{
	}

	public class NetPeerInfo
	{
		public long m_udpSendDataTotalBytes;
		public int sendQueuedAmountInBytes;
	}

	public class NetConnectionParam
	{
		public Guid protocolVersion = new Guid();
		public string serverIP = string.Empty;
		public ushort serverPort;
		/// <summary>
		/// This stub keeps enableAutoConnectionRecovery but never reads it, so a dropped connection
		/// is never recovered here; in ProudNet the flag makes the client try to restore a lost
		/// server connection by itself.
		/// </summary>
		public bool enableAutoConnectionRecovery;
	}

	public class RemoteOnlineEventArgs
	{
		public HostID remoteHostID;
	}

	public class RemoteOfflineEventArgs
	{
		public HostID remoteHostID;
		public ErrorInfo errorInfo;
	}

	/// <summary>
	/// One TCP connection. Each frame is a 4-byte little-endian length, then that many bytes:
	/// a kind byte and its data. Nothing is encrypted.
	/// </summary>
	internal class Link
	{
		public const byte KindJoin = 1;        // client to server: 16-byte protocol version
		public const byte KindJoinReply = 2;   // server to client: 4-byte HostID of the client
		public const byte KindRmi = 3;         // either way: 1 byte encrypt mode, then the message bytes

		private readonly TcpClient m_tcp;
		private readonly NetworkStream m_stream;
		private readonly object m_sendLock = new object();

		public Link(TcpClient tcp)
		{
			tcp.NoDelay = true;
			m_tcp = tcp;
			m_stream = tcp.GetStream();
		}

		public bool Send(byte kind, byte[] data)
		{
			byte[] frame = new byte[5 + data.Length];
			BitConverter.GetBytes(1 + data.Length).CopyTo(frame, 0);
			frame[4] = kind;
			data.CopyTo(frame, 5);
			try
			{
				lock (m_sendLock)
					m_stream.Write(frame, 0, frame.Length);
				return true;
			}
			catch (Exception)
			{
				Close();
				return false;
			}
		}

		public bool SendRmi(RmiContext rmiContext, Message msg)
		{
			byte[] body = msg.ToArray();
			byte[] data = new byte[1 + body.Length];
			data[0] = (byte)rmiContext.encryptMode;
			body.CopyTo(data, 1);
			return Send(KindRmi, data);
		}

		/// <summary>
		/// Blocks until a whole frame has arrived; false once the connection is closed.
		/// </summary>
		public bool Receive(out byte kind, out byte[] data)
		{
			kind = 0;
			data = null;
			byte[] head = new byte[4];
			if (!Fill(head))
				return false;
			int length = BitConverter.ToInt32(head, 0);
			if (length < 1)
				return false;
			byte[] frame = new byte[length];
			if (!Fill(frame))
				return false;
			kind = frame[0];
			data = new byte[length - 1];
			Array.Copy(frame, 1, data, 0, data.Length);
			return true;
		}

		private bool Fill(byte[] buffer)
		{
			try
			{
				m_stream.ReadExactly(buffer, 0, buffer.Length);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Close()
		{
			try
			{
				m_tcp.Close();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Hands a received RMI frame to the first stub that takes it; false when none does.
		/// </summary>
		public static bool Dispatch(List<RmiStub> stubs, HostID remote, byte[] data, out RmiID rmiID)
		{
			Message msg = new Message(new ReadOnlySpan<byte>(data, 1, data.Length - 1).ToArray(), data.Length - 1);
			ReceivedMessage pa = new ReceivedMessage();
			pa.RemoteHostID = remote;
			pa.ReadOnlyMessage = msg;
			pa.EncryptMode = (EncryptMode)data[0];
			foreach (RmiStub stub in stubs.ToArray())
			{
				msg.ReadOffset = 0;
				if (stub.ProcessReceivedMessage(pa, null))
				{
					rmiID = RmiID.RmiID_None;
					return true;
				}
			}
			msg.ReadOffset = 0;
			msg.Read(out rmiID);
			return false;
		}
	}

	/// <summary>
	/// Client of one server. Connect starts connecting on a background thread; every event and
	/// every received message waits in a queue until FrameMove runs it on the caller's thread.
	/// The host comes from the environment variable GAME_SERVER_HOST (default 127.0.0.1), in place
	/// of the address in NetConnectionParam; the port is kept.
	/// </summary>
	public class NetClient
	{
		public delegate void JoinServerCompleteDelegate(ErrorInfo info, ByteArray replyFromServer);
		public delegate void LeaveServerDelegate(ErrorInfo errorInfo);
		public delegate void P2PMemberJoinDelegate(HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField);
		public delegate void P2PMemberLeaveDelegate(HostID memberHostID, HostID groupHostID, int memberCount);
		public delegate void ErrorInfoDelegate(ErrorInfo errorInfo);
		public delegate void ExceptionDelegate(HostID remoteID, Exception e);
		public delegate void NoRmiProcessedDelegate(RmiID rmiID);
		public delegate void ChangeServerUdpStateDelegate(ErrorType reason);
		public delegate void ReceiveUserMessageDelegate(HostID sender, RmiContext rmiContext, ByteArray payload);
		public delegate void ServerOnlineDelegate(RemoteOnlineEventArgs args);
		public delegate void ServerOfflineDelegate(RemoteOfflineEventArgs args);

		public JoinServerCompleteDelegate JoinServerCompleteHandler;
		public LeaveServerDelegate LeaveServerHandler;
		/// <summary>
		/// This stub never calls P2PMemberJoinHandler or P2PMemberLeaveHandler, because it forms no
		/// peer-to-peer groups; ProudNet raises them as members join or leave a group the client is
		/// in.
		/// </summary>
		public P2PMemberJoinDelegate P2PMemberJoinHandler;
		public P2PMemberLeaveDelegate P2PMemberLeaveHandler;
		public ErrorInfoDelegate ErrorHandler;
		public ErrorInfoDelegate WarningHandler;
		public ErrorInfoDelegate InformationHandler;
		public ExceptionDelegate ExceptionHandler;
		public NoRmiProcessedDelegate NoRmiProcessedHandler;
		public ChangeServerUdpStateDelegate ChangeServerUdpStateHandler;
		public ReceiveUserMessageDelegate ReceivedUserMessageHandler;
		public ServerOnlineDelegate ServerOnlineHandler;
		public ServerOfflineDelegate ServerOfflineHandler;

		private readonly object m_lock = new object();
		private readonly Queue<KeyValuePair<int, Action>> m_events = new Queue<KeyValuePair<int, Action>>();
		private readonly List<RmiStub> m_stubs = new List<RmiStub>();
		private int m_session;
		private ConnectionState m_state = ConnectionState.Disconnected;
		private Link m_link;
		private HostID m_localHostID = HostID.HostID_None;

		public HostID LocalHostID
		{
			get { return m_localHostID; }
		}

		internal static string ServerHost()
		{
			string host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST");
			return string.IsNullOrEmpty(host) ? "127.0.0.1" : host;
		}

		/// <summary>
		/// True when an attempt has started; its result comes later through JoinServerCompleteHandler.
		/// </summary>
		public bool Connect(NetConnectionParam param)
		{
			int session;
			lock (m_lock)
			{
				if (m_state != ConnectionState.Disconnected)
					return false;
				m_state = ConnectionState.Connecting;
				session = ++m_session;
			}
			string host = ServerHost();
			int port = param.serverPort;
			byte[] version = param.protocolVersion.value.ToByteArray();
			Thread thread = new Thread(() => Run(session, host, port, version));
			thread.IsBackground = true;
			thread.Start();
			return true;
		}

		private void Run(int session, string host, int port, byte[] version)
		{
			Link link;
			try
			{
				TcpClient tcp = new TcpClient();
				tcp.Connect(host, port);
				link = new Link(tcp);
			}
			catch (Exception e)
			{
				Post(session, () => Closed(new ErrorInfo(ErrorType.ErrorType_TCPConnectFailure, host + ":" + port + " " + e.Message)));
				return;
			}
			bool current;
			lock (m_lock)
			{
				current = session == m_session;
				if (current)
					m_link = link;
			}
			if (!current)
			{
				link.Close();
				return;
			}
			link.Send(Link.KindJoin, version);
			byte kind;
			byte[] data;
			while (link.Receive(out kind, out data))
			{
				if (kind == Link.KindJoinReply && data.Length == 4)
				{
					HostID id = (HostID)BitConverter.ToInt32(data, 0);
					Post(session, () => Joined(id));
				}
				else if (kind == Link.KindRmi && data.Length > 0)
				{
					byte[] rmi = data;
					Post(session, () => Received(rmi));
				}
			}
			link.Close();
			Post(session, () => Closed(new ErrorInfo(ErrorType.ErrorType_DisconnectFromRemote, "the server closed the connection")));
		}

		private void Post(int session, Action action)
		{
			lock (m_lock)
				m_events.Enqueue(new KeyValuePair<int, Action>(session, action));
		}

		private void Joined(HostID id)
		{
			m_localHostID = id;
			lock (m_lock)
				m_state = ConnectionState.Connected;
			// The reply passed here is always an empty ByteArray in this stub, whereas in ProudNet
			// it carries whatever data the server attached when it accepted the connection.
			if (JoinServerCompleteHandler != null)
				JoinServerCompleteHandler(new ErrorInfo(), new ByteArray());
		}

		private void Closed(ErrorInfo info)
		{
			bool wasConnected = m_state == ConnectionState.Connected;
			lock (m_lock)
			{
				m_state = ConnectionState.Disconnected;
				m_link = null;
				m_session++;
			}
			m_localHostID = HostID.HostID_None;
			if (wasConnected)
			{
				if (LeaveServerHandler != null)
					LeaveServerHandler(info);
			}
			else if (JoinServerCompleteHandler != null)
				JoinServerCompleteHandler(info, new ByteArray());
		}

		private void Received(byte[] data)
		{
			RmiID rmiID;
			try
			{
				if (!Link.Dispatch(m_stubs, HostID.HostID_Server, data, out rmiID) && NoRmiProcessedHandler != null)
					NoRmiProcessedHandler(rmiID);
			}
			catch (Exception e)
			{
				if (ExceptionHandler == null)
					throw;
				ExceptionHandler(HostID.HostID_Server, e);
			}
		}

		/// <summary>
		/// Closes the connection. When it had joined, LeaveServerHandler is called before this returns.
		/// Events still queued for the old connection are dropped.
		/// </summary>
		public void Disconnect()
		{
			bool wasConnected;
			Link link;
			lock (m_lock)
			{
				wasConnected = m_state == ConnectionState.Connected;
				link = m_link;
				m_link = null;
				m_state = ConnectionState.Disconnected;
				m_session++;
				m_events.Clear();
			}
			m_localHostID = HostID.HostID_None;
			if (link != null)
				link.Close();
			if (wasConnected && LeaveServerHandler != null)
				LeaveServerHandler(new ErrorInfo(ErrorType.ErrorType_DisconnectFromLocal, "Disconnect was called"));
		}

		/// <summary>
		/// Runs the queued events and hands the received messages to the attached stubs, on this thread.
		/// </summary>
		public void FrameMove()
		{
			while (true)
			{
				Action action;
				lock (m_lock)
				{
					if (m_events.Count == 0)
						return;
					KeyValuePair<int, Action> item = m_events.Dequeue();
					if (item.Key != m_session)
						continue;
					action = item.Value;
				}
				action();
			}
		}

		public void AttachProxy(RmiProxy proxy)
		{
			proxy.send = (HostID[] remotes, RmiContext rmiContext, Message msg) => Send(rmiContext, msg);
		}

		public void AttachStub(RmiStub stub)
		{
			m_stubs.Add(stub);
			stub.core.warn = Warn;
		}

		private void Warn(string text)
		{
			if (WarningHandler != null)
				WarningHandler(new ErrorInfo(ErrorType.ErrorType_Unexpected, text));
			else
				Console.Error.WriteLine(text);
		}

		private bool Send(RmiContext rmiContext, Message msg)
		{
			Link link;
			lock (m_lock)
			{
				if (m_state != ConnectionState.Connected)
					return false;
				link = m_link;
			}
			return link != null && link.SendRmi(rmiContext, msg);
		}

		public bool HasServerConnection()
		{
			return m_state == ConnectionState.Connected;
		}

		public ConnectionState GetServerConnectionState(ServerConnectionState output)
		{
			return m_state;
		}

		/// <summary>
		/// Never null; nothing goes over UDP, so the counters stay 0.
		/// </summary>
		public NetPeerInfo GetPeerInfo(HostID peerHostID)
		{
			return new NetPeerInfo();
		}
	}
}
