/*
 * A list cell for one stage, shown with the stage's boss icon and name. SetData looks up the stage
 * by game mode and stage ID. It greys the cell out when the player has not cleared that stage, and
 * records the locked state by zeroing the stored stage ID. onClicked reads that ID back: a locked
 * cell shows a toast, and an unlocked one resets the appear-place info and opens the adventure
 * entry panel for the stored mode.
 */
using UnityEngine;
using Def;

public class UI_UnitItemTakePlace : UIScrollCell
{
	UILabel	Label_Place;
	UITexture Tex_Char;
	UISprite Sprite_Element;

	Info_Map.EGAME_MODE_TYPE	_eGameMode;
	int _iStagePID;

	protected override void onInit()
	{
		var Background = cachingTR.FindChild( "Background" );
		Label_Place = Background.FindChild( "Label" ).GetComponent<UILabel>();

		var Boss = Background.FindChild( "Boss" );

		Tex_Char = Boss.FindChild( "Tex_Char" ).GetComponent<UITexture>();
		Sprite_Element = Boss.FindChild( "Sprite_Element" ).GetComponent<UISprite>();
	}
	protected override void OnDestroy()
	{
		Label_Place = null;
		Tex_Char = null;
		Sprite_Element = null;

		base.OnDestroy();
	}

	public void SetData( Info_Map.EGAME_MODE_TYPE gameMode, int stagePID )
	{
		_eGameMode = gameMode;
		_iStagePID = stagePID;

		Info_Map.Master_Stage stageInfo = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo( _eGameMode, _iStagePID );
		AsyncTextureLink linker = asyncTextureLinker;
		// With no linker the boss icon and element sprite keep whatever they showed before; the
		// name and colours below are still updated.
		if( linker != null ) linker.SetCharIcon( Tex_Char, stageInfo.iBossPID, Sprite_Element, null, false );

		MonoSingleton<Info_Manager>.instance.String.SetLabel( Label_Place, stageInfo.StageNameKey );
		bool isClear = false;
		// NOMAL checks the normal-clear dictionary, and every other mode checks the hero-clear
		// dictionary, both keyed by stage ID.
		if( _eGameMode == Info_Map.EGAME_MODE_TYPE.NOMAL )
		{
			isClear = MonoSingleton<Info_Manager>.instance.Map.dicStageNomalClear.ContainsKey( _iStagePID );
		}
		else
		{
			isClear = MonoSingleton<Info_Manager>.instance.Map.dicStageHeroClear.ContainsKey( _iStagePID );
		}//endif;

		if( isClear )
		{
			Tex_Char.color = Color.white;
			Sprite_Element.color = Color.white;
			Label_Place.color = Color.white;
		}
		else
		{
			// Zeroing the stored ID is how onClicked knows this stage is locked.
			_iStagePID = 0;
			// Mid grey (0.5, 0.5, 0.5) is applied to the icon, element sprite and label alike.
			Color disableColor = new Color( 0.5f, 0.5f, 0.5f );
			Tex_Char.color = disableColor;
			Sprite_Element.color = disableColor;
			Label_Place.color = disableColor;
		}//endif;
	}

	protected override void onClicked()
	{
		if( _iStagePID == 0 )
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg( UI_MsgBoxManager.EBOX_TYPE.BOX, "Toast14" );
			return;
		}

		// Both branches make the same call, so the reset runs for every mode before the panel
		// opens.
		switch( _eGameMode )
		{
			case Info_Map.EGAME_MODE_TYPE.NOMAL:
				{
					MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
					break;
				}
			default:
				{
					MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
					break;
				}
		}

		MonoSingleton<PanelManager>.instance.OpenPanel( PanelManager.EPANEL.ADVENTURE_ENTER, false );
		UI_Adventure_Manager.SetAdventure( _eGameMode );
	}
}
