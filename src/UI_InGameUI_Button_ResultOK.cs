/*
 * When no scene load is running, clears message boxes, records the serialized lobby return type,
 * resets stage data and switches to the lobby.
 */
using UnityEngine;

public class UI_InGameUI_Button_ResultOK : UI_Button
{
	[SerializeField]
	private Info_Map.EINGAME_TO_LOBBY_TYPE _toLobbyType;

	private void OnClick()
	{
		if (!MonoSingleton<SR_SceneManager>.instance.CheckLoading())
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.Clear_MsgBoxList();
			MonoSingleton<Info_Manager>.instance.Map.SetInGameToLobbyType(_toLobbyType);
			MonoSingleton<StageManager>.instance.InitData();
			MonoSingleton<ResultManager>.instance.ChangeSceneToLobby();
		}
	}
}
