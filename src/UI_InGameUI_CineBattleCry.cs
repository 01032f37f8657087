/*
 * Shows an in-game panel during a battle-cry cinematic. Load instantiates the panel prefab, and
 * init parents it hidden under the given transform. The manager calls OnCineBattleCryEfxStart to
 * show the skill tooltip and an opt-out toggle. It later calls OnCineBattleCryEfxFinish, which
 * turns the feature off in the options if the toggle was checked, then hides the panel. Skipping
 * routes through the manager's force-quit.
 */
using UnityEngine;

public class UI_InGameUI_CineBattleCry : CachingMonoBehaviour
{
	public static UI_InGameUI_CineBattleCry Load(Transform trParent)
	{
		UI_InGameUI_CineBattleCry ret = null;

		GameObject go = SR_Global.Resource_Load_Test("Prefab/UI/InGame/Panel/Panel_CineBattleCry") as GameObject;

		if (go != null)
		{
			GameObject instance = GameObject.Instantiate(go) as GameObject;
			ret = instance.GetComponent<UI_InGameUI_CineBattleCry>();
			ret.init(trParent);
		}

		return ret;
	}

	void init(Transform trParent)
	{
		Transform tr    = cachingTR;
		tr.parent       = trParent;
		tr.localPosition= Vector3.zero;
		tr.localScale   = Vector3.one;

		SetActive(false);
	}


	public void OnCineBattleCryEfxStart(int iBattleCrySkillPID)
	{
		SetActive(true);

		Info_Manager infoMgr = Info_Manager.instance;

		if (_descBattleCry != null)
		{
			_descBattleCry.text = infoMgr.Skill.GetSkillTooltip_BattleCry(iBattleCrySkillPID);
		}

		if (_option != null)
		{
			// With the default threshold of 5, a level-4 user sees no option and level 5 or above
			// sees it.
			bool bVsible =
				infoMgr.User.GetLevel() >= _optionHideUserLevelBelow;

			_option.SetActive(bVsible);

			// The toggle is reset on each start so an earlier choice does not carry over.
			if (_btnOption != null)
				_btnOption.value = false;
		}
	}


	public void OnCineBattleCryEfxFinish()
	{
		if (_btnOption != null && _btnOption.value)
		{
			bool useCineBattleCry = false;
			Info_Manager.instance.Option.OnBattleCryCineClosed(useCineBattleCry);
			// Both the saved option and the sprite data pack manager are told that the feature is
			// off.
			SpriteDataPackMgr.OnOptionPopupClosed(useCineBattleCry);
		}

		SetActive(false);
	}

	public void OnCineBattleCryEfxSkip()
	{
		CineBattleCryEfxMgr.ForceQuitCineBattleCryEfxByUI();
	}



	[SerializeField]
	UILabel _descBattleCry;

	[SerializeField]
	GameObject _option;

	[SerializeField]
	UIToggle _btnOption;

	[SerializeField]
	int _optionHideUserLevelBelow = 5;
}
