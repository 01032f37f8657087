// Stand-in for the Unity engine (UnityEngine): Application, Debug (to the console), Input (fed by tests), Screen,
// SystemInfo, Handheld, Profiler, JsonUtility and ScriptableObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		static LogCallback s_Registered;

		public static event LogCallback logMessageReceived;

		// Set by Quit(); the host reads it and stops stepping frames.
		public static bool isQuitting { get; private set; }

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

		// The device's language (the host's --language); English, the language the game falls back to, unless set.
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static bool isPlaying
		{
			get { return true; }
		}

		public static int targetFrameRate { get; set; } = -1;

		public static string unityVersion
		{
			// Always the same fixed string here, whereas Unity reports the version of the engine
			// that is actually running.
			get { return "5.6.0f3"; }
		}

		public static string version { get; set; } = "1.0";

		// The last URL passed to OpenURL (nothing is opened; the log names it).
		public static string lastOpenedURL { get; private set; }

		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
		}

		public static string streamingAssetsPath
		{
			get { return Path.Combine(dataPath, "StreamingAssets"); }
		}

		// GAME_DATA_DIR, or a folder under the temp dir.
		public static string persistentDataPath
		{
			get
			{
				// Unity picks a platform-specific folder itself and reads no environment variable
				// for it.
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
				{
					dir = Path.Combine(Path.GetTempPath(), "GameData");
				}
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void Quit()
		{
			// Unlike Unity, which shuts the player down, this only sets the flag, and the calling
			// code keeps running after it returns.
			isQuitting = true;
		}

		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
			Debug.Log("[Application] OpenURL " + url);
		}

		public static void RegisterLogCallback(LogCallback handler)
		{
			s_Registered = handler;
		}

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback registered = s_Registered;
			if (registered != null)
			{
				registered(condition, stackTrace, type);
			}
			LogCallback handler = logMessageReceived;
			if (handler != null)
			{
				handler(condition, stackTrace, type);
			}
		}

		internal static void Reset()
		{
			isQuitting = false;
			systemLanguage = SystemLanguage.English;
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild { get; set; } = true;

		[ThreadStatic]
		static bool s_InLog;

		static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			lock (typeof(Debug))
			{
				switch (type)
				{
					case LogType.Log:
						Console.WriteLine(text);
						break;
					case LogType.Warning:
						Console.WriteLine("[Warning] " + text);
						break;
					default:
						Console.WriteLine("[" + type + "] " + text);
						break;
				}
			}
			if (s_InLog)
			{
				return;
			}
			s_InLog = true;
			try
			{
				string stack = type == LogType.Log || type == LogType.Warning ? "" : Environment.StackTrace;
				Application.RaiseLog(text, stack, type);
			}
			catch (Exception e)
			{
				Console.WriteLine("[Exception] in log callback: " + e);
			}
			finally
			{
				s_InLog = false;
			}
		}

		public static void Log(object message)
		{
			Write(LogType.Log, message);
		}

		public static void LogFormat(string format, params object[] args)
		{
			Write(LogType.Log, string.Format(format, args));
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, message);
		}

		public static void LogWarningFormat(string format, params object[] args)
		{
			Write(LogType.Warning, string.Format(format, args));
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message);
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			Write(LogType.Error, string.Format(format, args));
		}

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception);
		}
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public int fingerId { get; set; }

		public Vector2 position { get; set; }

		public Vector2 deltaPosition { get; set; }

		public int tapCount { get; set; }

		public TouchPhase phase { get; set; }
	}

	// Input the host or a test feeds in: touches and held mouse buttons are set directly; keysDown, keysUp and
	// mouseDown hold for one frame (cleared at the end of each Engine.Step).
	public static class Input
	{
		public static List<Touch> touchList = new List<Touch>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static bool[] mouseHeld = new bool[3];
		public static bool[] mouseDown = new bool[3];

		public static Vector3 mousePosition { get; set; }

		public static bool multiTouchEnabled { get; set; } = true;

		public static int touchCount
		{
			get { return touchList.Count; }
		}

		public static Touch[] touches
		{
			get { return touchList.ToArray(); }
		}

		public static Touch GetTouch(int index)
		{
			return touchList[index];
		}

		public static bool GetMouseButton(int button)
		{
			return button >= 0 && button < mouseHeld.Length && mouseHeld[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button >= 0 && button < mouseDown.Length && mouseDown[button];
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}

		public static bool anyKeyDown
		{
			get { return keysDown.Count > 0 || mouseDown[0] || mouseDown[1] || mouseDown[2]; }
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			keysUp.Clear();
			Array.Clear(mouseDown, 0, mouseDown.Length);
		}

		internal static void Reset()
		{
			EndFrame();
			touchList.Clear();
			Array.Clear(mouseHeld, 0, mouseHeld.Length);
			mousePosition = default(Vector3);
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;

		public static int height { get; set; } = 720;

		public static int sleepTimeout { get; set; } = -2;
	}

	public static class SystemInfo
	{
		public static string deviceModel
		{
			// Fixed value here, whereas Unity reports the model of the device the game runs on.
			get { return "PC"; }
		}

		public static string operatingSystem
		{
			get { return Environment.OSVersion.ToString(); }
		}

		public static bool SupportsRenderTextureFormat(RenderTextureFormat format)
		{
			// Always true here for every format, whereas Unity asks the graphics device whether it
			// supports the format.
			return true;
		}
	}

	public static class Handheld
	{
		// The last movie asked to play (nothing is played).
		public static string lastMovie { get; private set; }

		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			// Returns true at once, without waiting, whereas Unity pauses the game while the movie
			// plays.
			lastMovie = path;
			return true;
		}
	}

	public static class Profiler
	{
		public static int GetRuntimeMemorySize(Object o)
		{
			return 0;
		}
	}

	// Public fields (and [SerializeField] ones) to and from JSON, as the engine's serializer does.
	public static class JsonUtility
	{
		public static string ToJson(object obj)
		{
			if (obj == null)
			{
				return "";
			}
			Dictionary<string, object> fields = new Dictionary<string, object>();
			foreach (FieldInfo f in Fields(obj.GetType()))
			{
				fields[f.Name] = f.GetValue(obj);
			}
			return JsonSerializer.Serialize(fields, s_Options);
		}

		public static T FromJson<T>(string json)
		{
			object obj = Activator.CreateInstance(typeof(T), true);
			if (!string.IsNullOrEmpty(json))
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
				{
					foreach (FieldInfo f in Fields(typeof(T)))
					{
						JsonElement e;
						if (doc.RootElement.TryGetProperty(f.Name, out e))
						{
							f.SetValue(obj, e.Deserialize(f.FieldType, s_Options));
						}
					}
				}
			}
			return (T)obj;
		}

		static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

		static List<FieldInfo> Fields(Type type)
		{
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (Engine.IsSerialized(f))
					{
						list.Add(f);
					}
				}
			}
			return list;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}

		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.name = "";
			Engine.Call(so, "Awake");
			Engine.Call(so, "OnEnable");
			return so;
		}
	}
}
