// Stand-in for the Unity engine (UnityEngine): Java objects on Android. No Java is here: the current activity answers the
// app's permission calls from the device's state; every other call does nothing and returns a default.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// The permissions the app asks the device for: storage (the downloaded data) and the phone's state (its ID).
		static readonly string[] AppPermissions = { "android.permission.WRITE_EXTERNAL_STORAGE", "android.permission.READ_PHONE_STATE" };

		// How many of them the device has granted: all, unless the host starts a device that has granted none yet (a new
		// install: the host's --permissions none).
		public static int grantedPermissions = AppPermissions.Length;

		// The object the activity tells once the permissions are granted (PermissionListInit's argument).
		static string s_PermissionListener;

		readonly string m_Name;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_Name = className;
		}

		bool isCurrentActivity
		{
			get { return m_Name == "currentActivity"; }
		}

		// The current activity's permission calls: PermissionListInit names the object to tell, RequestPermissions asks
		// the device for what is not granted (the player allows the system's prompts) and sends that object
		// PermissionGrantedComplete.
		public void Call(string methodName, params object[] args)
		{
			if (isCurrentActivity && methodName == "PermissionListInit")
			{
				s_PermissionListener = (string)args[0];
			}
			else if (isCurrentActivity && methodName == "RequestPermissions")
			{
				grantedPermissions = AppPermissions.Length;
				Debug.Log("[Android] RequestPermissions: the player allows " + string.Join(", ", AppPermissions));
				GameObject listener = GameObject.Find(s_PermissionListener);
				if (listener == null)
				{
					Debug.LogError("SendMessage: object " + s_PermissionListener + " not found!");
					return;
				}
				listener.SendMessage("PermissionGrantedComplete");
			}
		}

		// PermissionMaxCount: the app's permissions; CheckPermissionCount: those the device has granted.
		public T Call<T>(string methodName, params object[] args)
		{
			if (isCurrentActivity && methodName == "PermissionMaxCount")
			{
				return (T)(object)AppPermissions.Length;
			}
			if (isCurrentActivity && methodName == "CheckPermissionCount")
			{
				return (T)(object)grantedPermissions;
			}
			return default(T);
		}

		// A Java object asked of a static field (the current activity) is one of that name.
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(fieldName);
			return default(T);
		}

		public void Dispose()
		{
		}

		internal static void Reset()
		{
			grantedPermissions = AppPermissions.Length;
			s_PermissionListener = null;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(className)
		{
		}
	}
}
