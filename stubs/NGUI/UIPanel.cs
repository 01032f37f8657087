// Stand-in for the UI kit (NGUI): UIPanel, a clipped area of widgets; keeps alpha, depth, sorting, render queue and clip region.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue
	{
		Automatic,
		StartAt,
		Explicit,
	}

	public delegate void OnClippingMoved(UIPanel panel);

	// The enabled panels.
	public static List<UIPanel> list = new List<UIPanel>();

	public OnClippingMoved onClipMove;
	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth;
	[SerializeField] int mSortingOrder;
	[SerializeField] Vector2 mClipOffset;
	[SerializeField] Vector4 mClipRange;
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int sortingOrder
	{
		get { return mSortingOrder; }
		set { mSortingOrder = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset == value)
			{
				return;
			}
			mClipOffset = value;
			if (onClipMove != null)
			{
				onClipMove(this);
			}
		}
	}

	// Centre x, y and size z, w of the clip region, before the clip offset.
	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	public Vector4 finalClipRegion
	{
		get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); }
	}

	public float width
	{
		get { return GetViewSize().x; }
	}

	public float height
	{
		get { return GetViewSize().y; }
	}

	// Corners of the clip region in the panel's space: bottom-left, top-left, top-right, bottom-right.
	public Vector3[] localCorners
	{
		get
		{
			Vector4 r = finalClipRegion;
			float x0 = r.x - r.z * 0.5f;
			float y0 = r.y - r.w * 0.5f;
			float x1 = x0 + r.z;
			float y1 = y0 + r.w;
			return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
		}
	}

	public Vector2 GetViewSize()
	{
		if (mClipRange.z == 0f && mClipRange.w == 0f)
		{
			return new Vector2(Screen.width, Screen.height);
		}
		return new Vector2(mClipRange.z, mClipRange.w);
	}

	// Sets the clip region from its centre and size.
	public void SetRect(float x, float y, float width, float height)
	{
		mClipRange = new Vector4(x, y, width, height);
	}

	// Nothing is drawn, so there is nothing to rebuild.
	public void Refresh()
	{
	}

	protected virtual void OnEnable()
	{
		if (!list.Contains(this))
		{
			list.Add(this);
		}
	}

	protected virtual void OnDisable()
	{
		list.Remove(this);
	}
}
