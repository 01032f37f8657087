/*
 * One guild buff slot in a list row, showing the buff's icon and level.
 */
using UnityEngine;

using BrivaFen;

/// <summary> UI_Guild_ListItem_BuffIcon.cs </summary>
public class UI_Guild_ListItem_BuffIcon : CachingMonoBehaviour
{
	[SerializeField] private UISprite Sprite_BuffIcon;
	[SerializeField] private UILabel Label_Level;

	protected override void OnDestroy()
	{
		Sprite_BuffIcon = null;
		Label_Level = null;
		base.OnDestroy();
	}

	public void SetBuffIcon(SGuild_Buff data)
	{
		// The slot reactivates itself, since the row hides unused slots and may reuse this one
		// later.
		SetActive(true);
		IconUtil.SetGuildBuffIcon(Sprite_BuffIcon, data.iBuffPID);
		Label_Level.text = data.iLevel.ToString();
	}
}	// UI_Guild_ListItem_BuffIcon.cs
