// Stands in for the game's game server: one in-memory player per account, a reply to every request, on port 7351.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using BrivaFen;
using Nettention.Proud;

namespace Servers
{
	/// <summary>
	/// Every GameC2S.Stub handler is bound to Dispatch, which runs the request's rule (a method
	/// registered under the request's name) on the sender's player and sends its reply through the
	/// GameS2C.Proxy method of the same name (P_Req_X -> P_Rpy_X), with the request's header echoed
	/// (iRmiNo and iSeqNo; the client pops its pending request by iRmiNo). A request with no rule,
	/// or whose rule throws, gets its reply blank with byRet 0, the failure every client mapper shows.
	/// </summary>
	public static partial class GameServer
	{
		public const int Port = 7351;

		public const byte RET_FAIL = 0;
		public const byte RET_OK = 1;

		public class Session
		{
			public HostID Host;
			public string UserID;
			public Player Player;
			public long LastStamp;
			public string Seed;	// the anti-cheat seed sent (null: none yet)
			public bool SeedDue;
		}

		/// <summary>
		/// A rule returns the reply to send (null: nothing, e.g. when it sent the reply itself).
		/// </summary>
		private delegate object Rule(Session session, _CommonHeader hd, object req);

		private static readonly object s_lock = new object();
		private static readonly Dictionary<HostID, Session> s_sessions = new Dictionary<HostID, Session>();
		private static readonly Dictionary<string, Player> s_players = new Dictionary<string, Player>();
		private static readonly Dictionary<string, Rule> s_rules = new Dictionary<string, Rule>();
		private static readonly Dictionary<string, MethodInfo> s_replies = new Dictionary<string, MethodInfo>();
		private static GameS2C.Proxy s_proxy;

		public static int SessionCount
		{
			get { lock (s_lock) return s_sessions.Count; }
		}

		public static NetServer Start()
		{
			NetServer server = new NetServer();
			GameC2S.Stub stub = new GameC2S.Stub();
			s_proxy = new GameS2C.Proxy();
			if (s_rules.Count == 0)
			{
				RegisterLogin();
				RegisterLobby();
				RegisterBattle();
				RegisterSocial();
				RegisterOther();
				RegisterGrowth();
				RegisterArena();
				RegisterWar();
				RegisterShop();
				RegisterCraft();
			}
			Bind(stub);
			server.ClientLeaveHandler = OnLeave;
			server.AttachStub(stub);
			server.AttachProxy(s_proxy);
			server.Start(Port);
			return server;
		}

		public static void Stopped()
		{
			lock (s_lock)
				s_sessions.Clear();
		}

		/// <summary>
		/// Forgets every player and guild (for a fresh run in the same process).
		/// </summary>
		public static void ResetPlayers()
		{
			lock (s_lock)
				s_players.Clear();
			lock (s_guilds)
				s_guilds.Clear();
		}

		private static void OnLeave(HostID remote)
		{
			lock (s_lock)
				s_sessions.Remove(remote);
		}

		/// <summary>
		/// The player of a user, made with the starting state if there is none yet (used by tests to
		/// have an account that is already past user creation).
		/// </summary>
		public static Player AddPlayer(string userID, string nickName)
		{
			lock (s_lock)
			{
				Player player;
				if (!s_players.TryGetValue(userID, out player))
				{
					player = new Player(userID, nickName, Player.DefaultSummoner);
					s_players[userID] = player;
				}
				return player;
			}
		}

		public static Player FindPlayer(string userID)
		{
			lock (s_lock)
			{
				Player player;
				s_players.TryGetValue(userID ?? string.Empty, out player);
				return player;
			}
		}

		private static Player FindPlayerByNick(string nick)
		{
			lock (s_lock)
			{
				foreach (Player p in s_players.Values)
				{
					if (p.NickName == nick)
						return p;
				}
				return null;
			}
		}

		private static List<Player> AllPlayers()
		{
			lock (s_lock)
				return new List<Player>(s_players.Values);
		}

		#region Binding
		private static void On<TReq>(string name, Func<Session, _CommonHeader, TReq, object> rule)
		{
			s_rules[name] = (Session s, _CommonHeader hd, object req) => rule(s, hd, (TReq)req);
		}

