using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

// Parts of the game that run on the engine's frame loop by themselves: sprite motion playback, the local sound player's
// exclusive sounds and the skill cut-in's timed sequence.
[Collection("Engine")]
public class EnginePartsTests
{
	static AnimationClip Clip(string name)
	{
		return new AnimationClip { name = name, length = 1f, wrapMode = WrapMode.Loop };
	}

	// A sprite with the given motions, each played by the clip of that name.
	static SpriteAnimator Sprite(out Animation anim, params (SpriteAniName.E_TYPE motion, string clip)[] motions)
	{
		GameObject go = new GameObject("sprite");
		anim = go.AddComponent<Animation>();
		anim.clips = motions.Select(m => m.clip).Distinct().Select(Clip).ToArray();
		SpriteInfo info = go.AddComponent<SpriteInfo>();
		info.motionTable = new List<SpriteInfo.MOTION_DATA>();
		foreach ((SpriteAniName.E_TYPE motion, string clip) in motions)
		{
			info.motionTable.Add(new SpriteInfo.MOTION_DATA(motion, anim.GetClip(clip)));
		}
		return SpriteAnimator.CreateSpriteAnimator(info, null, anim);
	}

	// The in-game speed stays on the motions played after it is set, and on a frame reset.
	[Fact]
	public void SpriteSpeedStaysOnTheNextMotions()
	{
		UnityEngine.Engine.Reset();
		Animation anim;
		SpriteAnimator sprite = Sprite(out anim, (SpriteAniName.E_TYPE.Idle, "idle"), (SpriteAniName.E_TYPE.Walk, "walk"));
		sprite.Play(SpriteAniName.E_TYPE.Idle, false, false);
		sprite.SetSpeed(1.5f);
		sprite.Play(SpriteAniName.E_TYPE.Walk, false, false);
		Assert.Equal(1.5f, anim["walk"].speed);
		sprite.StopAndResetFrame();
		Assert.Equal(1.5f, anim["walk"].speed);
		UnityEngine.Engine.Reset();
	}

	// A clip shared by two motions, or reached by another clip's link, is one entry of the sprite's clips.
	[Fact]
	public void SpriteClipsAreBuiltOncePerName()
	{
		UnityEngine.Engine.Reset();
		Animation anim;
		SpriteAnimator sprite = Sprite(out anim, (SpriteAniName.E_TYPE.Attack, "attack"), (SpriteAniName.E_TYPE.Skill1, "attack"), (SpriteAniName.E_TYPE.Idle, "idle"));
		System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
		System.Collections.IDictionary motions = (System.Collections.IDictionary)typeof(SpriteAnimator).GetField("_dicMotionData", flags).GetValue(sprite);
		object Entry(SpriteAniName.E_TYPE motion) => ((System.Collections.IList)motions[motion])[0];
		Assert.Same(Entry(SpriteAniName.E_TYPE.Attack), Entry(SpriteAniName.E_TYPE.Skill1));

		SpriteInfo info = anim.GetComponent<SpriteInfo>();
		info.aniEventClips = new[] { new SpriteAniEventClip { clipName = "attack", linkedAniName = "idle" } };
		sprite = SpriteAnimator.CreateSpriteAnimator(info, null, anim);
		motions = (System.Collections.IDictionary)typeof(SpriteAnimator).GetField("_dicMotionData", flags).GetValue(sprite);
		object linked = Entry(SpriteAniName.E_TYPE.Attack).GetType().GetField("linkedAniData").GetValue(Entry(SpriteAniName.E_TYPE.Attack));
		Assert.Same(Entry(SpriteAniName.E_TYPE.Idle), linked);
		UnityEngine.Engine.Reset();
	}

	// When the done callback of an ending exclusive sound starts another exclusive sound, the other sounds playing are
	// faded down for the new one, not back up.
	[Fact]
	public void ExclusiveSoundStartedWhenOneEndsKeepsTheOthersDown()
	{
		UnityEngine.Engine.Reset();
		SoundMgrEfxLocal player = null;
		int started = 0;
		player = SoundMgrEfxLocal.Create(new GameObject("sound").transform, 1f, 1f, 10f, 10f, 0.3f, () => started++, () => player.PlayFX(3, new AudioClip(), true, true, Vector3.zero));
		// A long sound playing (the stand-in's one-shots are over at once), then an exclusive one, which ducks it.
		SoundPlayOnce other = SoundPlayOnce.Create(player.transform);
		Vector3 pos = Vector3.zero;
		other.Play(SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.FX, 1, new AudioClip(), 1f, ref pos, null);
		other.GetComponent<AudioSource>().loop = true;
		((List<SoundPlayOnce>)typeof(SoundMgrEfxLocal).GetField("_lstPlayingFX", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(player)).Add(other);
		player.PlayFX(2, new AudioClip(), true, true, Vector3.zero);
		// The exclusive sound ends; its done callback starts the next one.
		player.RestoreFromExclusiveSound();
		for (int i = 0; i < 30; i++)
		{
			UnityEngine.Engine.Step();
		}
		Assert.Equal(2, started);
		Assert.Equal(0.3f, other.GetComponent<AudioSource>().volume, 3);
		UnityEngine.Engine.Reset();
	}

	// The skill cut-in, once shown, closes by itself: its background bar collapses and its fade goes out.
	[Fact]
	public void SkillCutInClosesByItself()
	{
		UnityEngine.Engine.Reset();
		GameObject cut = new GameObject("SkillCut");
		cut.SetActive(false);
		foreach (string part in new[] { "Fade", "CutBack", "CutChar", "CutCharFade" })
		{
			GameObject go = new GameObject(part);
			go.transform.parent = cut.transform;
			go.AddComponent<TweenAlpha>();
		}
		cut.AddComponent<UI_SkillCutManager>();
		cut.SetActive(true);
		for (int i = 0; i < 120; i++)
		{
			UnityEngine.Engine.Step();
		}
		Assert.Equal(0f, cut.transform.FindChild("CutBack").localScale.y, 3);
		Assert.Equal(0f, cut.transform.FindChild("Fade").GetComponent<TweenAlpha>().value, 3);
		UnityEngine.Engine.Reset();
	}
}
