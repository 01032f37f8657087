/*
 * Shows the level-select popup for one weekday dungeon mode. Eight buttons are found under the
 * Level child; each of the first six is tied to stage StagePID + index and labelled with its
 * required level, plus a marker when the user's level falls short. Init must run before
 * RefreshInfo because it caches the transform, the buttons, the base PID and the mode. A level
 * click opens the stage info popup when the user meets the level and entries remain, and shows a
 * toast when the level is met but no entries remain.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_DungeonLevel : MonoBehaviour
{
	private Transform trans_This;

	private int iMAX_BUTTON = 8;

	private List<Transform> lstButtonList = new List<Transform>();

	/// <summary>
	/// This is the base stage PID from UI_DailyDungeon.GetStartStagePID; button i (0-based) maps to
	/// StagePID + i.
	/// </summary>
	private int StagePID;

	private Info_Map.EGAME_MODE_TYPE _eGameMode;

	private void OnDestroy()
	{
		trans_This = null;
		Util.ListDeleteAll(lstButtonList);
	}

	private void SetTrans()
	{
		trans_This = base.transform;
		Transform transform = trans_This.Find("Level");
		for (int i = 0; i < iMAX_BUTTON; i++)
		{
			lstButtonList.Add(transform.Find(string.Format("Level{0}", i + 1)));
		}
	}

	public void Init(byte byGameMode, int stagePID)
	{
		SetTrans();
		StagePID = stagePID;
		_eGameMode = (Info_Map.EGAME_MODE_TYPE)byGameMode;
		RefreshInfo();
	}

	public void RefreshInfo()
	{
		// The remaining-entry label shows the weekday clear count for the current mode.
		UILabel component = trans_This.Find("Label_RemainEnter").GetComponent<UILabel>();
		component.text = MonoSingleton<Info_Manager>.instance.Map.GetStageWeekdayClearCount(_eGameMode).ToString();
		for (int i = 0; i < iMAX_BUTTON; i++)
		{
			UILabel component2 = lstButtonList[i].Find("Label_Require").GetComponent<UILabel>();
			GameObject gameObject = lstButtonList[i].Find("Sprite_Require").gameObject;
			// Only the first six buttons map to stages; the rest show a fixed text and stay
			// marked.
			if (i < 6)
			{
				int byRequire_Level = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(_eGameMode, StagePID + i).byRequire_Level;
				int level = MonoSingleton<Info_Manager>.instance.User.GetLevel(MonoSingleton<Info_Manager>.instance.User.sUser.Exp);
				string @string = MonoSingleton<Info_Manager>.instance.String.GetString("Unit16");
				component2.text = string.Format("{0} {1}", @string, byRequire_Level);
				if (level < byRequire_Level)
				{
					gameObject.SetActive(value: true);
				}
				else
				{
					gameObject.SetActive(value: false);
				}
			}
			else
			{
				MonoSingleton<Info_Manager>.instance.String.SetLabel(component2, "Info13");
				gameObject.SetActive(value: true);
			}
		}
	}

	public void OnClickLevelButton(GameObject _gLevelButton)
	{
		// The button number is the last character of its name, e.g. Level3 gives 3 and stage
		// StagePID + 2, so with base 7 that is stage 9. Buttons 7 and 8 return here without any
		// action.
		byte b = System.Convert.ToByte(_gLevelButton.name[_gLevelButton.name.Length - 1].ToString());
		if (b >= 7)
		{
			return;
		}
		int byRequire_Level = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(_eGameMode, StagePID + (b - 1)).byRequire_Level;
		int level = MonoSingleton<Info_Manager>.instance.User.GetLevel(MonoSingleton<Info_Manager>.instance.User.sUser.Exp);
		int stageWeekdayClearCount = MonoSingleton<Info_Manager>.instance.Map.GetStageWeekdayClearCount(_eGameMode);
		if (level >= byRequire_Level)
		{
			// The level is met but no entries remain, so a short toast is shown instead of the
			// stage info.
			if (stageWeekdayClearCount < 1)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast26", 0.5f);
			}
			else
			{
				int sPID = StagePID + (b - 1);
				MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo.OpenStageInfoPopup(sPID, _eGameMode);
			}
		}
	}

	public void OnCloseLevelPopup()
	{
		trans_This.gameObject.SetActive(value: false);
	}

	public bool IsActive()
	{
		return base.gameObject.activeSelf;
	}

	public void SetActive(bool bactive)
	{
		base.gameObject.SetActive(bactive);
	}
}
