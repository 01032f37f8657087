using System;
using System.IO;
using UnityEngine;
using Xunit;

// What every test that starts the engine shares: a data folder of its own (a new install on the device, whatever an
// earlier run saved in the default one), and the player's hand.
public abstract class EngineTests : IDisposable
{
	protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "GameTests-" + Guid.NewGuid().ToString("N"));
	readonly string oldDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");

	protected EngineTests()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
		PlayerPrefs.Reload();
	}

	public virtual void Dispose()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", oldDataDir);
		try
		{
			Directory.Delete(dataDir, true);
		}
		catch (IOException)
		{
		}
	}

	// The player's tap on a shown object, as the host is told it: its name, with the [n] of its place among the shown
	// objects of that name.
	protected static string TapOn(GameObject go)
	{
		for (int n = 1; ; n++)
		{
			GameObject found = Program.Find(go.name + "[" + n + "]");
			Assert.True(found != null, go.name + " is not shown");
			if (found == go)
			{
				return "tap " + go.name + "[" + n + "]";
			}
		}
	}

	// The player's actions, each a line of the host's input (tap, type, submit, key, wait, background: host/Program.cs),
	// done as the host does them, one after another, each within 600 frames and followed by a frame.
	protected static void Play(params string[] actions)
	{
		foreach (string action in actions)
		{
			bool done = false;
			Boot.Run(600, () => done = Program.Act(action), true);
			Assert.True(done, "The player could not: " + action);
			Boot.Run(1);
		}
	}
}
