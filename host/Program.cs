// The start: runs the game from its first scene. Usage: Host [--frames N | --seconds S]; without either it runs until Application.Quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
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
		Boot.Start();
		int stepped = Boot.Run(frames, null, true);
		Engine.Shutdown();
		UnityEngine.Debug.Log("[Host] stopped after " + stepped + " frames" + (Application.isQuitting ? " (quit)" : "") + "; scenes: " + string.Join(" -> ", Boot.Loaded));
		return 0;
	}
}
