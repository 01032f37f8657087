// Stand-in for the in-house sign-in service (ML.Auth): every provider signs in with a member id kept on this machine and a fresh token.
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
			if (callback != null)
			{
				callback(this, true);
			}
		}

		public virtual void UnAuthenticate(callAuthResult callback)
		{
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

		// Signing in here is signing in to Play Games too.
		public override void Authenticate(callAuthResult callback)
		{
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
