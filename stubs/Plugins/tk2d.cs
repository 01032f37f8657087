// Stand-in for 2D Toolkit (tk2d): camera, sprite, sprite collection and a sprite animator that reports when its clip ends.
using System;
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public int nativeResolutionWidth = 1280;
	public int nativeResolutionHeight = 720;

	public Camera ScreenCamera
	{
		get
		{
			Camera cam = GetComponent<Camera>();
			if (cam == null)
			{
				cam = gameObject.AddComponent<Camera>();
			}
			return cam;
		}
	}
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public int spriteId;
	public string spriteName;

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}

	/// <summary>
	/// Only stores the name and leaves spriteId as it was, whereas the real tk2d sprite looks the
	/// name up in its collection and switches spriteId to it.
	/// </summary>
	public void SetSprite(string newSpriteName)
	{
		spriteName = newSpriteName;
	}
}

[Serializable]
public class tk2dSpriteAnimationClip
{
	public string name;
	public int frameCount;
	public float fps = 30f;
	public bool loop;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip DefaultClip;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	tk2dSpriteAnimationClip current;
	float clipTime;
	bool playing;

	// Plays the default clip from its first frame.
	public void Play()
	{
		current = DefaultClip;
		clipTime = 0f;
		playing = true;
	}

	void Update()
	{
		if (!playing)
		{
			return;
		}
		clipTime += Time.deltaTime;
		if (current != null && (current.loop || (current.fps > 0f && clipTime < current.frameCount / current.fps)))
		{
			return;
		}
		playing = false;
		if (AnimationCompleted != null)
		{
			AnimationCompleted(this, current);
		}
	}
}
