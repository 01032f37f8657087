// Stand-in for the Unity engine (UnityEngine.SceneManagement): scene loading. Scenes are not files: a load unloads the
// objects not kept with DontDestroyOnLoad and raises sceneLoaded, where the host builds the new scene's root objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene
	{
		string m_Name;
		int m_BuildIndex;
		bool m_Valid;

		internal Scene(string name, int buildIndex)
		{
			m_Name = name;
			m_BuildIndex = buildIndex;
			m_Valid = true;
		}

		public string name
		{
			get { return m_Name; }
		}

		public int buildIndex
		{
			get { return m_Valid ? m_BuildIndex : -1; }
		}

		public bool IsValid()
		{
			return m_Valid;
		}
	}

	public static class SceneManager
	{
		// The scenes "in the build", in order: a scene's buildIndex is its place here (the host fills it).
		public static List<string> buildScenes = new List<string>();

		// Raised after a scene was loaded (old objects unloaded): the host builds the scene's root objects here.
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		static Scene s_Active;
		static string s_Pending;
		static LoadSceneMode s_PendingMode;

		internal static bool loading { get; private set; }

		public static Scene GetActiveScene()
		{
			return s_Active;
		}

		static string NameOf(int buildIndex)
		{
			if (buildIndex < 0 || buildIndex >= buildScenes.Count)
			{
				throw new ArgumentException("Scene with build index " + buildIndex + " is not in the build.");
			}
			return buildScenes[buildIndex];
		}

		public static void LoadScene(string sceneName)
		{
			LoadScene(sceneName, LoadSceneMode.Single);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single);
		}

		// The load happens at the start of the next frame.
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			s_Pending = sceneName;
			s_PendingMode = mode;
		}

		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
		{
			LoadScene(NameOf(sceneBuildIndex), mode);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return LoadSceneAsync(sceneName, LoadSceneMode.Single);
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			return LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single);
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
		{
			return LoadSceneAsync(NameOf(sceneBuildIndex), mode);
		}

		// The load is done on the next frame.
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			op.m_Work = delegate(AsyncOperation o)
			{
				Load(sceneName, mode);
				return true;
			};
			Engine.AddOperation(op);
			return op;
		}

		internal static void ProcessPending()
		{
			if (s_Pending == null)
			{
				return;
			}
			string name = s_Pending;
			s_Pending = null;
			Load(name, s_PendingMode);
		}

		// Unloads the objects not kept, makes the scene active and tells the host and the scripts.
		public static void Load(string sceneName, LoadSceneMode mode)
		{
			Scene previous = s_Active;
			loading = true;
			try
			{
				if (mode == LoadSceneMode.Single)
				{
					foreach (GameObject go in Engine.LiveObjects())
					{
						if (!go.m_Destroyed && (object)go.transform.parent == null && !go.m_DontDestroyOnLoad)
						{
							Engine.DestroyNow(go);
						}
					}
				}
				Scene scene = new Scene(sceneName, buildScenes.IndexOf(sceneName));
				if (mode == LoadSceneMode.Single || !s_Active.IsValid())
				{
					s_Active = scene;
				}
				Time.LevelLoaded();
				if (sceneLoaded != null)
				{
					sceneLoaded(scene, mode);
				}
				if (previous.IsValid())
				{
					foreach (MonoBehaviour mb in Engine.LiveBehaviours())
					{
						if (!mb.m_Destroyed && mb.m_EnabledState)
						{
							Engine.Call(mb, "OnLevelWasLoaded", scene.buildIndex);
						}
					}
				}
			}
			finally
			{
				loading = false;
			}
		}

		internal static void Reset()
		{
			s_Active = default(Scene);
			s_Pending = null;
		}
	}
}
