/*
 * Scroll cell for one stage where an item can be obtained. SetAppearPlace stores the game mode,
 * stage, item and needed quantity and fills the cell from stage data. It splits the localized
 * stage name into two labels, looks up the clear state for the mode, shows the boss icons and dims
 * uncleared stages. onClicked passes the stored values to UI_Adventure_Manager and only moves
 * there if that call returns true.
 */
using UnityEngine;


public class UI_Equip_AppearPlace : UIScrollCell
{
	[SerializeField]	private UILabel		Label_Stage = null;
	[SerializeField]	private UILabel		Label_StageName = null;
	[SerializeField]	private UIWidget	wg_Place = null;
	[SerializeField]	private UITexture	Tex_Icon = null;
	[SerializeField]	private UISprite	Sprite_Element = null;
	[SerializeField]	private UISprite	Sprite_Class = null;

	// 클리어한 층인지 아닌지
	bool _bStageCleared = false;

	Info_Map.EGAME_MODE_TYPE _eGameMode;
	int iStagePID;
	int iItemPID;
	int iNeedQty;

	protected override void OnDestroy()
	{
		Label_Stage = null;
		Label_StageName = null;
		wg_Place = null;
		Tex_Icon = null;
		Sprite_Element = null;
		Sprite_Class = null;

		base.OnDestroy();
	}

	public void SetAppearPlace(Info_Map.EGAME_MODE_TYPE gameMode, int stagePID, int itemPID, int needQty)
	{
		// Reset first so that a cell reused for another stage does not keep the previous clear
		// state.
		_bStageCleared = false;

		_eGameMode = gameMode;
		iStagePID = stagePID;
		iItemPID = itemPID;
		iNeedQty = needQty;

		// GetStageInfo must return a stage here, because its name key and Monster are used without
		// a null check.
		Info_Map.Master_Stage stageInfo = Info_Manager.instance.Map.GetStageInfo(_eGameMode, iStagePID);

		// 스테이지 이름
		string sStageName = stageInfo.StageNameKey;
		
		// 로컬라이징 키 (일반 [3-30] 보스이름)
		string sStageLocalize = Info_Manager.instance.String.GetString(sStageName);
		
		// Splits at the last ']'. For "[3-30] Boss" the index is 5, so Label_Stage gets "[3-30]"
		// and Label_StageName gets " Boss". With no ']' the index is -1, so Label_Stage is empty
		// and Label_StageName gets the whole string.
		int index = sStageLocalize.LastIndexOf(']');

		Label_Stage.text		= sStageLocalize.Substring(0, index + 1);
		Label_StageName.text	= sStageLocalize.Substring(index + 1, sStageLocalize.Length - 1 - index);

		// Only e_GameMode_Nomal reads the normal clear dictionary; every other mode is checked
		// against the hero clear dictionary.
		if (_eGameMode == Info_Map.EGAME_MODE_TYPE.e_GameMode_Nomal)
		{
			_bStageCleared = Info_Manager.instance.Map.dicStageNomalClear.ContainsKey(iStagePID);
		}
		else
		{
			_bStageCleared = Info_Manager.instance.Map.dicStageHeroClear.ContainsKey(iStagePID);
		}

		// 보스 몬스터 PID
		Info_Char.Master_Char bossMonster = stageInfo.Monster.BossMonsterChar;
		if (bossMonster != null)
		{
			// Class
			IconUtil.SetCharClassIcon(Sprite_Class, bossMonster.CardType.JobClassType);
			// Attr
			IconUtil.SetCharElementIcon(Sprite_Element, bossMonster.CardType.AttrType, false);

			// 캐릭터 아이콘
			IconUtil.SetCharIcon(Tex_Icon, bossMonster.PID, false);
		}
		else
		{
			// With no boss character, all three icon textures are cleared so no icon from an
			// earlier use of the cell stays visible.
			Sprite_Class.mainTexture = null;
			Sprite_Element.mainTexture = null;
			Tex_Icon.mainTexture = null;
		}

		// Uncleared stages are drawn at 0.2 alpha with a darker name colour; cleared ones are
		// drawn at full alpha with a lighter name colour.
		if (_bStageCleared == false)
		{
			wg_Place.alpha = 0.2f;
			Label_StageName.color = new Color32(84, 65, 50, 255);
		}
		else
		{
			wg_Place.alpha = 1.0f;
			Label_StageName.color = new Color32(167, 141, 95, 255);
		}
	}

	// 클릭하면 출현 장소로 이동
	protected override void onClicked()
	{
		// UI_Adventure_Manager decides from the stored values whether a move is allowed, and the
		// cell moves only when that call returns true.
		if (UI_Adventure_Manager.SetAppearPlace(_eGameMode, _bStageCleared, iItemPID, iStagePID, iNeedQty))
		{
			UI_Adventure_Manager.MoveToAppearPlace(_eGameMode);
		}
	}
}
