using UnityEngine;

/// <summary>
/// One live component of type T. instance returns the live one, finds one already in the scene, or
/// creates a GameObject named after T holding it. Once the application is quitting and the live one
/// has been destroyed, instance returns null instead of creating a new one.
/// T is a MonoBehaviour rather than MonoSingleton&lt;T&gt;, so a component that cannot derive from this
/// class (a plug-in's manager) can still be reached through MonoSingleton&lt;T&gt;.instance.
/// </summary>
public class MonoSingleton<T> : CachingMonoBehaviour where T : MonoBehaviour
{
	private static T _instance = null;

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				if (MonoSingletonQuitState.bQuit)
					return null;

				_instance = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
				if (_instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					_instance = go.AddComponent<T>();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// The first instance becomes the live one; a later duplicate destroys its own GameObject. A
	/// singleton waking up means the game runs (again), so the quit flag is cleared.
	/// </summary>
	protected virtual void Awake()
	{
		if (_instance == null)
		{
			_instance = this as T;
			MonoSingletonQuitState.bQuit = false;
		}
		else if (_instance != this)
		{
			Destroy(base.gameObject);
		}
	}

	protected override void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
		base.OnDestroy();
	}

	// Shared by every T through MonoSingletonQuitState, so no singleton is recreated while the
	// scene is torn down on quit.
	protected virtual void OnApplicationQuit()
	{
		MonoSingletonQuitState.bQuit = true;
	}

	public virtual void Init()
	{
	}

	public virtual void Load()
	{
	}

	public virtual void UnLoad()
	{
	}
}

/// <summary>
/// The quit flag that every MonoSingleton&lt;T&gt; shares (a static of the generic class would be one
/// per T).
/// </summary>
internal static class MonoSingletonQuitState
{
	public static bool bQuit = false;
}
