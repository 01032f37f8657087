/*
 * Runs the in-battle pause menu. Opening it freezes the in-game time scale and camera effects, and
 * closing it resumes both. The SetActive override keeps isPaused matched to the panel's
 * visibility. EscCloseEvent toggles between open and closed, OnGameEnd closes the menu so time
 * resumes, and the town and map-select buttons both send a give-up with the matching return type.
 */
using UnityEngine;

public class Panel_Pause : CachingMonoBehaviour
{
	[SerializeField] private Transform	_Continue;
	[SerializeField] private Transform	_Option;
	[SerializeField] private Transform	_ToTown;
	[SerializeField] private GameObject	_ToMapSelect;

	private bool _isPaused = false;

	//=================================================================================================
	// define public methods
	//=================================================================================================

	public void Init()
	{
		// Outside campaign mode the map-select button is hidden, and the other three are spread
		// evenly at x = -150, 0 and 150.
		if (! MonoSingleton<Info_Manager>.instance.Map.Check_CampaignMode())
		{
			setPostionX(_Continue, -150);
			setPostionX(_Option,      0);
			setPostionX(_ToTown,    150);
			if (_ToMapSelect != null) _ToMapSelect.SetActive(false);
		}

		SetActive(false);
	}

	private void setPostionX(Transform tr, float x)
	{
		if (tr != null)
		{
			Vector3 pos = tr.localPosition;
			pos.x = x;
			tr.localPosition = pos;
		}
	}

	protected override void OnDestroy()
	{
		_Continue = null;
		_Option = null;
		_ToTown = null;
		_ToMapSelect = null;

		base.OnDestroy();
	}

	public override void SetActive(bool bActive)
	{
		// The flag is set before the base call, so isPaused reflects every show or hide, including
		// the one from Init.
		_isPaused = bActive;

		base.SetActive(bActive);
	}

	//=================================================================================================
	// define public methods
	//=================================================================================================

	public bool isPaused
	{
		get { return _isPaused; }
	}

	public void EscCloseEvent(bool bAppPaused)
	{
		// While paused, a close is skipped when bAppPaused is true, so the menu stays up. While
		// running, the menu opens only when no cine battle cry is playing.
		if (_isPaused)
		{
			if (bAppPaused == false)
				ClosePausePanel();
		}
		else
		{
			if (CineBattleCryEfxMgr.IsCineBattleCryPlaying() == false)
				OpenPausePanel();
		}
	}

	public void OpenPausePanel()
	{
		// Once the game has ended the menu does not open; an active toast message box is closed
		// before showing it.
		if (MonoSingleton<StageManager>.instance.isGameEnd) return;

		if (MonoSingleton<UI_PopupManager>.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.TOAST))
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.CloseMsgBox(UI_MsgBoxManager.EBOX_TYPE.TOAST);

		SetActive(true);

		TimeUtil.InGamePlayTimeScale_Pause();
		CameraEffector.Pause();
	}

	public void ClosePausePanel()
	{
		SetActive(false);

		TimeUtil.InGamePlayTimeScale_Resume();
		CameraEffector.Resume();
	}

	public void OnGameEnd()
	{
		if (isPaused) ClosePausePanel();
	}

	//=================================================================================================
	// define events of Inspector
	//=================================================================================================

	public void OnClickContinue()
	{
		ClosePausePanel();
	}

	public void OnClickOption()
	{
		// Opens the settings popup as from the lobby (not in game), even though this is the in-battle
		// pause menu.
		MonoSingleton<UI_PopupManager>.instance.Popup_Setting.OpenPopup(bLobby: true);
	}

	public void OnClickToTown()
	{
		SetGiveUpInGameAndReturnToLobby(Info_Map.EINGAME_TO_LOBBY_TYPE.HOME);
	}

	public void OnClickToMapSelect()
	{
		SetGiveUpInGameAndReturnToLobby(Info_Map.EINGAME_TO_LOBBY_TYPE.ADVENTURE);
	}

	private void SetGiveUpInGameAndReturnToLobby(Info_Map.EINGAME_TO_LOBBY_TYPE retType)
	{
		MonoSingleton<ResultManager>.instance.Send_GameResultGiveUp(retType);
	}
}
