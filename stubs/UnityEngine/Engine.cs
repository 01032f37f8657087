// Stand-in for the Unity engine (UnityEngine): the frame loop the host steps (lifecycle messages, coroutines, Invoke,
// end-of-frame destroys), and the bookkeeping of live objects. Not part of the real engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		enum Wait
		{
			NextFrame,
			Seconds,
			EndOfFrame,
			Fixed,
			Coroutine,
			Async
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator root;
			public string methodName;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public Coroutine handle = new Coroutine();
			public Wait wait;
			public float until;
			public int resumeFrame;
			public object waitObject;
		}

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string methodName;
			public float time;
			public float repeatRate;
		}

		class DestroyEntry
		{
			public Object obj;
			public float time;
		}

		static List<GameObject> s_Objects = new List<GameObject>();
		static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<Routine> s_Routines = new List<Routine>();
		static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static List<DestroyEntry> s_Destroys = new List<DestroyEntry>();
		static List<AsyncOperation> s_Operations = new List<AsyncOperation>();
		static Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

		// Delta time used by Step() without an argument.
		public static float defaultDeltaTime = 1f / 30f;

		public static void Step()
		{
			Step(defaultDeltaTime);
		}

		// One frame: scene load, FixedUpdate, Start, Update, Invoke, coroutines, animations, LateUpdate, end of frame, destroys.
		public static void Step(float dt)
		{
			Time.Advance(dt);
			SceneManager.ProcessPending();
			RunOperations();

			CallStarts();
			// This stub runs FixedUpdate, and resumes WaitForFixedUpdate coroutines, exactly once
			// per Step whatever dt is. Unity instead runs as many fixed steps as the elapsed time
			// calls for, which can be none or several in one frame.
			CallAll("FixedUpdate");
			RunRoutines(Wait.Fixed);

			CallStarts();
			CallAll("Update");
			RunInvokes();
			RunRoutines(Wait.NextFrame);
			Animation.AdvanceAll(Time.deltaTime);
			CallAll("LateUpdate");

			RunRoutines(Wait.EndOfFrame);
			ProcessDestroys();
			Input.EndFrame();
		}

		// A live blank object for the host to build a scene's objects with (engine scenes are not written): components
		// asked of it are added with blank placeholders in their serialized fields, and children asked of it are made.
		public static GameObject NewPlaceholder(string name)
		{
			GameObject go = new GameObject(name);
			go.m_Placeholder = true;
			return go;
		}

		// Sends a message (e.g. "OnApplicationPause" with true) to every live, enabled script.
		public static void Broadcast(string method, object arg = null)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Destroyed && mb.m_EnabledState)
				{
					CallMessage(mb, method, arg);
				}
			}
		}

		// The end of the run, as the engine does it on quit: OnApplicationQuit to all scripts, then every object destroyed.
		public static void Shutdown()
		{
			Broadcast("OnApplicationQuit");
			foreach (GameObject go in LiveObjects())
			{
				if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null)
				{
					DestroyNow(go);
				}
			}
		}

		// Forget every object, routine and time (for tests that start over).
		public static void Reset()
		{
			// Objects that OnDestroy handlers make during a pass (a singleton asked for again) go in the next pass;
			// forgotten alive, they would stay reachable from static fields while never updated.
			for (int pass = 0; pass < 4 && Array.Exists(LiveObjects(), go => !go.m_Destroyed); pass++)
			{
				foreach (GameObject go in LiveObjects())
				{
					if ((object)go.m_Transform.m_Parent == null)
					{
						DestroyNow(go);
					}
				}
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Routines.Clear();
			s_Invokes.Clear();
			s_Destroys.Clear();
			s_Operations.Clear();
			Time.Reset();
			SceneManager.Reset();
			Input.Reset();
			Application.Reset();
			AndroidJavaObject.Reset();
			Resources.Reset();
			Animation.Reset();
			PlayerPrefs.Reload();
		}

		// ---- live objects ----

		// Removes by reference: Object's == treats all destroyed objects as equal (null).
		internal static void RemoveRef<T>(List<T> list, T item) where T : class
		{
			int i = list.FindIndex(x => (object)x == (object)item);
			if (i >= 0)
			{
				list.RemoveAt(i);
			}
		}

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		internal static void Unregister(GameObject go)
		{
			s_Objects.RemoveAll(x => (object)x == (object)go);
		}

		internal static GameObject[] LiveObjects()
		{
			return s_Objects.ToArray();
		}

		internal static List<Object> FindObjects(Type type, bool includeInactive)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject go in s_Objects)
			{
				if (go.m_Destroyed || (!includeInactive && !go.activeInHierarchy))
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					list.Add(go);
					continue;
				}
				foreach (Component c in go.m_Components)
				{
					if (type.IsInstanceOfType(c) && !c.m_Destroyed)
					{
						list.Add(c);
					}
				}
			}
			return list;
		}

		// ---- lifecycle ----

		internal static void ComponentAdded(Component c)
		{
			if (c.m_GameObject.m_IsAsset)
			{
				return;
			}
			if (c is MonoBehaviour mb)
			{
				s_Behaviours.Add(mb);
			}
			Refresh(c);
		}

		static void Refresh(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.m_Destroyed)
			{
				return;
			}
			GameObject go = c.m_GameObject;
			if (go.activeInHierarchy && !go.m_IsAsset && !b.m_Awoken)
			{
				b.m_Awoken = true;
				if (b is MonoBehaviour)
				{
					Call(b, "Awake");
				}
			}
			UpdateEnabledState(b);
			if (!go.activeInHierarchy && b is MonoBehaviour mb)
			{
				StopCoroutines(mb, null, null, null);
			}
		}

		internal static void UpdateEnabledState(Behaviour b)
		{
			if (b.m_Destroyed || (object)b.m_GameObject == null || b.m_GameObject.m_IsAsset)
			{
				return;
			}
			bool should = b.m_Enabled && b.m_GameObject.activeInHierarchy;
			if (should && !b.m_Awoken)
			{
				Refresh(b);
				return;
			}
			if (should == b.m_EnabledState)
			{
				return;
			}
			b.m_EnabledState = should;
			if (b is MonoBehaviour)
			{
				Call(b, should ? "OnEnable" : "OnDisable");
			}
			else if (should && b is Animation anim)
			{
				anim.Enabled();
			}
		}

		// The active state in the hierarchy of go changed: wake, enable or disable what is under it.
		internal static void ActiveChanged(GameObject go)
		{
			if (go.m_IsAsset)
			{
				return;
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				Refresh(c);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
			{
				if (child.m_GameObject.m_ActiveSelf)
				{
					ActiveChanged(child.m_GameObject);
				}
			}
		}

		static void CallStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				{
					if (!mb.m_Started && !mb.m_Destroyed && mb.m_EnabledState)
					{
						mb.m_Started = true;
						any = true;
						object r = Call(mb, "Start");
						if (r is IEnumerator e)
						{
							StartCoroutine(mb, e, "Start");
						}
					}
				}
				if (!any)
				{
					break;
				}
			}
		}

		static void CallAll(string method)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Started && !mb.m_Destroyed && mb.m_EnabledState)
				{
					Call(mb, method);
				}
			}
		}

		// Live scripts (awake, not destroyed), for messages sent to all, e.g. OnLevelWasLoaded.
		internal static MonoBehaviour[] LiveBehaviours()
		{
			return s_Behaviours.ToArray();
		}

		// ---- reflection calls ----

		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			(Type, string, int) key = (type, name, argCount);
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
				if (found != null)
				{
					break;
				}
			}
			s_Methods[key] = found;
			return found;
		}

		static object Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		// Calls a lifecycle method (no arguments) if the script has one.
		internal static object Call(Object target, string method)
		{
			MethodInfo m = FindMethod(target.GetType(), method, 0);
			return m == null ? null : Invoke(target, m, null);
		}

		// Calls a method with one argument if the script has one (e.g. OnLevelWasLoaded(int)).
		internal static object Call(Object target, string method, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), method, 1);
			return m == null ? null : Invoke(target, m, new object[] { arg });
		}

		// SendMessage: a method with one parameter gets value, one with none is called bare.
		internal static bool CallMessage(Object target, string method, object value)
		{
			MethodInfo m1 = FindMethod(target.GetType(), method, 1);
			MethodInfo m0 = FindMethod(target.GetType(), method, 0);
			if (m1 != null && value != null && !m1.GetParameters()[0].ParameterType.IsInstanceOfType(value))
			{
				m1 = FindOverload(target.GetType(), method, value) ?? m1;
			}
			if (m1 != null && (value != null || m0 == null))
			{
				ParameterInfo p = m1.GetParameters()[0];
				object arg = value;
				if (arg == null && p.ParameterType.IsValueType)
				{
					arg = Activator.CreateInstance(p.ParameterType);
				}
				Invoke(target, m1, new object[] { arg });
				return true;
			}
			if (m0 != null)
			{
				Invoke(target, m0, null);
				return true;
			}
			return false;
		}

		static MethodInfo FindOverload(Type type, string name, object value)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (m.Name == name && ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value))
					{
						return m;
					}
				}
			}
			return null;
		}

		internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string method, object value)
		{
			MethodInfo m = value == null ? FindMethod(mb.GetType(), method, 0) : null;
			if (m == null)
			{
				m = FindMethod(mb.GetType(), method, 1);
				if (m == null)
				{
					return null;
				}
				return Invoke(mb, m, new object[] { value }) as IEnumerator;
			}
			return Invoke(mb, m, null) as IEnumerator;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				return null;
			}
			if ((object)owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine();
			r.owner = owner;
			r.root = routine;
			r.methodName = methodName;
			r.stack.Push(routine);
			s_Routines.Add(r);
			Advance(r);
			return r.handle;
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, Coroutine handle, string methodName)
		{
			foreach (Routine r in s_Routines.ToArray())
			{
				if ((object)r.owner != (object)owner)
				{
					continue;
				}
				if (routine != null && r.root != routine)
				{
					continue;
				}
				if (handle != null && r.handle != handle)
				{
					continue;
				}
				if (methodName != null && r.methodName != methodName)
				{
					continue;
				}
				Finish(r);
			}
		}

		static void Finish(Routine r)
		{
			r.handle.m_Done = true;
			r.stack.Clear();
			s_Routines.Remove(r);
		}

		// Runs the routine until its next yield and notes what it waits for.
		static void Advance(Routine r)
		{
			while (true)
			{
				if (r.handle.m_Done || r.stack.Count == 0)
				{
					Finish(r);
					return;
				}
				IEnumerator top = r.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(r);
					return;
				}
				if (r.handle.m_Done)
				{
					return;
				}
				if (!more)
				{
					r.stack.Pop();
					continue;
				}
				object y = top.Current;
				r.resumeFrame = Time.frameCount + 1;
				r.waitObject = null;
				if (y is WaitForSeconds ws)
				{
					r.wait = Wait.Seconds;
					r.until = Time.time + ws.m_Seconds;
				}
				else if (y is WaitForEndOfFrame)
				{
					r.wait = Wait.EndOfFrame;
					r.resumeFrame = Time.frameCount;
				}
				else if (y is WaitForFixedUpdate)
				{
					r.wait = Wait.Fixed;
				}
				else if (y is Coroutine c)
				{
					r.wait = Wait.Coroutine;
					r.waitObject = c;
				}
				else if (y is AsyncOperation op)
				{
					r.wait = Wait.Async;
					r.waitObject = op;
				}
				else if (y is IEnumerator nested)
				{
					r.stack.Push(nested);
					continue;
				}
				else
				{
					r.wait = Wait.NextFrame;
				}
				return;
			}
		}

		static bool Ready(Routine r, Wait phase)
		{
			if (Time.frameCount < r.resumeFrame)
			{
				return false;
			}
			switch (r.wait)
			{
				case Wait.EndOfFrame:
					return phase == Wait.EndOfFrame;
				case Wait.Fixed:
					return phase == Wait.Fixed;
				case Wait.NextFrame:
					return phase == Wait.NextFrame;
				case Wait.Seconds:
					return phase == Wait.NextFrame && Time.time >= r.until;
				case Wait.Coroutine:
					return phase == Wait.NextFrame && ((Coroutine)r.waitObject).m_Done;
				case Wait.Async:
					return phase == Wait.NextFrame && ((AsyncOperation)r.waitObject).isDone;
			}
			return false;
		}

		static void RunRoutines(Wait phase)
		{
			foreach (Routine r in s_Routines.ToArray())
			{
				if (r.handle.m_Done)
				{
					continue;
				}
				if (r.owner.m_Destroyed || (object)r.owner.m_GameObject == null || !r.owner.m_GameObject.activeInHierarchy)
				{
					Finish(r);
					continue;
				}
				if (Ready(r, phase))
				{
					Advance(r);
				}
			}
		}

		// ---- async operations (scene loads, resource and bundle requests, WWW) ----

		internal static void AddOperation(AsyncOperation op)
		{
			s_Operations.Add(op);
		}

		static void RunOperations()
		{
			foreach (AsyncOperation op in s_Operations.ToArray())
			{
				bool done = true;
				if (op.m_Work != null)
				{
					try
					{
						done = op.m_Work(op);
					}
					catch (Exception e)
					{
						Debug.LogException(e);
					}
				}
				if (done)
				{
					s_Operations.Remove(op);
					op.Finish();
				}
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			InvokeEntry e = new InvokeEntry();
			e.owner = owner;
			e.methodName = methodName;
			e.time = Time.time + time;
			e.repeatRate = repeatRate;
			s_Invokes.Add(e);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			s_Invokes.RemoveAll(e => (object)e.owner == (object)owner && (methodName == null || e.methodName == methodName));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string methodName)
		{
			return s_Invokes.Exists(e => (object)e.owner == (object)owner && (methodName == null || e.methodName == methodName));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(e))
				{
					continue;
				}
				if (e.owner.m_Destroyed)
				{
					s_Invokes.Remove(e);
					continue;
				}
				if (Time.time < e.time)
				{
					continue;
				}
				if (e.repeatRate < 0f)
				{
					s_Invokes.Remove(e);
				}
				else
				{
					e.time += Math.Max(e.repeatRate, 0.0001f);
				}
				if (FindMethod(e.owner.GetType(), e.methodName, 0) == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.methodName + " couldn't be called.");
					continue;
				}
				Call(e.owner, e.methodName);
			}
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object obj, float t)
		{
			if (obj.m_DestroyQueued && t <= 0f)
			{
				return;
			}
			obj.m_DestroyQueued = true;
			DestroyEntry e = new DestroyEntry();
			e.obj = obj;
			e.time = Time.time + t;
			s_Destroys.Add(e);
		}

		static void ProcessDestroys()
		{
			foreach (DestroyEntry e in s_Destroys.ToArray())
			{
				if (Time.time >= e.time)
				{
					s_Destroys.Remove(e);
					DestroyNow(e.obj);
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				List<GameObject> tree = new List<GameObject>();
				Collect(go, tree);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_Components.ToArray())
					{
						if (c is Behaviour b && b.m_EnabledState)
						{
							b.m_EnabledState = false;
							if (b is MonoBehaviour)
							{
								Call(b, "OnDisable");
							}
						}
					}
				}
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_Components.ToArray())
					{
						DestroyComponent(c, false);
					}
				}
				Transform p = go.m_Transform.m_Parent;
				if ((object)p != null)
				{
					RemoveRef(p.m_Children, go.m_Transform);
				}
				foreach (GameObject g in tree)
				{
					g.OnDestroyInternal();
				}
				return;
			}
			if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted; destroy the GameObject instead.");
				return;
			}
			if (obj is Component comp)
			{
				DestroyComponent(comp, true);
				return;
			}
			if (obj is ScriptableObject)
			{
				Call(obj, "OnDestroy");
			}
			obj.OnDestroyInternal();
		}

		static void Collect(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
			{
				Collect(child.m_GameObject, list);
			}
		}

		static void DestroyComponent(Component c, bool remove)
		{
			if (c.m_Destroyed)
			{
				return;
			}
			if (c is Behaviour b)
			{
				if (b.m_EnabledState)
				{
					b.m_EnabledState = false;
					if (b is MonoBehaviour)
					{
						Call(b, "OnDisable");
					}
				}
				if (b is MonoBehaviour mb)
				{
					if (mb.m_Awoken)
					{
						Call(mb, "OnDestroy");
					}
					StopCoroutines(mb, null, null, null);
					CancelInvoke(mb, null);
					s_Behaviours.RemoveAll(x => (object)x == (object)mb);
				}
			}
			c.OnDestroyInternal();
			if (remove && (object)c.m_GameObject != null)
			{
				RemoveRef(c.m_GameObject.m_Components, c);
			}
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Transform parent, bool setPose, Vector3 position, Quaternion rotation)
		{
			if ((object)original == null || original.m_Destroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject;
			if ((object)source == null && original is Component oc)
			{
				source = oc.m_GameObject;
			}
			if ((object)source == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			GameObject clone = CloneTree(source, map, made);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (pair.Key is Component from && !(from is Transform))
				{
					CopyFields(from, (Component)pair.Value, map, 0);
				}
			}
			if ((object)parent != null)
			{
				clone.m_Transform.m_Parent = parent;
				parent.m_Children.Add(clone.m_Transform);
			}
			if (setPose)
			{
				clone.m_Transform.position = position;
				clone.m_Transform.rotation = rotation;
			}
			bool asset = (object)parent != null && parent.m_GameObject.m_IsAsset;
			if (!asset)
			{
				foreach (GameObject g in made)
				{
					g.m_IsAsset = false;
					Register(g);
				}
				foreach (GameObject g in made)
				{
					foreach (Component c in g.m_Components.ToArray())
					{
						if (c is MonoBehaviour mb)
						{
							s_Behaviours.Add(mb);
						}
					}
				}
				foreach (GameObject g in made)
				{
					if (g.activeInHierarchy)
					{
						foreach (Component c in g.m_Components.ToArray())
						{
							Refresh(c);
						}
					}
				}
			}
			object result;
			map.TryGetValue(original, out result);
			return (Object)result;
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<GameObject> made)
		{
			GameObject go = new GameObject(source.name, true);
			made.Add(go);
			go.m_ActiveSelf = source.m_ActiveSelf;
			go.tag = source.tag;
			go.layer = source.layer;
			go.m_Placeholder = source.m_Placeholder;
			go.m_PlaceholderDepth = source.m_PlaceholderDepth;
			Transform st = source.m_Transform;
			go.m_Transform.localPosition = st.localPosition;
			go.m_Transform.localRotation = st.localRotation;
			go.m_Transform.localScale = st.localScale;
			map[source] = go;
			map[st] = go.m_Transform;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
				{
					continue;
				}
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = go;
				if (c is Behaviour cb)
				{
					((Behaviour)nc).m_Enabled = cb.m_Enabled;
				}
				go.m_Components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in st.m_Children)
			{
				if (child.m_Destroyed)
				{
					continue;
				}
				GameObject cc = CloneTree(child.m_GameObject, map, made);
				cc.m_Transform.m_Parent = go.m_Transform;
				go.m_Transform.m_Children.Add(cc.m_Transform);
			}
			return go;
		}

		// Copies what the engine would serialize: public and [SerializeField] fields (and auto-property backing fields,
		// and all fields of the stand-in libraries' own types), with references into the cloned tree remapped.
		static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
		{
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!IsCopied(f))
					{
						continue;
					}
					object original = f.GetValue(from);
					object value = CopyValue(original, map, depth);
					if (value == Skip && s_StandInAssemblies.Contains(f.DeclaringType.Assembly.GetName().Name))
					{
						// The engine keeps the stand-ins' own state natively: share what cannot be copied.
						value = original;
					}
					if (value != Skip)
					{
						f.SetValue(to, value);
					}
				}
			}
		}

		static readonly HashSet<string> s_StandInAssemblies = new HashSet<string> { "UnityEngine", "NGUI", "Plugins" };

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
			{
				return false;
			}
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		internal static bool IsStandIn(Type type)
		{
			return s_StandInAssemblies.Contains(type.Assembly.GetName().Name);
		}

		static bool IsCopied(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType))
			{
				return false;
			}
			if (IsSerialized(f))
			{
				return true;
			}
			if (f.IsInitOnly)
			{
				return false;
			}
			return f.Name.EndsWith("k__BackingField", StringComparison.Ordinal) || s_StandInAssemblies.Contains(f.DeclaringType.Assembly.GetName().Name);
		}

		static readonly object Skip = new object();

		// The copy of a serialized value; Skip for what the engine does not serialize (the clone keeps its own).
		static object CopyValue(object value, Dictionary<object, object> map, int depth)
		{
			if (value == null)
			{
				return null;
			}
			if (value is Object)
			{
				object mapped;
				return map.TryGetValue(value, out mapped) ? mapped : value;
			}
			Type type = value.GetType();
			if (type.IsValueType && !type.IsPrimitive && !type.IsEnum && depth <= 7 && type.IsDefined(typeof(SerializableAttribute), false))
			{
				// A serializable struct is copied field by field, so its object references point into the clone.
				object copy = Activator.CreateInstance(type);
				CopyFields(value, copy, map, depth + 1);
				return copy;
			}
			if (type.IsValueType || value is string)
			{
				return value;
			}
			if (depth > 7 || value is Delegate)
			{
				return Skip;
			}
			if (value is Array array)
			{
				Type element = type.GetElementType();
				// Plain values are shared; serializable structs are copied one by one, so their object references point into the clone.
				if (element.IsPrimitive || element.IsEnum || element == typeof(string) || (element.IsValueType && !element.IsDefined(typeof(SerializableAttribute), false)))
				{
					return array.Clone();
				}
				Array copy = Array.CreateInstance(element, array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					object item = CopyValue(array.GetValue(i), map, depth + 1);
					copy.SetValue(item == Skip ? array.GetValue(i) : item, i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object c = CopyValue(item, map, depth + 1);
					list.Add(c == Skip ? item : c);
				}
				return list;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				object copy = Activator.CreateInstance(type, true);
				CopyFields(value, copy, map, depth + 1);
				return copy;
			}
			return Skip;
		}
	}
}