		private static void Bind(GameC2S.Stub stub)
		{
			MethodInfo dispatch = typeof(GameServer).GetMethod("Dispatch", BindingFlags.NonPublic | BindingFlags.Static);
			foreach (FieldInfo field in typeof(GameC2S.Stub).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!typeof(Delegate).IsAssignableFrom(field.FieldType) || field.FieldType.DeclaringType != typeof(GameC2S.Stub))
					continue;
				MethodInfo invoke = field.FieldType.GetMethod("Invoke");
				if (invoke.ReturnType != typeof(bool))
					continue;
				ParameterInfo[] ps = invoke.GetParameters();
				ParameterExpression[] args = new ParameterExpression[ps.Length];
				for (int i = 0; i < ps.Length; i++)
					args[i] = Expression.Parameter(ps[i].ParameterType, ps[i].Name);
				Expression body;
				if (ps.Length >= 4 && ps[2].ParameterType == typeof(_CommonHeader))
				{
					body = Expression.Call(dispatch, Expression.Constant(field.Name), args[0], args[2],
						Expression.Convert(args[3], typeof(object)));
				}
				else if (field.Name == "Ntf_Chat")
				{
					body = Expression.Call(typeof(GameServer).GetMethod("OnNtfChat", BindingFlags.NonPublic | BindingFlags.Static), args[0], args[2]);
				}
				else if (field.Name == "P_Req_Ping")
				{
					body = Expression.Call(typeof(GameServer).GetMethod("OnPing", BindingFlags.NonPublic | BindingFlags.Static), args[0]);
				}
				else
				{
					continue;
				}
				field.SetValue(stub, Expression.Lambda(field.FieldType, body, args).Compile());
			}

			foreach (MethodInfo method in typeof(GameS2C.Proxy).GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				ParameterInfo[] ps = method.GetParameters();
				if (ps.Length == 4 && ps[0].ParameterType == typeof(HostID) && ps[2].ParameterType == typeof(_CommonHeader))
					s_replies[method.Name] = method;
			}
		}

		/// <summary>
		/// The reply RMI of a request: P_Req_X -> P_Rpy_X; notifications have none.
		/// </summary>
		private static MethodInfo ReplyOf(string requestName)
		{
			if (!requestName.StartsWith("P_Req_"))
				return null;
			MethodInfo method;
			s_replies.TryGetValue("P_Rpy_" + requestName.Substring("P_Req_".Length), out method);
			return method;
		}

		private static bool Dispatch(string name, HostID remote, _CommonHeader hd, object req)
		{
			Session session;
			lock (s_lock)
			{
				if (!s_sessions.TryGetValue(remote, out session))
				{
					session = new Session();
					session.Host = remote;
					s_sessions[remote] = session;
				}
			}
			MethodInfo reply = ReplyOf(name);
			string key = name.StartsWith("P_Req_") ? name.Substring("P_Req_".Length) : name;
			object rpy = null;
			Rule rule = null;
			if (s_rules.TryGetValue(key, out rule) && (session.Player != null || key == "Member_Check" || key == "Login" || key == "User_Create"))
			{
				try
				{
					rpy = rule(session, hd, req);
				}
				catch (Exception e)
				{
					Launcher.Log("game: " + key + " failed: " + e);
					rpy = reply != null ? Fail(reply.GetParameters()[3].ParameterType) : null;
				}
			}
			else if (reply != null)
			{
				rpy = Fail(reply.GetParameters()[3].ParameterType);
			}
			if (rpy != null && reply != null)
			{
				try
				{
					Send(session, reply, hd, rpy);
				}
				catch (Exception e)
				{
					Launcher.Log("game: " + key + " reply failed: " + e);
					rpy = Fail(reply.GetParameters()[3].ParameterType);
					Send(session, reply, hd, rpy);
				}
			}
			if (Launcher.Verbose)
			{
				System.Reflection.FieldInfo ret = rpy != null ? rpy.GetType().GetField("byRet") : null;
				Launcher.Log("game: " + key + " #" + (hd != null ? hd.iRmiNo : 0) + " from " + (session.UserID ?? "?") + (rule == null ? " (no rule)" : "")
					+ (ret != null ? " -> byRet " + ret.GetValue(rpy) : ""));
			}
			FlushPushes(session);
			return true;
		}

