/*
 * Shows the end-of-stage result for modes that have no dedicated panel: a win or lose sub-panel
 * plus a button row laid out for the game mode. The result type must arrive through one of the
 * Recv_Rpy_Game_* calls before Open, because Open reads _resultType to choose the sub-panel and to
 * apply the Next button rule. Open then goes through SetResultButtonActive, which picks a layout,
 * places and toggles the buttons, and updates the chapter reward button and the navigation effect
 * on Home. Star count and reward items are passed through to the win sub-panel.
 */
using BrivaFen;
using System.Collections.Generic;
using UnityEngine;

public class Panel_DefaultResult : Panel_Result
{
	/// <summary>
	/// Button layouts handled by SetButtonPosition; SetResultButtonActive picks BTN1, BTN3 or BTN4.
	/// </summary>
	private enum E_BUTTON_USE_TYPE
	{
		BTN1_HOME,
		BTN2_NOT_RETRY,
		BTN3_ALLOW_RETRY,
		BTN4_ADV_RETRY,
		BTN5_ADVENTURE
	}

	[SerializeField]
	private UILabel _Lable_StageName;

	[SerializeField]
	private Panel_DefaultResult_Win _Object_Win;

	[SerializeField]
	private Panel_DefaultResult_Lose _Object_Lose;

	[SerializeField]
	private GameObject ChapterReward_Button;

	[SerializeField]
	private UIButton _Button_Home;

	[SerializeField]
	private UILabel Label_Button_Home;

	[SerializeField]
	private GameObject _Button_Home_efxOnNavi;

	[SerializeField]
	private UIButton _Button_Next;

	[SerializeField]
	private UIButton _Button_Again;

	[SerializeField]
	private UIButton _Button_Adventure;

	[SerializeField]
	private UI_InGameUI_TotalDamage _uiTotalDamage;

	/// <summary>
	/// Read by Open and ButtonNextSetActive, so it must be set through Recv_Rpy_Game_Default before
	/// Open runs.
	/// </summary>
	private Def.EGAME_MODE_RESULT _resultType;

	/// <summary>
	/// Both sub-panels start hidden and the total damage popup starts inactive; Open shows only the
	/// matching sub-panel. The win sub-panel's Init also takes its deck and drop item snapshot at
	/// this point.
	/// </summary>
	private void Awake()
	{
		_Object_Win.Init();
		_Object_Lose.Init();
		_uiTotalDamage.SetActive(false);
	}

	protected override void OnDestroy()
	{
		_Object_Win = null;
		_Object_Lose = null;
		_Button_Home = null;
		Label_Button_Home = null;
		_Button_Next = null;
		_Button_Again = null;
		_Button_Adventure = null;
		ChapterReward_Button = null;
		_Button_Home_efxOnNavi = null;
		_uiTotalDamage = null;
		base.OnDestroy();
	}

	public override void Open()
	{
		base.Open();
		UICommon.SetInGameStageNameLabel(_Lable_StageName);
		Info_Map.EGAME_MODE_TYPE lastGameMode = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
		// Any result other than SUCCESS counts as a loss and goes to the lose panel, which picks
		// its icon from the result type.
		if (_resultType == Def.EGAME_MODE_RESULT.SUCCESS)
		{
			_Object_Win.Open();
			SetResultButtonActive(lastGameMode, bSuccess: true);
		}
		else
		{
			_Object_Lose.Open(_resultType);
			SetResultButtonActive(lastGameMode, bSuccess: false);
		}
	}

	private void SetResultButtonActive(Info_Map.EGAME_MODE_TYPE gameMode, bool bSuccess)
	{
		// This is checked first, so a nonzero appear-place type overrides friend match and
		// campaign, and only Adventure and Again are shown.
		if (MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.CheckAppearPlaceType() != 0)
		{
			SetButtonPosition(gameMode, E_BUTTON_USE_TYPE.BTN4_ADV_RETRY);
		}
		else if (gameMode == Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH)
		{
			SetButtonPosition(gameMode, E_BUTTON_USE_TYPE.BTN1_HOME);
		}
		else if (MonoSingleton<Info_Manager>.instance.Map.Check_CampaignMode())
		{
			// Success and failure both use BTN3 here; on failure Next stays hidden through
			// ButtonNextSetActive.
			if (bSuccess)
			{
				SetButtonPosition(gameMode, E_BUTTON_USE_TYPE.BTN3_ALLOW_RETRY);
			}
			else
			{
				SetButtonPosition(gameMode, E_BUTTON_USE_TYPE.BTN3_ALLOW_RETRY);
			}
		}
		else
		{
			SetButtonPosition(gameMode, E_BUTTON_USE_TYPE.BTN1_HOME);
		}
		SetChapterRewardButton(gameMode);
		SetOnNaviEffect();
	}

	private void SetChapterRewardButton(Info_Map.EGAME_MODE_TYPE gameMode)
	{
		// Only the two campaign modes can show the chapter reward button; the out values of the
		// check are not used here.
		if (gameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC || gameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)
		{
			int iChapterIndex = MonoSingleton<StageManager>.instance.Get_CurrentStageInfo().iChapterIndex;
			bool flag = false;
			int iNeed_StageIndex = 0;
			bool flag2 = UI_ChapterReward.CheckChapterRewardOn(gameMode, iChapterIndex, out flag, out iNeed_StageIndex);
			ChapterReward_Button.SetActive(flag2);
		}
		else
		{
			ChapterReward_Button.SetActive(false);
		}
	}

	private void SetOnNaviEffect()
	{
		_Button_Home_efxOnNavi.SetActive(MonoSingleton<Info_Manager>.instance.Navigation.ExistActiveAbleNavigation());
	}

