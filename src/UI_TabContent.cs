/*
 * Content behind a tab; only SetSelected must be implemented, and the other hooks do nothing by
 * default.
 */
using UnityEngine;

public abstract class UI_TabContent : CachingMonoBehaviour
{
	public virtual void Init()
	{
	}


	public virtual void Refresh()
	{
	}


	public virtual void NotifyPanelClosed()
	{
	}
	
	public abstract void SetSelected(bool bSelected);
}
