// Stand-in for the UI kit (NGUI): UIWidget, a drawn rectangle that keeps its colour, size and depth (draws nothing).
using UnityEngine;

public class UIWidget : UIRect
{
	public delegate void OnDimensionsChanged();

	// Called when the widget's size or content changes.
	public OnDimensionsChanged onChange;

	public bool autoResizeBoxCollider;

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth;

	// Nothing is drawn, so no widget has a draw call.
	public UIDrawCall drawCall
	{
		get { return null; }
	}

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { SetDimensions(value, mHeight); }
	}

	public int height
	{
		get { return mHeight; }
		set { SetDimensions(mWidth, value); }
	}

	public Vector2 localSize
	{
		get { return new Vector2(mWidth, mHeight); }
	}

	public virtual Texture mainTexture
	{
		get { return null; }
		set { }
	}

	public void SetDimensions(int w, int h)
	{
		if (mWidth == w && mHeight == h)
		{
			return;
		}
		mWidth = w;
		mHeight = h;
		if (onChange != null)
		{
			onChange();
		}
	}
}

// Stand-in for the UI kit's draw call: nothing is rendered, it only keeps a render queue.
public class UIDrawCall
{
	public int renderQueue;
}