	private void setButtonPosXY(UIButton btn, float x, float y)
	{
		btn.cachedTransform.localPosition = new Vector3(x, y);
	}

	private void SetButtonPosition(Info_Map.EGAME_MODE_TYPE gamemode, E_BUTTON_USE_TYPE btnUseType)
	{
		// The Home caption comes from string key Result4 in campaign mode and Popup3 otherwise.
		string key = (!MonoSingleton<Info_Manager>.instance.Map.Check_CampaignMode()) ? "Popup3" : "Result4";
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Button_Home, key);
		// Positions are local coordinates: a right column at x 120 and a left one at x -10, with
		// rows at y -249 and -119. BTN2 and BTN3 hand Next to ButtonNextSetActive; the other cases
		// hide it directly.
		switch (btnUseType)
		{
		case E_BUTTON_USE_TYPE.BTN1_HOME:
			_Button_Adventure.SetActive(false);
			_Button_Again.SetActive(false);
			_Button_Home.SetActive(true);
			_Button_Next.SetActive(false);
			setButtonPosXY(_Button_Home, 120f, -249f);
			break;
		case E_BUTTON_USE_TYPE.BTN2_NOT_RETRY:
			_Button_Adventure.SetActive(true);
			_Button_Again.SetActive(false);
			_Button_Home.SetActive(true);
			ButtonNextSetActive(123f, -119f);
			setButtonPosXY(_Button_Home, -10f, -249f);
			setButtonPosXY(_Button_Adventure, 120f, -249f);
			break;
		case E_BUTTON_USE_TYPE.BTN3_ALLOW_RETRY:
			_Button_Adventure.SetActive(true);
			_Button_Again.SetActive(true);
			_Button_Home.SetActive(true);
			ButtonNextSetActive(-10f, -119f);
			setButtonPosXY(_Button_Home, -10f, -249f);
			setButtonPosXY(_Button_Adventure, 120f, -249f);
			setButtonPosXY(_Button_Again, 120f, -119f);
			break;
		case E_BUTTON_USE_TYPE.BTN4_ADV_RETRY:
			_Button_Adventure.SetActive(true);
			_Button_Again.SetActive(true);
			_Button_Home.SetActive(false);
			_Button_Next.SetActive(false);
			setButtonPosXY(_Button_Adventure, 120f, -249f);
			setButtonPosXY(_Button_Again, 120f, -119f);
			break;
		case E_BUTTON_USE_TYPE.BTN5_ADVENTURE:
			_Button_Adventure.SetActive(true);
			_Button_Again.SetActive(false);
			_Button_Home.SetActive(false);
			_Button_Next.SetActive(false);
			setButtonPosXY(_Button_Adventure, 120f, -249f);
			break;
		}
	}

	private void ButtonNextSetActive(float x, float y)
	{
		// Next is shown only after a success when the following stage has a higher PID than the
		// current one, its info is found, and its required level is no higher than the user level.
		// For example, current 12 and next 13 needing level 10 with user level 9 keeps it hidden.
		// The position is set only when Next will be shown.
		bool flag = _resultType == Def.EGAME_MODE_RESULT.SUCCESS;
		if (flag)
		{
			flag = false;
			int currentStageID = MonoSingleton<StageManager>.instance.GetCurrentStageID();
			int nextStagePID = MonoSingleton<Info_Manager>.instance.Map.GetNextStagePID(currentStageID);
			Info_Map.Master_Stage stageInfo;
			if (nextStagePID > currentStageID && MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(nextStagePID, out stageInfo))
			{
				if (stageInfo.byRequire_Level <= MonoSingleton<Info_Manager>.instance.User.GetLevel())
				{
					setButtonPosXY(_Button_Next, x, y);
					flag = true;
				}
			}
		}
		_Button_Next.SetActive(flag);
	}

	public override void CalcStarCount(int stagePID)
	{
		_Object_Win.CalcStarCount(stagePID);
	}

	public override byte GetStarCount()
	{
		return _Object_Win.GetStarCount();
	}

	public void OnClickTotalDamage()
	{
		_uiTotalDamage.OpenTotalDamagePopup();
	}

	/// <summary>
	/// Escape closes the total damage popup only when it is open; otherwise it does nothing.
	/// </summary>
	public override void EscCloseEvent()
	{
		if (_uiTotalDamage.IsActive())
		{
			_uiTotalDamage.OnCloseThisPopup();
		}
	}

	public override List<SReward_Item> GetRewardItemList()
	{
		return _Object_Win.GetRewardItemList();
	}

	/// <summary>
	/// Only the three reward amounts are used; the campaign flags and stage PID are ignored.
	/// Recording SUCCESS first makes Open show the win panel.
	/// </summary>
	public override void Recv_Rpy_Game_Success(bool bGameModeIsCampaignNormal, bool bFirstClearIfGameModeIsCampainNormal, int iStage_PID, int iRewardCardAllExp, int iRewardUserExp, int iRewardGold)
	{
		Recv_Rpy_Game_Default(Def.EGAME_MODE_RESULT.SUCCESS);
		_Object_Win.Recv_Rpy_Game_Success(iRewardCardAllExp, iRewardUserExp, iRewardGold);
	}

	public override void Recv_Rpy_Game_Failure(Def.EGAME_MODE_RESULT resultType)
	{
		Recv_Rpy_Game_Default(resultType);
	}

	public override void Recv_Rpy_Game_Default(Def.EGAME_MODE_RESULT resultType)
	{
		_resultType = resultType;
	}
}
