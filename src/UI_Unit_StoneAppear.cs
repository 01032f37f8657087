/*
 * A scroll cell for one stage where a summon stone can be obtained, always looked up in the heroic
 * campaign mode. SetStoneAppear stores the stage and stone ids and reads whether the stage is
 * cleared. It then shows the boss icon, a one-based chapter number and the stage name, with the
 * lock shown only while uncleared. OnClickAppear hands the stored ids and clear state to the
 * adventure manager.
 */
using UnityEngine;
using System.Text;

public class UI_Unit_StoneAppear : UIScrollCell
{
	private const Info_Map.EGAME_MODE_TYPE c_StoneAppearGameMode = Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;

	[SerializeField] private UITexture Tex_StageChar;
	[SerializeField] private UISprite Sprite_Element;

	[SerializeField] private UILabel Label_Chapter;
	[SerializeField] private UILabel Label_Stage;

	[SerializeField] private GameObject Sprite_Lock;

	private int _iStagePID;
	private int _iStonePID;
	private bool _isClearedStage;

	protected override void OnDestroy()
	{
		Tex_StageChar = null;
		Sprite_Element = null;

		Label_Chapter = null;
		Label_Stage = null;

		Sprite_Lock = null;

		base.OnDestroy();
	}

	public void SetStoneAppear(int stagePID, int stonePID)
	{
		_iStagePID = stagePID;
		_iStonePID = stonePID;
		_isClearedStage = MonoSingleton<Info_Manager>.instance.Map.IsClearStage(c_StoneAppearGameMode, _iStagePID);

		Info_Map.Master_Stage masterStageInfo = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(c_StoneAppearGameMode, _iStagePID);

		IconUtil.SetCharIcon(Tex_StageChar, masterStageInfo.iBossPID, Sprite_Element);
		// Chapter index is zero-based, so index 0 is shown as 1 before the localized suffix.
		Label_Chapter.text = string.Format("{0} {1}", masterStageInfo.iChapterIndex + 1, MonoSingleton<Info_Manager>.instance.String.GetString("Unit20")); // 20 : 장.

		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Stage, masterStageInfo.StageNameKey);

		Sprite_Lock.SetActive(!_isClearedStage);
	}

	public void OnClickAppear()
	{
		UI_Adventure_Manager.SetAndMoveAppearPlace(c_StoneAppearGameMode, _isClearedStage, _iStonePID, _iStagePID, -1, Info_Map.eAPPEARPLACE.SUMMONSTONE);
	}
}
