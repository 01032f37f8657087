// Stand-in for the UI kit (NGUI): NGUIMath, the spring easing used by scrolling.
using UnityEngine;

public static class NGUIMath
{
	// The fraction of the way to go this frame for a spring of the given strength.
	public static float SpringLerp(float strength, float deltaTime)
	{
		if (deltaTime > 1f)
		{
			deltaTime = 1f;
		}
		return 1f - Mathf.Exp(-strength * deltaTime);
	}

	// from moved toward to by a spring of the given strength over deltaTime.
	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return Vector3.Lerp(from, to, SpringLerp(strength, deltaTime));
	}
}
