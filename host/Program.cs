// The start: runs the game from its first scene. Usage: Host [--frames N | --seconds S]; without either it runs until Application.Quit.
// The player's input comes from standard input, one action a line (see Act).
using System;
using System.Collections.Concurrent;
using System.Globalization;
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
		Boot.Start();
		int stepped = Boot.Run(frames, () => { Act(); return false; }, true);
		Engine.Shutdown();
		UnityEngine.Debug.Log("[Host] stopped after " + stepped + " frames" + (Application.isQuitting ? " (quit)" : "") + "; scenes: " + string.Join(" -> ", Boot.Loaded));
		return 0;
	}

	// Before each frame, the player's next action, once it can be done:
	//   tap <object name or path>             the UI camera's click (OnClick) on that object
	//   type <object name or path> <text>     the keyboard's text into that object's input field
	//   wait <seconds>                        the player waits
	// An object is acted on once it has been active (shown) for a frame; until then the action waits.
	static void Act()
	{
		string line;
		if (!input.TryPeek(out line) || Time.time < waitUntil)
		{
			return;
		}
		string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length < 2 || line.StartsWith("#"))
		{
			input.TryDequeue(out line);
			return;
		}
		if (words[0] == "wait")
		{
			waitUntil = Time.time + float.Parse(words[1], CultureInfo.InvariantCulture);
			input.TryDequeue(out line);
			return;
		}
		GameObject go = Find(words[1]);
		if (go == null || go != seen)
		{
			seen = go;
			return;
		}
		UnityEngine.Debug.Log("[Host] " + line);
		if (words[0] == "tap")
		{
			UICamera.Notify(go, "OnClick", null);
		}
		else if (words[0] == "type" && go.GetComponent<UIInput>() != null)
		{
			go.GetComponent<UIInput>().value = words.Length > 2 ? words[2] : "";
		}
		seen = null;
		input.TryDequeue(out line);
	}

	// The first active object of that name, or whose path from its root ends with that path.
	static GameObject Find(string path)
	{
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			string full = t.name;
			for (Transform p = t.parent; p != null; p = p.parent)
			{
				full = p.name + "/" + full;
			}
			if (t.gameObject.activeInHierarchy && (full == path || full.EndsWith("/" + path)))
			{
				return t.gameObject;
			}
		}
		return null;
	}
}
