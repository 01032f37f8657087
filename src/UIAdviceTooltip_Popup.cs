/*
 * Shared popup that shows text on a background sized to fit it. Each open pushes the popup onto
 * the popup manager's call stack, sets its position, fills the label with free resizing, and sizes
 * the background to at least 450x180 or the label size plus 40. CheckSize then caps the label at
 * width 1200, shrinking its content, with a 1240-wide background. The close callback runs at most
 * once, on ClosePopup, before the base close.
 */
using UnityEngine;
using System;

public class UIAdviceTooltip_Popup : PopupBase {
	
	public delegate void	delClose();
	
	private UISprite	Sprite_Background;
	private UILabel		Label_Text;
	
	delClose			delcloseAlpha = null;
	
	
    void Awake()
	{
		Label_Text				= transform.FindChild("Button_Popup/Label"		).GetComponent<UILabel>();
		Sprite_Background		= transform.FindChild("Button_Popup/Background"	).GetComponent<UISprite>();
		// Starts hidden after caching the child references; the open methods activate it.
		gameObject.SetActive(false);
	}
	protected override void OnDestroy()
	{
		Sprite_Background		= null;
		Label_Text				= null;
		base.OnDestroy();
	}

	//--------------------------------------------------------------
	public void OpenPopup(string text, Vector3 pos, delClose del = null)
	{
		MonoSingleton<UI_PopupManager>.instance.PushCallStack( this );
		transform.localPosition = pos;
		delcloseAlpha			= del;
		Label_Text.overflowMethod	= UILabel.Overflow.ResizeFreely;
		
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Text, text);
		
		// Example: a label measuring 600x100 gives a background of 640x180, since only the width
		// exceeds its minimum.
		int textWidth	= 450;
		int textHeight	= 180;
		
		if ( Label_Text.localSize.x > 450.0f )
		{
			textWidth	= (int)Label_Text.localSize.x + 40;
		}
		
		if ( Label_Text.localSize.y > 180.0f )
		{
			textHeight	= (int)Label_Text.localSize.y + 40;
		}
		
		Sprite_Background.GetComponent<UIWidget>().SetDimensions(textWidth, textHeight);
		gameObject.SetActive( true );
		CheckSize();
	}
	public void OpenPopup_World(string text, Vector3 worldpos, Vector3 padding, delClose del = null)
	{
		MonoSingleton<UI_PopupManager>.instance.PushCallStack( this );
		// The world position is applied first, then padding is added to the local position, so
		// padding is in the parent's space.
		cachingTR.position		= worldpos;
		cachingTR.localPosition += padding;
		delcloseAlpha			= del;
		Label_Text.overflowMethod	= UILabel.Overflow.ResizeFreely;
		
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Text, text);
		
		int textWidth	= 450;
		int textHeight	= 180;
		
		if ( Label_Text.localSize.x > 450.0f )
		{
			textWidth	= (int)Label_Text.localSize.x + 40;
		}
		
		if ( Label_Text.localSize.y > 180.0f )
		{
			textHeight	= (int)Label_Text.localSize.y + 40;
		}
		
		Sprite_Background.GetComponent<UIWidget>().SetDimensions(textWidth, textHeight);
		cachingGO.SetActive( true );
		CheckSize();
	}
	//--------------------------------------------------------------
	public override void ClosePopup()
	{
		if (delcloseAlpha!=null)
		{
			this.delcloseAlpha();
			// Cleared after the call so a later close does not fire the same callback again.
			delcloseAlpha = null;
		}
		
		base.ClosePopup();
	}
	//--------------------------------------------------------------
	
	void CheckSize()
	{
		// Keeps the same 40 margin used above: a 1500-wide label becomes 1200 with a 1240-wide
		// background, while the height is unchanged.
		if ( Label_Text.width > 1200)
		{
			Label_Text.overflowMethod	= UILabel.Overflow.ShrinkContent;
			Label_Text.SetDimensions(1200, Label_Text.height);
			Sprite_Background.GetComponent<UIWidget>().SetDimensions(1240, Sprite_Background.height);
		}
		else
		{
			Label_Text.overflowMethod	= UILabel.Overflow.ResizeFreely;
		}
	}
	//--------------------------------------------------------------
}