		private static void Send(Session session, MethodInfo reply, _CommonHeader request, object rpy)
		{
			rpy = Fill(rpy, 0);
			reply.Invoke(s_proxy, new object[] { session.Host, RmiContext.ReliableSend, ReplyHeader(session, request), rpy });
		}

		/// <summary>
		/// Sends an unrequested message (P_Ntf_* or a reply RMI used as a push) to a session.
		/// </summary>
		private static void Push(Session session, string rmiName, object msg)
		{
			MethodInfo method;
			if (session == null || session.Host == HostID.HostID_None || !s_replies.TryGetValue(rmiName, out method))
				return;
			msg = Fill(msg, 0);
			method.Invoke(s_proxy, new object[] { session.Host, RmiContext.ReliableSend, ReplyHeader(session, null), msg });
		}

		private static Session SessionOf(Player player)
		{
			lock (s_lock)
			{
				foreach (Session s in s_sessions.Values)
				{
					if (s.Player == player)
						return s;
				}
			}
			return null;
		}

		private static _CommonHeader ReplyHeader(Session session, _CommonHeader request)
		{
			_CommonHeader hd = new _CommonHeader();
			if (request != null)
			{
				hd.iLoginVersion = request.iLoginVersion;
				hd.byPhone = request.byPhone;
				hd.iChannelNo_CS = request.iChannelNo_CS;
				hd.lPacketSendTime = request.lPacketSendTime;
				hd.iRmiNo = request.iRmiNo;
				hd.iSeqNo = request.iSeqNo;
			}
			else
			{
				hd.iLoginVersion = AppCommon.iLoginVersion;
			}
			hd.lServerTime = Now;
			if (session != null && session.Player != null)
			{
				hd.lLastLoginTime = session.Player.LastLoginTime;
				hd.iAlarm = session.Player.Alarms();
			}
			return hd;
		}

		public static long Now
		{
			get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
		}

		private static bool OnNtfChat(HostID remote, string msg)
		{
			// Free text to the game server is answered by echoing it back to the sender.
			s_proxy.Rpy_Ntf_Chat(remote, RmiContext.ReliableSend, msg ?? string.Empty);
			return true;
		}

		private static bool OnPing(HostID remote)
		{
			s_proxy.P_Rpy_Ping(remote, RmiContext.ReliableSend, new Rpy_Ping());
			return true;
		}
		#endregion

		#region Blank replies
		/// <summary>
		/// A reply of the type with every string empty, every list empty and byRet set to failure.
		/// </summary>
		public static object Fail(Type type)
		{
			object rpy = Fill(Activator.CreateInstance(type), 0);
			FieldInfo ret = type.GetField("byRet");
			if (ret != null && ret.FieldType == typeof(byte))
				ret.SetValue(rpy, RET_FAIL);
			return rpy;
		}

		public static T Blank<T>()
		{
			return (T)Fill(Activator.CreateInstance(typeof(T)), 0);
		}

		/// <summary>
		/// Replaces the null strings, lists and objects of a message (and of its list elements) with
		/// empty ones, so that the marshalers can write it. Returns the (boxed) value.
		/// </summary>
		private static object Fill(object value, int depth)
		{
			if (value == null || depth > 8)
				return value;
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || type == typeof(string))
				return value;
			if (value is IList list)
			{
				Type element = type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
				if (element.IsPrimitive || element.IsEnum)
					return value;
				for (int i = 0; i < list.Count; i++)
				{
					object item = list[i] ?? New(element);
					list[i] = Fill(item, depth + 1);
				}
				return value;
			}
			if (value is IDictionary)
				return value;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type ft = field.FieldType;
				if (ft.IsPrimitive || ft.IsEnum || field.IsInitOnly)
					continue;
				object current = field.GetValue(value);
				if (current == null)
					current = New(ft);
				if (current == null)
					continue;
				field.SetValue(value, Fill(current, depth + 1));
			}
			return value;
		}

		private static object New(Type type)
		{
			if (type == typeof(string))
				return string.Empty;
			if (type.IsArray || type.IsAbstract || type.IsInterface)
				return null;
			if (type.IsValueType)
				return Activator.CreateInstance(type);
			if (type.GetConstructor(Type.EmptyTypes) == null)
				return null;
			return Activator.CreateInstance(type);
		}
		#endregion
	}
}
