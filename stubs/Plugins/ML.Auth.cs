// Stand-in for the in-house sign-in service (ML.Auth): every provider signs in with a member id kept on this machine and a fresh token;
// with GAME_SIGNIN_CANCEL=n the player cancels the first n Google sign-ins on the device. Each call is logged (ServiceLog).
using System;
using UnityEngine;

namespace ML.Auth
{
	public abstract class AuthBase
	{
		public delegate void callAuthResult(AuthBase auth, bool result);

		public string MemberID { get; protected set; }
		public string AuthToken { get; protected set; }
		public string RawResult { get; protected set; }

		protected abstract string Provider { get; }

		public virtual void Init()
		{
		}

		// The member id is made once per provider and kept in PlayerPrefs.
		public virtual void Authenticate(callAuthResult callback)
		{
			string key = "ML.Auth." + Provider + ".MemberID";
			string id = PlayerPrefs.GetString(key, string.Empty);
			if (string.IsNullOrEmpty(id))
			{
				id = Provider + "_" + Guid.NewGuid().ToString("N");
				PlayerPrefs.SetString(key, id);
				PlayerPrefs.Save();
			}
			MemberID = id;
			AuthToken = Guid.NewGuid().ToString("N");
			RawResult = "{\"provider\":\"" + Provider + "\",\"memberId\":\"" + MemberID + "\",\"token\":\"" + AuthToken + "\"}";
			ServiceLog.Call("Auth", "Authenticate", Provider, MemberID);
			if (callback != null)
			{
				callback(this, true);
			}
		}

		public virtual void UnAuthenticate(callAuthResult callback)
		{
			ServiceLog.Call("Auth", "UnAuthenticate", Provider, MemberID);
			MemberID = null;
			AuthToken = null;
			RawResult = null;
			if (callback != null)
			{
				callback(this, true);
			}
		}
	}

	public class AuthGuest : AuthBase
	{
		protected override string Provider
		{
			get { return "guest"; }
		}
	}

	public class AuthGooglePlus : AuthBase
	{
		protected override string Provider
		{
			get { return "google"; }
		}

		// Signing in here is signing in to Play Games too. The player cancels the first GAME_SIGNIN_CANCEL sign-ins on the
		// device (counted in PlayerPrefs): the result is false and nothing is signed in.
		public override void Authenticate(callAuthResult callback)
		{
			int cancels;
			int.TryParse(Environment.GetEnvironmentVariable("GAME_SIGNIN_CANCEL"), out cancels);
			int cancelled = PlayerPrefs.GetInt("ML.Auth.google.Cancelled", 0);
			if (cancelled < cancels)
			{
				PlayerPrefs.SetInt("ML.Auth.google.Cancelled", cancelled + 1);
				PlayerPrefs.Save();
				ServiceLog.Call("Auth", "Authenticate", Provider, "cancelled");
				if (callback != null)
				{
					callback(this, false);
				}
				return;
			}
			GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated = true;
			base.Authenticate(callback);
		}

		public override void UnAuthenticate(callAuthResult callback)
		{
			GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated = false;
			base.UnAuthenticate(callback);
		}
	}

	public class AuthFacebook : AuthBase
	{
		protected override string Provider
		{
			get { return "facebook"; }
		}
	}

	public class AuthGameCenter : AuthBase
	{
		protected override string Provider
		{
			get { return "gamecenter"; }
		}
	}

	public static class AuthManager
	{
		public static AuthBase Init(AuthBase auth)
		{
			ServiceLog.Call("Auth", "Init", auth.GetType().Name);
			auth.Init();
			return auth;
		}

		public static void Authenticate(AuthBase auth, AuthBase.callAuthResult callback)
		{
			auth.Authenticate(callback);
		}

		public static void UnAuthenticate(AuthBase auth, AuthBase.callAuthResult callback)
		{
			auth.UnAuthenticate(callback);
		}
	}
}
