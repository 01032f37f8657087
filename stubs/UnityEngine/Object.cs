// Stand-in for the Unity engine (UnityEngine): Object, the base of every engine object (null-when-destroyed, Destroy, Instantiate, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId = 1;

		int m_InstanceID;
		internal bool m_Destroyed;
		internal bool m_DestroyQueued;

		public Object()
		{
			m_InstanceID = s_NextId++;
		}

		string m_Name;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public virtual int GetInstanceID()
		{
			return m_InstanceID;
		}

		public override string ToString()
		{
			return (name ?? "") + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if ((object)o == null && other != null)
			{
				return false;
			}
			return Compare(this, o);
		}

		public override int GetHashCode()
		{
			return m_InstanceID;
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.m_Destroyed;
		}

		static bool Compare(Object a, Object b)
		{
			bool aNull = IsNull(a);
			bool bNull = IsNull(b);
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator ==(Object x, Object y)
		{
			return Compare(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !Compare(x, y);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		// Destroy: the object goes at the end of the frame (or after t seconds).
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
			{
				return;
			}
			Engine.QueueDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			DestroyImmediate(obj, false);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj))
			{
				return;
			}
			// allowDestroyingAssets is ignored here, so an asset is destroyed like any other
			// object. Unity refuses to destroy an asset unless this argument is true.
			Engine.DestroyNow(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj, 0f);
		}

		internal Object ShallowCopy()
		{
			Object o = (Object)MemberwiseClone();
			o.m_InstanceID = s_NextId++;
			o.m_Destroyed = false;
			o.m_DestroyQueued = false;
			return o;
		}

		// Called when the object is destroyed; GameObject and Component tear down their parts.
		internal virtual void OnDestroyInternal()
		{
			m_Destroyed = true;
		}

		// Instantiate: a GameObject (or a component's GameObject) is cloned with its whole tree.
		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original, null, false, default(Vector3), default(Quaternion));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, null, true, position, rotation);
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return Engine.Clone(original, parent, false, default(Vector3), default(Quaternion));
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if ((object)go != null)
			{
				// A child or its component marks its root here. Unity only warns for a non-root
				// object and does not keep it.
				go.transform.root.gameObject.m_DontDestroyOnLoad = true;
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.FindObjects(type, false))
			{
				return o;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<Object> found = Engine.FindObjects(typeof(T), false);
			T[] result = new T[found.Count];
			for (int i = 0; i < found.Count; i++)
			{
				result[i] = (T)found[i];
			}
			return result;
		}
	}
}
