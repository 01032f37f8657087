/*
 * Fills the arena rank-up popup with the reached grade point, the next grade point and the
 * first-reward amounts. It then opens the shared level-up popup with the RANK type.
 */
using UnityEngine;

public class UI_LevelUp_Rank_Popup : UI_LevelUp_Base
{
	[SerializeField]	private UILabel	Label_Point = null;
	[SerializeField]	private UILabel Label_NextPoint = null;
	[SerializeField]	private UILabel Label_Dia = null;
	[SerializeField]	private UILabel Label_ArenaCoin = null;
	

	protected override void OnDestroy()
	{
		Label_Point = null;
		Label_NextPoint = null;
		Label_Dia = null;
		Label_ArenaCoin = null;

		base.OnDestroy();
	}

	public void SetRankupInfo(Info_Reward.SArenaReward reward, Info_Reward.SArenaReward nextreward)
	{
		Label_Point.text = reward.GradeMin.ToString();
		// A next grade minimum of zero or less shows "-" instead of a number.
		if (nextreward.GradeMin > 0 )
			Label_NextPoint.text = nextreward.GradeMin.ToString();
		else
			Label_NextPoint.text = "-";
		
		// FirstReward must have at least two entries: index 0 fills Label_Dia and index 1 fills
		// Label_ArenaCoin.
		Label_Dia.text = reward.FirstReward[0].ItemQuantity.ToString();
		Label_ArenaCoin.text = reward.FirstReward[1].ItemQuantity.ToString();

		SetActive(true);
		UI_PopupManager.instance.Popup_LevelUp.OpenLevelUpPopup(UI_LevelUp_Popup.ELEVELUP_TYPE.RANK);
	}
}
