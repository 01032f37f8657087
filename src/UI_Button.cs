/*
 * Tracks whether a UI button is in use during the game scene: pressing sets CharManager's bUIBtn
 * to true, and each click clears it again half a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Button : CachingMonoBehaviour
{

	public virtual void OnClick_Home()
	{
	}

	public void Call_OnClick()
	{
		OnClick();
	}
	// 버튼 클릭시 스크립트, 사운드 발동
	void OnClick()
	{
		GameObject _button = this.gameObject;

		if (_button.activeSelf == false)
		{
			return;
		}

		if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME) == true)
		{
			if (_button.activeInHierarchy == true)
			{
				// Stopping the running timer first means a burst of clicks restarts the wait, so
				// bUIBtn clears 0.5 s after the last click rather than the first.
				StopCoroutine("CancelBtn");
				StartCoroutine("CancelBtn");
			}
		}
		else
		{
			CancelInvoke("CancelLobbyBtn");
			Invoke("CancelLobbyBtn", 0.5f);
		}
	}
	// 버튼 클릭 시 게임씬에 발동
	IEnumerator CancelBtn()
	{
		yield return new WaitForSeconds(0.5f);
		MonoSingleton<CharManager>.instance.bUIBtn = false;
	}

	// 버튼 클릭 시 로비씬에 발동
	void CancelLobbyBtn()
	{
		if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY) == true)
		{
		}
	}

	// 버튼 누르고 있을 때
	public void OnPress()
	{
		if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME) == true)
		{
			MonoSingleton<CharManager>.instance.bUIBtn = true;
		}
		else if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY) == true)
		{
		}

	}

	public virtual void AnimationCheck()
	{ 
		CancelInvoke("CancelLobbyBtn");
		Invoke("CancelLobbyBtn", 0.5f);
	}
}
