// Stand-in for the Unity engine (UnityEngine): GameObject, a node of the scene tree holding components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_DontDestroyOnLoad;
		// An asset (a prefab loaded from Resources or a bundle) lives outside the scene: no lifecycle, not found by Find.
		internal bool m_IsAsset;
		// A blank stand-in for an asset that is not there: asked components and children are made on demand.
		internal bool m_Placeholder;
		internal int m_PlaceholderDepth;

		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object", false)
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components)
			{
				AddComponent(t);
			}
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_IsAsset = asset;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!asset)
			{
				Engine.Register(this);
			}
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public string tag
		{
			get { return m_Tag; }
			// Any string is accepted as a tag in this stub. Unity throws when the tag is not
			// defined in the project's tag list.
			set { m_Tag = value; }
		}

		/// <summary>
		/// Any int is accepted as a layer here. Unity logs an error and keeps the old layer when
		/// the value is outside 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!m_ActiveSelf || m_Destroyed)
				{
					return false;
				}
				Transform p = m_Transform.m_Parent;
				return (object)p == null || p.m_GameObject.activeInHierarchy;
			}
		}

		public bool CompareTag(string tag)
		{
			return m_Tag == tag;
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			if (was != activeInHierarchy)
			{
				Engine.ActiveChanged(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform))
			{
				return m_Transform;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (m_Placeholder)
			{
				Resources.FillPlaceholderFields(c, m_PlaceholderDepth);
			}
			Engine.ComponentAdded(c);
			return c;
		}

		// Looking a component up; a placeholder object makes a blank one when asked for one it lacks.
		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
			{
				if (c is T t && !c.m_Destroyed)
				{
					return t;
				}
			}
			if (m_Placeholder && CanAdd(typeof(T)))
			{
				return (T)(object)AddComponent(typeof(T));
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
				{
					return c;
				}
			}
			if (m_Placeholder && CanAdd(type))
			{
				return AddComponent(type);
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
			{
				for (Type t = c.GetType(); t != null; t = t.BaseType)
				{
					if ((t.Name == type || t.FullName == type) && !c.m_Destroyed)
					{
						return c;
					}
				}
			}
			return null;
		}

		static bool CanAdd(Type type)
		{
			return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Component);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			GetComponents<T>(list);
			return list.ToArray();
		}

		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			foreach (Component c in m_Components)
			{
				if (c is T t && !c.m_Destroyed)
				{
					results.Add(t);
				}
			}
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
				{
					list.Add(c);
				}
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			Component c = GetComponentInChildren(typeof(T), includeInactive);
			return c == null ? default(T) : (T)(object)c;
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponentInChildren(type, false);
		}

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			CollectInChildren(type, includeInactive, list, true);
			if (list.Count > 0)
			{
				return list[0];
			}
			if (m_Placeholder && CanAdd(type))
			{
				return AddComponent(type);
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			GetComponentsInChildren<T>(includeInactive, list);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(List<T> results)
		{
			GetComponentsInChildren<T>(false, results);
		}

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			List<Component> list = new List<Component>();
			CollectInChildren(typeof(T), includeInactive, list, false);
			results.Clear();
			foreach (Component c in list)
			{
				results.Add((T)(object)c);
			}
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> list = new List<Component>();
			CollectInChildren(type, includeInactive, list, false);
			return list.ToArray();
		}

		void CollectInChildren(Type type, bool includeInactive, List<Component> list, bool firstOnly)
		{
			if (!includeInactive && !activeInHierarchy && !m_IsAsset)
			{
				return;
			}
			if (!includeInactive && m_IsAsset && !m_ActiveSelf)
			{
				return;
			}
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
				{
					list.Add(c);
					if (firstOnly)
					{
						return;
					}
				}
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				child.m_GameObject.CollectInChildren(type, includeInactive, list, firstOnly);
				if (firstOnly && list.Count > 0)
				{
					return;
				}
			}
		}

		public T GetComponentInParent<T>()
		{
			Component c = GetComponentInParent(typeof(T));
			return c == null ? default(T) : (T)(object)c;
		}

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy && !m_IsAsset)
				{
					continue;
				}
				foreach (Component c in t.m_GameObject.m_Components)
				{
					if (type.IsInstanceOfType(c) && !c.m_Destroyed)
					{
						return c;
					}
				}
			}
			return null;
		}

		public T[] GetComponentsInParent<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
			{
				if (!includeInactive && !t.m_GameObject.activeInHierarchy && !m_IsAsset)
				{
					continue;
				}
				foreach (Component c in t.m_GameObject.m_Components)
				{
					if (c is T x && !c.m_Destroyed)
					{
						list.Add(x);
					}
				}
			}
			return list.ToArray();
		}

		// Messages: call the named method on every script of this object.
		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		// As in the engine, an inactive object gets no messages (a disabled script does).
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!m_IsAsset && !activeInHierarchy)
			{
				return;
			}
			bool received = false;
			foreach (Component c in m_Components.ToArray())
			{
				if (c is MonoBehaviour && !c.m_Destroyed)
				{
					received |= Engine.CallMessage(c, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			BroadcastMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			// The options argument only passes down to the children. Every object, this one
			// included, is sent the message with DontRequireReceiver, so this stub never reports a
			// missing receiver. Unity logs an error under RequireReceiver when no script in the
			// hierarchy has the method.
			SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				child.m_GameObject.BroadcastMessage(methodName, parameter, options);
			}
		}

		internal override void OnDestroyInternal()
		{
			base.OnDestroyInternal();
			Engine.Unregister(this);
		}

		// Finding objects in the scene.
		public static GameObject Find(string name)
		{
			if (name == null)
			{
				return null;
			}
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string first = slash < 0 ? path : path.Substring(0, slash);
				foreach (GameObject go in Engine.LiveObjects())
				{
					if ((object)go.m_Transform.m_Parent == null && go.name == first && go.activeInHierarchy)
					{
						if (slash < 0)
						{
							return go;
						}
						Transform t = go.m_Transform.Find(path.Substring(slash + 1));
						if ((object)t != null && t.m_GameObject.activeInHierarchy)
						{
							return t.m_GameObject;
						}
					}
				}
				return null;
			}
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.m_Tag == tag && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.m_Tag == tag && go.activeInHierarchy)
				{
					list.Add(go);
				}
			}
			return list.ToArray();
		}
	}
}
