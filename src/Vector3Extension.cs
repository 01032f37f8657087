using UnityEngine;

/// <summary>
/// The game's extension calls on Vector3.
/// </summary>
public static class Vector3Extension
{
	/// <summary>
	/// True when the two points are at most Epsilon apart (the same test as SR_Global.bIsEqualFloat).
	/// </summary>
	public static bool bIsEqualFloat(this Vector3 vec1, Vector3 vec2, float Epsilon = 0.00001f)
	{
		return SR_Global.bIsEqualFloat(vec1, vec2, Epsilon);
	}
}
