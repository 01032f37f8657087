// Stand-in for the UI kit (NGUI): UIToggle, an on/off value with onChange; turning one toggle of a group on turns the others off.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	// The enabled toggles.
	public static List<UIToggle> list = new List<UIToggle>();

	// The toggle whose onChange delegates are running.
	public static UIToggle current;

	public int group;
	public bool startsActive;
	public bool optionCanBeNone;
	public UIWidget activeSprite;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive;
	bool mValueSet;

	public bool value
	{
		get { return mValueSet ? mIsActive : startsActive; }
		set { Set(value); }
	}

	protected void OnEnable()
	{
		if (!list.Contains(this))
		{
			list.Add(this);
		}
	}

	protected void OnDisable()
	{
		list.Remove(this);
	}

	protected void Start()
	{
		if (!mValueSet)
		{
			mIsActive = startsActive;
			mValueSet = true;
			ShowState();
		}
	}

	// Sent by UICamera.Notify(go, "OnClick", null): flips the value (a grouped toggle that is on stays on
	// unless the group may have none on).
	protected void OnClick()
	{
		if (!enabled)
		{
			return;
		}
		if (value && group != 0 && !optionCanBeNone)
		{
			return;
		}
		value = !value;
	}

	public void Set(bool state)
	{
		bool was = value;
		mValueSet = true;
		if (was == state)
		{
			mIsActive = state;
			return;
		}
		mIsActive = state;
		if (state && group != 0)
		{
			foreach (UIToggle other in list.ToArray())
			{
				if (other != this && other != null && other.group == group && other.value)
				{
					other.Set(false);
				}
			}
		}
		ShowState();
		UIToggle prev = current;
		current = this;
		try
		{
			EventDelegate.Execute(onChange);
		}
		finally
		{
			current = prev;
		}
	}

	void ShowState()
	{
		if (activeSprite != null)
		{
			activeSprite.alpha = mIsActive ? 1f : 0f;
		}
	}

	public static UIToggle GetActiveToggle(int group)
	{
		foreach (UIToggle t in list)
		{
			if (t != null && t.group == group && t.value)
			{
				return t;
			}
		}
		return null;
	}
}
