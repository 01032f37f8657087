// Stands in for the game's account server: version check, login and account change, on port 21452.
using System;
using System.Collections.Generic;
using BrivaFen;
using Nettention.Proud;

namespace Servers
{
	public static class AccountServer
	{
		public const int Port = 21452;

		// Result codes the client maps (NetManager_AS).
		private const byte RET_OK = 1;
		private const byte RET_FAIL = 0;
		private const byte RET_NO_MEMBER_ID = 5;
		private const byte RET_ACCOUNT_IN_USE = 12;

		private static readonly object s_lock = new object();
		// member type and member ID -> user ID
		private static readonly Dictionary<string, string> s_users = new Dictionary<string, string>();
		private static AccountS2C.Proxy s_proxy;

		public static NetServer Start()
		{
			NetServer server = new NetServer();
			AccountC2S.Stub stub = new AccountC2S.Stub();
			s_proxy = new AccountS2C.Proxy();
			stub.P_Req_AS_Version_Check = OnVersionCheck;
			stub.P_Req_AS_Login = OnLogin;
			stub.P_Req_AS_Change_Account = OnChangeAccount;
			stub.P_Req_AS_GMT_Change_Service_State = OnChangeServiceState;
			server.AttachStub(stub);
			server.AttachProxy(s_proxy);
			server.Start(Port);
			return server;
		}

		/// <summary>
		/// The user ID an account (member type and ID) logs in as; made on first login.
		/// </summary>
		public static string UserID(byte memberType, string memberID)
		{
			lock (s_lock)
			{
				string key = memberType + ":" + memberID;
				string userID;
				if (!s_users.TryGetValue(key, out userID))
				{
					userID = memberID;
					s_users[key] = userID;
				}
				return userID;
			}
		}

		private static _CommonASHeader Header(_CommonASHeader request)
		{
			_CommonASHeader hd = new _CommonASHeader();
			hd.iLoginVersion = request.iLoginVersion;
			hd.byPhone = request.byPhone;
			return hd;
		}

		private static bool OnVersionCheck(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Version_Check req)
		{
			Rpy_AS_Version_Check rpy = new Rpy_AS_Version_Check();
			rpy.byRet = RET_OK;
			rpy.byPlatform = req.byPlatform;
			rpy.strVer = req.strVer ?? string.Empty;
			rpy.ulIPAddress = Launcher.HostAddress;
			rpy.strIPAdress = Launcher.Host;
			rpy.wTcpPort = (short)Port;
			rpy.strCdnPath = Cdn.Url;
			rpy.iRemain_ServerCheckEndTime = 0;
			s_proxy.P_Rpy_AS_Version_Check(remote, RmiContext.ReliableSend, Header(Hd), rpy);
			return true;
		}

		private static bool OnLogin(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Login req)
		{
			Rpy_AS_Login rpy = new Rpy_AS_Login();
			rpy.byMemberType = req.byMemberType;
			rpy.strAuthString = string.Empty;
			if (string.IsNullOrEmpty(req.strMemberID))
			{
				rpy.byRet = RET_NO_MEMBER_ID;
				rpy.strUserID = string.Empty;
			}
			else
			{
				rpy.byRet = RET_OK;
				rpy.strUserID = UserID(req.byMemberType, req.strMemberID);
				rpy.strAuthString = System.Guid.NewGuid().ToString("N");
			}
			s_proxy.P_Rpy_AS_Login(remote, RmiContext.ReliableSend, Header(Hd), rpy);
			return true;
		}

		/// <summary>
		/// Links the new sign-in to the current account's user; a sign-in that already has a user
		/// of its own is refused with the conflict code (12) the client asks about.
		/// </summary>
		private static bool OnChangeAccount(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Change_Account req)
		{
			Rpy_AS_Change_Account rpy = new Rpy_AS_Change_Account();
			rpy.byMemberType = req.byMemberType_New;
			rpy.strMemberID = req.strMemberID_New ?? string.Empty;
			rpy.strUserID = string.Empty;
			if (string.IsNullOrEmpty(req.strMemberID_Cur) || string.IsNullOrEmpty(req.strMemberID_New))
			{
				rpy.byRet = RET_NO_MEMBER_ID;
			}
			else
			{
				lock (s_lock)
				{
					string current = UserID(req.byMemberType_Cur, req.strMemberID_Cur);
					string key = req.byMemberType_New + ":" + req.strMemberID_New;
					string other;
					if (s_users.TryGetValue(key, out other) && other != current)
					{
						rpy.byRet = RET_ACCOUNT_IN_USE;
					}
					else
					{
						s_users[key] = current;
						rpy.byRet = RET_OK;
						rpy.strUserID = current;
					}
				}
			}
			s_proxy.P_Rpy_AS_Change_Account(remote, RmiContext.ReliableSend, Header(Hd), rpy);
			return true;
		}

		private static bool OnChangeServiceState(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_GMT_Change_Service_State req)
		{
			Rpy_AS_GMT_Change_Service_State rpy = new Rpy_AS_GMT_Change_Service_State();
			rpy.byRet = RET_FAIL;
			s_proxy.P_Rpy_AS_GMT_Change_Service_State(remote, RmiContext.ReliableSend, Header(Hd), rpy);
			return true;
		}
	}
}
