// The start: runs the game from its first scene. Usage: Host [--frames N | --seconds S] [--scene NAME] [--language NAME]
// [--permissions none]; without a bound it runs until Application.Quit; --language sets the device's language (e.g.
// Korean); --permissions none is a device that has granted none of the app's permissions yet (a new install). The
// player's input comes from standard input, one action a line (see Act).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
	static readonly ConcurrentQueue<string> input = new ConcurrentQueue<string>();
	static GameObject seen;
	static float waitUntil;

	public static int Main(string[] args)
	{
		int frames = -1;
		string scene = Boot.Scenes[0];
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--frames")
			{
				frames = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
			}
			else if (args[i] == "--seconds")
			{
				frames = (int)Math.Ceiling(float.Parse(args[i + 1], CultureInfo.InvariantCulture) / Engine.defaultDeltaTime);
			}
			else if (args[i] == "--scene")
			{
				scene = args[i + 1];
			}
			else if (args[i] == "--language")
			{
				Application.systemLanguage = Enum.Parse<SystemLanguage>(args[i + 1], true);
			}
			else if (args[i] == "--permissions" && args[i + 1] == "none")
			{
				AndroidJavaObject.grantedPermissions = 0;
			}
		}
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				input.Enqueue(line.Trim());
			}
		});
		reader.IsBackground = true;
		reader.Start();
		Boot.Start(scene);
		int stepped = Boot.Run(frames, () =>
		{
			string line;
			if (input.TryPeek(out line) && Act(line))
			{
				input.TryDequeue(out line);
			}
			return false;
		}, true);
		Engine.Shutdown();
		UnityEngine.Debug.Log("[Host] stopped after " + stepped + " frames" + (Application.isQuitting ? " (quit)" : "") + "; scenes: " + string.Join(" -> ", Boot.Loaded));
		return 0;
	}

	// Before each frame, the player's next action; returns true once it is done:
	//   tap <object>                 the device's touch on that object: mouse button 0 for a frame, then the UI camera's
	//                                press, release and click (OnClick) on it
	//   type <object> <text>         the keyboard's text into that object's input field
	//   submit <object>              the keyboard's Enter on that object's input field (its onSubmit)
	//   key back                     the device's back key, down and up in one frame
	//   wait <seconds>               the player waits (on the clock: a paused game's time does not count)
	//   background <seconds>         the app goes to the background for that long and comes back
	// <object> is a name or a path from a root, with [n] after it for the n-th such shown object (1 = the first) in
	// hierarchy order. An object is acted on once it has been active (shown) for a frame; until then the action waits.
	// A tap also waits while the UI camera's touch is off (Util.SetCameraTouch), and touches nothing on an object whose
	// collider is off, as the camera's touch reaches only colliders that are on.
	public static bool Act(string line)
	{
		string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length < 2 || line.StartsWith("#"))
		{
			return true;
		}
		if (words[0] == "wait")
		{
			if (waitUntil == 0f)
			{
				waitUntil = Time.realtimeSinceStartup + float.Parse(words[1], CultureInfo.InvariantCulture);
			}
			if (Time.realtimeSinceStartup < waitUntil)
			{
				return false;
			}
			waitUntil = 0f;
			return true;
		}
		if (words[0] == "key" || words[0] == "background")
		{
			UnityEngine.Debug.Log("[Host] " + line);
			if (words[0] == "key" && words[1] == "back")
			{
				Input.keysDown.Add(KeyCode.Escape);
				Input.keysUp.Add(KeyCode.Escape);
			}
			else if (words[0] == "background")
			{
				Engine.Broadcast("OnApplicationPause", true);
				Thread.Sleep(TimeSpan.FromSeconds(float.Parse(words[1], CultureInfo.InvariantCulture)));
				Engine.Broadcast("OnApplicationPause", false);
			}
			return true;
		}
		GameObject go = Find(words[1]);
		if (go == null || go != seen)
		{
			seen = go;
			return false;
		}
		UICamera camera = UICamera.eventHandler;
		if (words[0] == "tap" && camera != null && !camera.useTouch)
		{
			return false;
		}
		if (words[0] == "tap" && !Input.mouseHeld[0])
		{
			// As the engine reports a touch on a device: mouse button 0 goes down (anyKeyDown) and is held for the coming
			// frame, at the object's place on the screen; the UI camera's events follow, and the button is up again.
			Input.mouseDown[0] = Input.mouseHeld[0] = true;
			Camera eye = UICamera.mainCamera;
			if (eye != null)
			{
				Input.mousePosition = eye.WorldToScreenPoint(go.transform.position);
			}
			return false;
		}
		Input.mouseHeld[0] = false;
		UnityEngine.Debug.Log("[Host] " + line);
		UIInput field = go.GetComponent<UIInput>();
		Collider collider = go.GetComponent<Collider>();
		if (words[0] == "tap" && collider != null && !collider.enabled)
		{
			UnityEngine.Debug.Log("[Host] nothing is touched: " + words[1] + "'s collider is off");
		}
		else if (words[0] == "tap")
		{
			// As the UI kit's camera sends a touch: press, release, then click.
			UICamera.Notify(go, "OnPress", true);
			UICamera.Notify(go, "OnPress", false);
			UICamera.Notify(go, "OnClick", null);
		}
		else if (words[0] == "type" && field != null)
		{
			field.value = words.Length > 2 ? words[2] : "";
		}
		else if (words[0] == "submit" && field != null)
		{
			field.Submit();
		}
		seen = null;
		return true;
	}

	// The n-th active object (path[n], 1 = the first; no [n]: the first) whose name is that name or whose path from its
	// root ends with that path, in hierarchy order: roots in the order made, children in their order.
	public static GameObject Find(string path)
	{
		int n = 1;
		int open = path.LastIndexOf('[');
		if (open > 0 && path.EndsWith("]"))
		{
			n = int.Parse(path.Substring(open + 1, path.Length - open - 2), CultureInfo.InvariantCulture);
			path = path.Substring(0, open);
		}
		foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).OrderBy(t => t.gameObject.GetInstanceID()))
		{
			foreach (Transform t in root.GetComponentsInChildren<Transform>())
			{
				string full = t.name;
				for (Transform p = t.parent; p != null; p = p.parent)
				{
					full = p.name + "/" + full;
				}
				if ((full == path || full.EndsWith("/" + path)) && --n == 0)
				{
					return t.gameObject;
				}
			}
		}
		return null;
	}
}
