// Stand-in for the network library (ProudNet, Nettention.Proud): a small TCP server for the server stand-ins.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	/// <summary>
	/// Accepts NetClients, gives each a HostID (1001, 1002, ...), and queues joins, leaves and
	/// received messages until FrameMove runs them on the caller's thread: messages go to the
	/// attached stubs, attached proxies send to the clients named in their remotes.
	/// </summary>
	public class NetServer
	{
		public delegate void ClientDelegate(HostID clientHostID);

		public ClientDelegate ClientJoinHandler;
		public ClientDelegate ClientLeaveHandler;
		public NetClient.NoRmiProcessedDelegate NoRmiProcessedHandler;
		public NetClient.ErrorInfoDelegate WarningHandler;

		private readonly object m_lock = new object();
		private readonly Queue<Action> m_events = new Queue<Action>();
		private readonly List<RmiStub> m_stubs = new List<RmiStub>();
		private readonly Dictionary<HostID, Link> m_clients = new Dictionary<HostID, Link>();
		private TcpListener m_listener;
		private int m_lastHostID = 1000;

		/// <summary>
		/// Listens on 127.0.0.1 at the port (0 picks a free one) and returns the port.
		/// </summary>
		public int Start(int port)
		{
			m_listener = new TcpListener(IPAddress.Loopback, port);
			m_listener.Start();
			TcpListener listener = m_listener;
			Thread thread = new Thread(() => Accept(listener));
			thread.IsBackground = true;
			thread.Start();
			return ((IPEndPoint)m_listener.LocalEndpoint).Port;
		}

		public void Stop()
		{
			if (m_listener != null)
				m_listener.Stop();
			m_listener = null;
			lock (m_lock)
			{
				foreach (Link link in m_clients.Values)
					link.Close();
				m_clients.Clear();
			}
		}

		private void Accept(TcpListener listener)
		{
			while (true)
			{
				TcpClient tcp;
				try
				{
					tcp = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				Thread thread = new Thread(() => Serve(new Link(tcp)));
				thread.IsBackground = true;
				thread.Start();
			}
		}

		private void Serve(Link link)
		{
			byte kind;
			byte[] data;
			if (!link.Receive(out kind, out data) || kind != Link.KindJoin)
			{
				link.Close();
				return;
			}
			HostID id;
			lock (m_lock)
			{
				id = (HostID)(++m_lastHostID);
				m_clients[id] = link;
			}
			link.Send(Link.KindJoinReply, BitConverter.GetBytes((int)id));
			Post(() => { if (ClientJoinHandler != null) ClientJoinHandler(id); });
			while (link.Receive(out kind, out data))
			{
				if (kind == Link.KindRmi && data.Length > 0)
				{
					byte[] rmi = data;
					Post(() => Received(id, rmi));
				}
			}
			link.Close();
			lock (m_lock)
				m_clients.Remove(id);
			Post(() => { if (ClientLeaveHandler != null) ClientLeaveHandler(id); });
		}

		private void Post(Action action)
		{
			lock (m_lock)
				m_events.Enqueue(action);
		}

		private void Received(HostID id, byte[] data)
		{
			RmiID rmiID;
			if (!Link.Dispatch(m_stubs, id, data, out rmiID) && NoRmiProcessedHandler != null)
				NoRmiProcessedHandler(rmiID);
		}

		public void FrameMove()
		{
			while (true)
			{
				Action action;
				lock (m_lock)
				{
					if (m_events.Count == 0)
						return;
					action = m_events.Dequeue();
				}
				action();
			}
		}

		public void AttachProxy(RmiProxy proxy)
		{
			proxy.send = Send;
		}

		public void AttachStub(RmiStub stub)
		{
			m_stubs.Add(stub);
			stub.core.warn = (string text) =>
			{
				if (WarningHandler != null)
					WarningHandler(new ErrorInfo(ErrorType.ErrorType_Unexpected, text));
				else
					Console.Error.WriteLine(text);
			};
		}

		private bool Send(HostID[] remotes, RmiContext rmiContext, Message msg)
		{
			bool sent = remotes.Length > 0;
			foreach (HostID remote in remotes)
			{
				Link link;
				lock (m_lock)
					m_clients.TryGetValue(remote, out link);
				sent = link != null && link.SendRmi(rmiContext, msg) && sent;
			}
			return sent;
		}

		/// <summary>
		/// Closes one client's connection; its leave event follows through FrameMove.
		/// </summary>
		public void CloseConnection(HostID clientHostID)
		{
			Link link;
			lock (m_lock)
				m_clients.TryGetValue(clientHostID, out link);
			if (link != null)
				link.Close();
		}
	}
}
