// Stand-in for the UI kit (NGUI): SpringPanel, eases a panel's position to a target on the frame loop.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null)
		{
			sp = go.AddComponent<SpringPanel>();
		}
		sp.MoveSpring(pos, strength);
		return sp;
	}

	public void MoveSpring(Vector3 pos, float strength)
	{
		target = pos;
		this.strength = strength;
		onFinished = null;
		enabled = true;
	}

	protected void Update()
	{
		if (mPanel == null)
		{
			mPanel = GetComponent<UIPanel>();
		}
		Vector3 before = transform.localPosition;
		// Steps by the scaled Time.deltaTime, so the spring halts at time scale 0; the kit's
		// SpringPanel steps by RealTime.deltaTime.
		Vector3 after = Vector3.Lerp(before, target, NGUIMath.SpringLerp(strength, Time.deltaTime));
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done)
		{
			after = target;
		}
		transform.localPosition = after;
		if (mPanel != null)
		{
			Vector3 d = after - before;
			Vector2 co = mPanel.clipOffset;
			mPanel.clipOffset = new Vector2(co.x - d.x, co.y - d.y);
		}
		if (done)
		{
			enabled = false;
			if (onFinished != null)
			{
				onFinished();
			}
		}
	}
}
