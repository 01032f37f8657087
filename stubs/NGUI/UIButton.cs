// Stand-in for the UI kit (NGUI): UIButton, runs its onClick delegates when clicked, unless disabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	// The button whose onClick delegates are running.
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] bool mIsEnabled = true;

	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set
		{
			if (mIsEnabled == value)
			{
				return;
			}
			mIsEnabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	// Sent by UICamera.Notify(go, "OnClick", null).
	protected virtual void OnClick()
	{
		if (current != null || !isEnabled)
		{
			return;
		}
		current = this;
		try
		{
			EventDelegate.Execute(onClick);
		}
		finally
		{
			current = null;
		}
	}
}
