/*
 * Tooltip shown and hidden with SetActive; subclasses can call startCheckAnyInput to close it on
 * the next key or touch press.
 */
using System.Collections;
using UnityEngine;

public class UI_TooltipBase : CachingMonoBehaviour
{
	public virtual void OpenTooltip()
	{
		SetActive(true);
	}


	public virtual void CloseTooltip()
	{
		SetActive(false);
	}


	protected void startCheckAnyInput()
	{
		StopAllCoroutines();
		StartCoroutine( co_CheckAnyInput() );
	}


	private IEnumerator co_CheckAnyInput()
	{
		while(true)
		{
			// Waiting a frame first keeps the press that opened the tooltip from closing it at
			// once.
			yield return null;

			//💡any input touched = close popup
			if(Input.anyKeyDown == true)
			{
				CloseTooltip();
				yield break;
			}
		}
	}


}
