// Stand-in for the UI kit (NGUI): UIProgressBar, keeps a value from 0 to 1 and runs onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	// The bar whose onChange delegates are running.
	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;
	[SerializeField] protected float mAlpha = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v)
			{
				return;
			}
			mValue = v;
			if (current == null)
			{
				current = this;
				try
				{
					EventDelegate.Execute(onChange);
				}
				finally
				{
					current = null;
				}
			}
		}
	}

	// The bar's opacity, passed on to its widgets.
	public float alpha
	{
		get { return mAlpha; }
		set
		{
			mAlpha = value;
			if (foregroundWidget != null)
			{
				foregroundWidget.alpha = value;
			}
			if (backgroundWidget != null)
			{
				backgroundWidget.alpha = value;
			}
		}
	}
}
