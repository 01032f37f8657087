// Stand-in for iTween: a component that scales, moves or shakes its GameObject over time, then sends "oncomplete" and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind
	{
		Scale,
		Move,
		Shake
	}

	public bool isPaused;

	Kind kind;
	float time = 1f;
	float delay;
	bool isLocal;
	string onComplete;
	Vector3 from;
	Vector3 to;
	bool setX = true;
	bool setY = true;
	bool setZ = true;
	Vector3 amount;
	float elapsed;
	bool started;
	bool finished;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, Kind.Scale);
		if (args.Contains("scale"))
		{
			tween.to = (Vector3)args["scale"];
		}
		else
		{
			tween.ReadAxes(args, target.transform.localScale);
		}
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, Kind.Move);
		if (args.Contains("position"))
		{
			tween.to = (Vector3)args["position"];
		}
		else
		{
			tween.ReadAxes(args, Vector3.zero);
		}
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, Kind.Shake);
		if (args.Contains("amount"))
		{
			tween.amount = (Vector3)args["amount"];
		}
		else
		{
			tween.amount = new Vector3(Float(args, "x", 0f), Float(args, "y", 0f), Float(args, "z", 0f));
		}
	}

	/// <summary>
	/// Only time, delay, islocal and oncomplete are read; speed, looptype, oncompletetarget and
	/// oncompleteparams are ignored, unlike in iTween.
	/// </summary>
	static iTween Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.time = Float(args, "time", 1f);
		tween.delay = Float(args, "delay", 0f);
		tween.isLocal = args.Contains("islocal") && (bool)args["islocal"];
		tween.onComplete = args["oncomplete"] as string;
		return tween;
	}

	static float Float(Hashtable args, string key, float fallback)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void ReadAxes(Hashtable args, Vector3 fallback)
	{
		setX = args.Contains("x");
		setY = args.Contains("y");
		setZ = args.Contains("z");
		to = new Vector3(Float(args, "x", fallback.x), Float(args, "y", fallback.y), Float(args, "z", fallback.z));
	}

	Vector3 Current
	{
		get
		{
			if (kind == Kind.Scale)
			{
				return transform.localScale;
			}
			return isLocal ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == Kind.Scale)
			{
				transform.localScale = value;
			}
			else if (isLocal)
			{
				transform.localPosition = value;
			}
			else
			{
				transform.position = value;
			}
		}
	}

	void Update()
	{
		if (isPaused || finished)
		{
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed < delay)
		{
			return;
		}
		if (!started)
		{
			started = true;
			from = Current;
		}
		float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		if (kind == Kind.Shake)
		{
			float k = 1f - t;
			Current = t >= 1f ? from : from + new Vector3(UnityEngine.Random.Range(-amount.x, amount.x) * k, UnityEngine.Random.Range(-amount.y, amount.y) * k, UnityEngine.Random.Range(-amount.z, amount.z) * k);
		}
		else
		{
			// The stub moves at a constant rate; iTween eases with easeOutExpo unless an easetype
			// is given, and this stub reads no easetype.
			Vector3 v = from + (to - from) * t;
			Vector3 cur = Current;
			Current = new Vector3(setX ? v.x : cur.x, setY ? v.y : cur.y, setZ ? v.z : cur.z);
		}
		if (t >= 1f)
		{
			finished = true;
			Destroy(this);
			if (!string.IsNullOrEmpty(onComplete))
			{
				gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
