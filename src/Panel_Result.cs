/*
 * Base result panel whose virtual members give neutral defaults: Open only shows the object, the
 * star count is three, and the reward list is a new empty list on each call. Subclasses override
 * the parts they use.
 */
using BrivaFen;
using System.Collections.Generic;
using UnityEngine;

public class Panel_Result : CachingMonoBehaviour
{
	public virtual void Open()
	{
		SetActive(true);
	}

	public virtual void CalcStarCount(int stagePID)
	{
	}

	public virtual byte GetStarCount()
	{
		return 3;
	}

	public virtual void EscCloseEvent()
	{
	}

	public virtual List<SReward_Item> GetRewardItemList()
	{
		return new List<SReward_Item>();
	}

	public virtual void Recv_Rpy_Game_Success(bool bGameModeIsCampaignNormal, bool bFirstClearIfGameModeIsCampainNormal, int iStage_PID, int iRewardCardAllExp, int iRewardUserExp, int iRewardGold)
	{
	}

	public virtual void Recv_Rpy_Game_Failure(Def.EGAME_MODE_RESULT resultType)
	{
	}

	public virtual void Recv_Rpy_Game_Default(Def.EGAME_MODE_RESULT resultType)
	{
	}

	public virtual void Recv_Rpy_Arena_Finish(Def.EGAME_MODE_RESULT resultType, Rpy_Arena_Finish rpy)
	{
	}

	public virtual void Recv_Rpy_Raid_Finish(Rpy_Raid_Finish rpy)
	{
	}

	/// <summary>
	/// Returns true while a scene load is in progress; otherwise it clears pending message boxes
	/// and returns false, so OnClickHome runs doOnClickHome only when no load is under way.
	/// </summary>
	protected bool onClickCommon()
	{
		bool flag = true;
		if (!MonoSingleton<SR_SceneManager>.instance.CheckLoading())
		{
			flag = false;
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.Clear_MsgBoxList();
		}
		return flag;
	}

	protected virtual void doOnClickHome()
	{
	}

	public void OnClickHome()
	{
		if (!onClickCommon())
		{
			doOnClickHome();
		}
	}
}
