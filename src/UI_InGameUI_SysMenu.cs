/*
 * Runs the in-battle system menu. For tutorial stages it hides itself and turns double speed off;
 * otherwise it sets up the double-speed and auto-skill toggles and an optional pause panel. The
 * pause prefab is loaded into a static field by OnLoadStageObject, which has to run before Init so
 * that initPauseButton can instantiate it. initToggleButtons decides per game mode whether the
 * toggles can be pressed and whether their state is saved. Speed changes go through applyPlaySpeed
 * into TimeUtil, auto mode goes into Info_Game.AutoMode, and NotifyInGameFinished writes both back
 * when saving is allowed.
 */
using UnityEngine;

public class UI_InGameUI_SysMenu : CachingMonoBehaviour
{
	[SerializeField]		private ToggleButton Button_x2;
	[SerializeField]		private ToggleButton Button_AutoSkill;
	[SerializeField]		private UIButton Button_Pause;
	[SerializeField]		private UI_InGameUI_GuildBuffTip _uiGuildBuffTip;
	/// <summary>
	/// Label alpha for toggle buttons that cannot be pressed or are locked; fully pressable buttons
	/// get 1 instead.
	/// </summary>
	[SerializeField]		private float _alphaToggleButtonNotAllow = 0.486f;

	/// <summary>
	/// Shared by all instances. It stays null when the map hides the pause button, which leaves
	/// Button_Pause inactive in initPauseButton, and OnDestroy clears it so the next stage must
	/// load it again.
	/// </summary>
	private static GameObject s_Panel_Pause = null;
	
	private Panel_Pause		_uiPausePanel;
	private bool			_isSysMenuHideMode;
	private bool			_isAllowToggle;
	private bool			_isAllowSaveToggleState;
	/// <summary>
	/// Mirrors the last value sent to TimeUtil, so OnGameEnd knows whether to restore normal time
	/// and NotifyInGameFinished knows what to save.
	/// </summary>
	private bool			_isFastPlay;
	//===========================================================================================================================
	//	초기화와 해제
	//===========================================================================================================================
	public static void OnLoadStageObject()
	{
		if (MonoSingleton<Info_Manager>.instance.Map.Check_InGamePauseButtonVisible())
			s_Panel_Pause = SR_Global.Resource_Load("Prefab/UI/InGame/Panel/Panel_Pause", true) as GameObject;
	}

