// Stand-in for the Facebook SDK for Unity (Facebook.Unity) and its example MenuBase: nobody is logged in, so every request answers plainly with an error or as cancelled; each call is logged (ServiceLog).
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}

	public interface IAppLinkResult : IResult
	{
		string Url { get; }
	}

	public interface IAccessTokenRefreshResult : IResult
	{
	}

	internal class Result : IAppLinkResult, IAccessTokenRefreshResult
	{
		public string Error { get; set; }
		public string RawResult { get; set; }
		public bool Cancelled { get; set; }
		public string Url { get; set; }
	}

	public static class Constants
	{
		public static bool IsMobile
		{
			// This is fixed at true in the stub; in the Facebook SDK it is true only when running
			// on Android or iOS.
			get { return true; }
		}
	}

	public static class FB
	{
		public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
		{
			ServiceLog.Call("Facebook", "GetAppLink");
			// The callback runs at once, before GetAppLink returns, with a cancelled empty link;
			// the SDK answers later, through its native callback.
			AnswerNoLink(callback);
		}

		static void AnswerNoLink(FacebookDelegate<IAppLinkResult> callback)
		{
			Result result = new Result();
			result.Cancelled = true;
			result.Url = string.Empty;
			result.RawResult = "{\"cancelled\":true}";
			if (callback != null)
			{
				callback(result);
			}
		}

		public static class Mobile
		{
			public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback)
			{
				ServiceLog.Call("Facebook", "RefreshCurrentAccessToken");
				Result result = new Result();
				result.Error = "Not logged in";
				result.RawResult = "{\"error\":\"Not logged in\"}";
				if (callback != null)
				{
					callback(result);
				}
			}

			public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback)
			{
				ServiceLog.Call("Facebook", "FetchDeferredAppLinkData");
				AnswerNoLink(callback);
			}
		}
	}
}

namespace Facebook.Unity.Example
{
	// A menu of buttons drawn by GetGui; Press(label) clicks one as a player would.
	public abstract class MenuBase : MonoBehaviour
	{
		string pressed;

		public string Status { get; protected set; }
		public string LastResponse { get; protected set; }

		protected abstract void GetGui();

		protected void OnGUI()
		{
			GetGui();
		}

		public void Press(string label)
		{
			pressed = label;
			try
			{
				GetGui();
			}
			finally
			{
				pressed = null;
			}
		}

		protected bool Button(string label)
		{
			return pressed != null && pressed == label;
		}

		protected void HandleResult(IResult result)
		{
			if (result == null)
			{
				LastResponse = "Null Response";
				Status = "Error";
			}
			else if (!string.IsNullOrEmpty(result.Error))
			{
				LastResponse = result.RawResult;
				Status = "Error - " + result.Error;
			}
			else if (result.Cancelled)
			{
				LastResponse = result.RawResult;
				Status = "Cancelled";
			}
			else
			{
				LastResponse = result.RawResult;
				Status = "Success";
			}
		}
	}
}
