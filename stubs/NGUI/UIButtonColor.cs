// Stand-in for the UI kit (NGUI): UIButtonColor, a button's state with the colour of each state applied to its target widget.
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;
	public float duration = 0.2f;

	[SerializeField] protected State mState = State.Normal;
	[SerializeField] protected Color mDefaultColor = Color.white;
	protected bool mDefaultColorSet;

	public State state
	{
		get { return mState; }
		set { SetState(value, false); }
	}

	// The colour of the normal state (the target widget's colour when first asked).
	public Color defaultColor
	{
		get
		{
			if (!mDefaultColorSet)
			{
				UIWidget w = TargetWidget();
				if (w != null)
				{
					mDefaultColor = w.color;
				}
				mDefaultColorSet = true;
			}
			return mDefaultColor;
		}
		set
		{
			mDefaultColor = value;
			mDefaultColorSet = true;
			if (mState == State.Normal)
			{
				ApplyColor(value);
			}
		}
	}

	public virtual void SetState(State state, bool immediate)
	{
		Color c = defaultColor;
		mState = state;
		switch (state)
		{
			case State.Hover: c = hover; break;
			case State.Pressed: c = pressed; break;
			case State.Disabled: c = disabledColor; break;
		}
		ApplyColor(c);
	}

	protected UIWidget TargetWidget()
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		return go.GetComponent<UIWidget>();
	}

	void ApplyColor(Color c)
	{
		if (tweenTarget == null)
		{
			return;
		}
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w != null)
		{
			w.color = c;
		}
	}
}
