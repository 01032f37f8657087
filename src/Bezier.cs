using UnityEngine;

/// <summary>
/// Cubic Bezier curve through four control points: it starts at the first, ends at the last and
/// is pulled toward the two in between.
/// </summary>
public class Bezier
{
	private Vector3 p0;
	private Vector3 p1;
	private Vector3 p2;
	private Vector3 p3;

	public Bezier(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3)
	{
		p0 = v0;
		p1 = v1;
		p2 = v2;
		p3 = v3;
	}

	/// <summary>
	/// The point at t from 0 (first point) to 1 (last point).
	/// </summary>
	public Vector3 GetPointAtTime(float t)
	{
		float u = 1f - t;
		float b0 = u * u * u;
		float b1 = 3f * u * u * t;
		float b2 = 3f * u * t * t;
		float b3 = t * t * t;

		return new Vector3(
			b0 * p0.x + b1 * p1.x + b2 * p2.x + b3 * p3.x,
			b0 * p0.y + b1 * p1.y + b2 * p2.y + b3 * p3.y,
			b0 * p0.z + b1 * p1.z + b2 * p2.z + b3 * p3.z);
	}
}
