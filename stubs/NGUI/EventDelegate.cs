// Stand-in for the UI kit (NGUI): EventDelegate, a callback or a target's method by name with its parameters.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Serialized as in the UI kit: a copy of an object copies its delegates with their targets in the copy.
[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public string field;
		public Type expectedType = typeof(void);

		public Parameter()
		{
		}

		public Parameter(UnityEngine.Object obj, string field)
		{
			this.obj = obj;
			this.field = field;
		}

		// The value handed to the method: obj itself, or the named field/property of obj.
		public object value
		{
			get
			{
				if (obj is Component c && string.IsNullOrEmpty(field) && !expectedType.IsInstanceOfType(c) && typeof(Component).IsAssignableFrom(expectedType))
				{
					// A view names the object: the method gets that object's component of the type it takes.
					return c.GetComponent(expectedType);
				}
				if (obj == null || string.IsNullOrEmpty(field))
				{
					return obj;
				}
				Type t = obj.GetType();
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				FieldInfo fi = t.GetField(field, flags);
				if (fi != null)
				{
					return fi.GetValue(obj);
				}
				PropertyInfo pi = t.GetProperty(field, flags);
				return pi != null ? pi.GetValue(obj, null) : null;
			}
		}
	}

	public bool oneShot;

	MonoBehaviour mTarget;
	string mMethodName;
	Parameter[] mParameters;
	Callback mCallback;
	MethodInfo mMethod;

	public EventDelegate()
	{
	}

	public EventDelegate(Callback call)
	{
		Set(call);
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		Set(target, methodName);
	}

	public MonoBehaviour target
	{
		get { return mTarget; }
		set { Set(value, mMethodName); }
	}

	public string methodName
	{
		get { return mMethodName; }
		set { Set(mTarget, value); }
	}

	// One Parameter per argument of the target method (each expecting the argument's type).
	public Parameter[] parameters
	{
		get
		{
			if (mParameters == null)
			{
				mParameters = new Parameter[0];
			}
			return mParameters;
		}
	}

	public bool isValid
	{
		get { return mCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
	}

	public void Clear()
	{
		mTarget = null;
		mMethodName = null;
		mParameters = null;
		mCallback = null;
		mMethod = null;
	}

	public void Set(Callback call)
	{
		Clear();
		mCallback = call;
	}

	public void Set(MonoBehaviour target, string methodName)
	{
		Clear();
		mTarget = target;
		mMethodName = methodName;
		if ((object)target == null || string.IsNullOrEmpty(methodName))
		{
			return;
		}
		for (Type t = target.GetType(); t != null && mMethod == null; t = t.BaseType)
		{
			foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (mi.Name == methodName)
				{
					mMethod = mi;
					break;
				}
			}
		}
		if (mMethod != null)
		{
			ParameterInfo[] infos = mMethod.GetParameters();
			mParameters = new Parameter[infos.Length];
			for (int i = 0; i < infos.Length; i++)
			{
				mParameters[i] = new Parameter();
				mParameters[i].expectedType = infos[i].ParameterType;
			}
		}
	}

	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || mMethod == null)
		{
			return false;
		}
		object[] args = new object[mParameters.Length];
		for (int i = 0; i < args.Length; i++)
		{
			args[i] = mParameters[i] != null ? mParameters[i].value : null;
		}
		try
		{
			mMethod.Invoke(mTarget, args);
		}
		catch (TargetInvocationException e)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		return true;
	}

	public override bool Equals(object obj)
	{
		if (obj is Callback)
		{
			return mCallback != null && mCallback.Equals(obj);
		}
		return ReferenceEquals(this, obj);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public override string ToString()
	{
		return mCallback != null ? mCallback.Method.Name : (mTarget != null ? mTarget.GetType().Name + "/" + mMethodName : "[delegate]");
	}

	// Runs the delegates the list holds when called, in order; one-shot delegates are removed as
	// they run, and a delegate taken out of the list by an earlier one does not run.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
		{
			return;
		}
		list.RemoveAll(d => d == null);
		EventDelegate[] pass = list.ToArray();
		foreach (EventDelegate del in pass)
		{
			if (!list.Contains(del))
			{
				continue;
			}
			if (del.oneShot)
			{
				list.Remove(del);
			}
			del.Execute();
		}
	}

	public static bool IsValid(List<EventDelegate> list)
	{
		if (list == null)
		{
			return false;
		}
		foreach (EventDelegate del in list)
		{
			if (del != null && del.isValid)
			{
				return true;
			}
		}
		return false;
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		EventDelegate del = new EventDelegate(callback);
		Set(list, del);
		return del;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null)
		{
			return;
		}
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, callback, false);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null)
		{
			return null;
		}
		foreach (EventDelegate existing in list)
		{
			if (existing != null && existing.Equals(callback))
			{
				return existing;
			}
		}
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		Add(list, ev, ev != null && ev.oneShot);
	}

	// The list gets its own copy, with the parameters as they are now (the caller may set them again for another list).
	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null || list.Contains(ev))
		{
			return;
		}
		EventDelegate copy = new EventDelegate();
		copy.mTarget = ev.mTarget;
		copy.mMethodName = ev.mMethodName;
		copy.mCallback = ev.mCallback;
		copy.mMethod = ev.mMethod;
		copy.mParameters = ev.mParameters != null ? (Parameter[])ev.mParameters.Clone() : null;
		copy.oneShot = oneShot;
		list.Add(copy);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null)
		{
			return false;
		}
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null && list[i].Equals(callback))
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		return list != null && list.Remove(ev);
	}
}