	public bool isPausedPanelVisible
	{
		// Reads false whenever no pause panel was created.
		get { return (_uiPausePanel == null) ? false : _uiPausePanel.isPaused; }
	}
	public void Init(GameObject goParentForPausePanel)
	{
		_isSysMenuHideMode = Info_NavigationData.IsTutorialStage;
		_isAllowToggle = false;
		_isAllowSaveToggleState = false;
		// This stays false on tutorial stages, so Info_Game.AutoMode is forced off there.
		bool toggleAutoValue = false;
		
		//	튜토리얼 스테이지인가?
		if (_isSysMenuHideMode)
		{
			this.SetActive(false);	//	메뉴버튼 자체도 없앰			
			// Resets the time factor so a fast setting from an earlier stage does not carry into
			// the tutorial.
			applyPlaySpeed(false);	//	튜토리얼 스테이지에선 배속을 끔
		}
		else
		{
			toggleAutoValue = initToggleButtons();
			initPauseButton(goParentForPausePanel);
		}
		_uiGuildBuffTip.Init();
		Info_Game.AutoMode = toggleAutoValue;
	}
	private bool initToggleButtons()
	{
		_isAllowToggle = false;
		_isAllowSaveToggleState = false;
		bool toggleX2Value = false;
		bool toggleAutoValue = false;
		bool toggleAutoLock = false;
		bool isUnlocked = false;
		Info_Map.EGAME_MODE_TYPE gameModeType = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
		
		// Example: ARENA forces auto on and locked, keeps speed off and allows pressing without
		// saving. A cleared normal stage loads both values from options and allows saving. RAID
		// allows pressing but loads nothing, so both toggles start off.
		switch (gameModeType)
		{
		case Info_Map.EGAME_MODE_TYPE.ARENA:
		case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
			toggleAutoValue = true;
			toggleAutoLock = true;
			//	아레나 같은 대전 컨텐츠에서는 저장된 설정을 무시
			toggleX2Value = false;
			_isAllowToggle = true;
			_isAllowSaveToggleState = false;
			break;
		
		case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
		case Info_Map.EGAME_MODE_TYPE.TEST_TOWER1:
		case Info_Map.EGAME_MODE_TYPE.TEST_TOWER2:
			isUnlocked = true;
			break;

		case Info_Map.EGAME_MODE_TYPE.RAID:
			_isAllowToggle = true;
			break;
		
		default:
			isUnlocked = MonoSingleton<StageManager>.instance.IsCurrentStageCleared();
			break;
		}
		
		if (isUnlocked)		//	해금되어 있다면 무조건 토글 조작 가능
		{
			_isAllowToggle = true;
			_isAllowSaveToggleState = true;
			MonoSingleton<Info_Manager>.instance.Option.LoadInGamePlayOption(out toggleAutoValue, out toggleX2Value);
		}

		// Speed is applied right away so that TimeUtil matches the button from the first frame.
		Button_x2.Init(toggleX2Value, _isAllowToggle ? 1f : _alphaToggleButtonNotAllow, false);
		applyPlaySpeed(toggleX2Value);
		// A locked auto button is dimmed even when toggling is otherwise allowed.
		Button_AutoSkill.Init(toggleAutoValue, (_isAllowToggle && !toggleAutoLock) ? 1f : _alphaToggleButtonNotAllow, toggleAutoLock);
		return toggleAutoValue;
	}
	private void initPauseButton(GameObject goParentForPausePanel)
	{
		bool bAllowInGamePause = false;
		if (s_Panel_Pause != null)
		{
			GameObject goPausePanel = NGUITools.AddChild(goParentForPausePanel, s_Panel_Pause);
			_uiPausePanel = goPausePanel.GetComponent<Panel_Pause>();
			if (_uiPausePanel != null)
			{
				bAllowInGamePause = true;
				_uiPausePanel.Init();
			}
			else
			{
				// A prefab without a Panel_Pause component is discarded, and the pause button then
				// stays hidden.
				Destroy(goPausePanel);
			}
		}
		Button_Pause.SetActive(bAllowInGamePause);
	}
	protected override void OnDestroy()
	{
		s_Panel_Pause		= null;
		Button_x2.Release();
		Button_AutoSkill.Release();
		Button_Pause		= null;
		_uiGuildBuffTip		= null;
		_uiPausePanel		= null;
		base.OnDestroy();
	}
	//===========================================================================================================================
	public void HideGuildBuffTooltip()
	{
		_uiGuildBuffTip.CloseTooltip();
	}
	public void OnGameEnd()
	{
		if (_uiPausePanel != null)
		{
			_uiPausePanel.OnGameEnd();
		}
		// Normal time is restored only if double speed was on.
		if (_isFastPlay)
		{
			TimeUtil.InGamePlayTimeFactor_Set(false);
		}
	}
	public void NotifyInGameFinished()
	{
		// Only unlocked modes, which loaded their options, write them back; arena, friend match
		// and raid never save.
		if (_isAllowSaveToggleState)
		{
			MonoSingleton<Info_Manager>.instance.Option.SaveInGamePlayOption(Info_Game.AutoMode, _isFastPlay);
		}
	}
	public void EscCloseEvent(bool bAppPaused)
	{
		if (_uiPausePanel != null)
		{
			_uiPausePanel.EscCloseEvent(bAppPaused);
		}
	}
	public void OpenPausePanel()
	{
		if (_uiPausePanel != null)
		{
			_uiPausePanel.OpenPausePanel();
		}
	}
	public void ClosePausePanel()
	{
		if (_uiPausePanel != null)
		{
			_uiPausePanel.ClosePausePanel();
		}
	}
	private void showToggleNotAllowMsg()
	{
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast91", 0.5f, null);
	}
	public void OnClickPlayFast()
	{
		if (_isAllowToggle)
		{
			// SetToggle returns the new state, or the unchanged state when the button is locked.
			applyPlaySpeed(Button_x2.SetToggle());
		}
		else
		{
			showToggleNotAllowMsg();
		}
	}
	private void applyPlaySpeed(bool bPlayFast)
	{
		_isFastPlay = bPlayFast;
		TimeUtil.InGamePlayTimeFactor_Set(bPlayFast);
	}
	public void OnClickAutoSkill()
	{
		if (_isAllowToggle)
		{
			// For the locked arena auto button, SetToggle returns true, so this keeps auto mode
			// on.
			Info_Game.AutoMode = Button_AutoSkill.SetToggle();
		}
		else
		{
			showToggleNotAllowMsg();
		}
	}
	public void OnPushGuildBuff()
	{
		_uiGuildBuffTip.OpenTooltip();
	}
	public void OnReleaseGuildBuff()
	{
		HideGuildBuffTooltip();
	}
	public void OnClickPause()
	{
		OpenPausePanel();
	}
	//===========================================================================================================================
	[System.Serializable]
	private struct ToggleButton
	{
		/// <summary>
		/// These widget references are assigned in the inspector. Methods are called on the fields
		/// directly, so they change the stored struct itself.
		/// </summary>
		[SerializeField]		private UIButton uiButton;
		[SerializeField]		private UILabel uiLabel;
		[SerializeField]		private GameObject efxOn;
		[SerializeField]		private GameObject rootLock;
		
		/// <summary>
		/// isCheck is the logical on state, and efxOn shows it; isLocked blocks both toggling and
		/// enabling.
		/// </summary>
		private bool	isCheck;
		private bool	isLocked;
		//	처리
		public void Init(bool bCheck, float fLabelAlpha, bool bLock = false)
		{
			SetActive(true);
			setCheck(bCheck);
			setLabelAlpha(fLabelAlpha);
			setLock(bLock);
		}
		public void Release()
		{
			uiButton		= null;
			uiLabel			= null;
			efxOn			= null;
			rootLock		= null;
		}
		public void SetActive(bool bActive)
		{
			uiButton.SetActive(bActive);
		}
		private void setLabelAlpha(float alpha)
		{
			if (uiLabel != null)
			{
				Color cl = uiLabel.color;
				cl.a = alpha;
				uiLabel.color = cl;
			}
		}
		public void SetEnabled(bool bEnable)
		{
			// A locked button stays disabled whatever bEnable is.
			uiButton.isEnabled = bEnable && !isLocked;
		}
		public bool SetToggle()
		{
			if (!isLocked)
				setCheck(!isCheck);
			return isCheck;
		}
		private void setLock(bool bLock)
		{
			isLocked = bLock;
			if (rootLock != null)
				rootLock.SetActive(bLock);
			// isLocked is set before this call so that SetEnabled sees the new lock.
			SetEnabled(!bLock);
		}
		private void setCheck(bool bCheck)
		{
			isCheck = bCheck;
			if (efxOn != null)
				efxOn.SetActive(isCheck);
		}
	}
}
