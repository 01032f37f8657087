// Stand-in for the UI kit (NGUI): UIScrollView, moves its panel's content (plain moves, no momentum).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public Movement movement = Movement.Horizontal;

	UIPanel mPanel;
	Vector3 mStartPosition;
	Vector2 mStartClipOffset;
	bool mStartKept;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
			{
				mPanel = GetComponent<UIPanel>();
				if (mPanel == null)
				{
					mPanel = gameObject.AddComponent<UIPanel>();
				}
			}
			return mPanel;
		}
	}

	protected void Awake()
	{
		KeepStart();
	}

	void KeepStart()
	{
		if (mStartKept)
		{
			return;
		}
		mStartKept = true;
		mStartPosition = transform.localPosition;
		mStartClipOffset = panel.clipOffset;
	}

	// Back to where the content started.
	public void ResetPosition()
	{
		KeepStart();
		transform.localPosition = mStartPosition;
		panel.clipOffset = mStartClipOffset;
	}

	// Moves the content by a local offset; the clip region moves the other way.
	public void MoveRelative(Vector3 relative)
	{
		KeepStart();
		transform.localPosition = transform.localPosition + relative;
		Vector2 co = panel.clipOffset;
		panel.clipOffset = new Vector2(co.x - relative.x, co.y - relative.y);
	}

	public void MoveAbsolute(Vector3 absolute)
	{
		MoveRelative(absolute);
	}
}
