// Stands in for the game's servers: starts and stops every stand-in server on loopback, and pumps their messages on one background thread.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Nettention.Proud;

namespace Servers
{
	public static class Launcher
	{
		private static readonly object s_lock = new object();
		private static readonly List<NetServer> s_servers = new List<NetServer>();
		private static Thread s_pump;
		private static volatile bool s_running;
		private static readonly System.Collections.Concurrent.ConcurrentQueue<Action> s_posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();

		/// <summary>
		/// The host the addresses handed out point at: env GAME_SERVER_HOST, default 127.0.0.1.
		/// </summary>
		public static string Host
		{
			get
			{
				string host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST");
				return string.IsNullOrEmpty(host) ? "127.0.0.1" : host;
			}
		}

		/// <summary>
		/// The host as IPv4 bytes in network order read as a little-endian uint, the layout
		/// IPAddress(long) takes back on the client.
		/// </summary>
		public static uint HostAddress
		{
			get
			{
				IPAddress address;
				if (!IPAddress.TryParse(Host, out address) || address.AddressFamily != AddressFamily.InterNetwork)
				{
					address = IPAddress.Loopback;
					try
					{
						foreach (IPAddress a in Dns.GetHostAddresses(Host))
						{
							if (a.AddressFamily == AddressFamily.InterNetwork)
							{
								address = a;
								break;
							}
						}
					}
					catch (SocketException)
					{
					}
				}
				return BitConverter.ToUInt32(address.GetAddressBytes(), 0);
			}
		}

		/// <summary>
		/// Logs each game request and its result code (env GAME_SERVERS_LOG=1, or set by a test).
		/// </summary>
		public static bool Verbose = Environment.GetEnvironmentVariable("GAME_SERVERS_LOG") == "1";

		public static bool IsRunning
		{
			get { return s_running; }
		}

		public static void StartAll()
		{
			lock (s_lock)
			{
				if (s_running)
					return;
				s_servers.Clear();
				s_servers.Add(AccountServer.Start());
				s_servers.Add(ChannelServer.Start());
				s_servers.Add(LoadBalancer.Start());
				s_servers.Add(GameServer.Start());
				s_servers.Add(ChatServer.Start());
				Cdn.Start();
				s_running = true;
				s_pump = new Thread(Pump);
				s_pump.IsBackground = true;
				s_pump.Name = "Servers";
				s_pump.Start();
			}
		}

		/// <summary>
		/// Runs an action on the servers' thread, between two pumps.
		/// </summary>
		public static void Post(Action action)
		{
			s_posted.Enqueue(action);
		}

		public static void StopAll()
		{
			lock (s_lock)
			{
				if (!s_running)
					return;
				s_running = false;
			}
			if (s_pump != null && s_pump != Thread.CurrentThread)
				s_pump.Join();
			s_pump = null;
			foreach (NetServer server in s_servers)
				server.Stop();
			s_servers.Clear();
			Cdn.Stop();
			GameServer.Stopped();
			ChatServer.Stopped();
		}

		private static void Pump()
		{
			while (s_running)
			{
				foreach (NetServer server in s_servers)
				{
					try
					{
						server.FrameMove();
					}
					catch (Exception e)
					{
						Log("pump: " + e);
					}
				}
				GameServer.Tick();
				Action action;
				while (s_posted.TryDequeue(out action))
				{
					try
					{
						action();
					}
					catch (Exception e)
					{
						Log("posted: " + e);
					}
				}
				Thread.Sleep(2);
			}
		}

		/// <summary>
		/// A file of Resources/ beside the program, else of the repo's Resources/ (found from the
		/// program's folder upwards by Game.sln); null when neither has it.
		/// </summary>
		public static string ResourcePath(string relative)
		{
			string path = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", relative);
			if (System.IO.File.Exists(path))
				return path;
			for (System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
			{
				if (System.IO.File.Exists(System.IO.Path.Combine(dir.FullName, "Game.sln")))
				{
					path = System.IO.Path.Combine(dir.FullName, "Resources", relative);
					return System.IO.File.Exists(path) ? path : null;
				}
			}
			return null;
		}

		public static void Log(string text)
		{
			Console.WriteLine("[Servers] " + text);
		}
	}
}
