/*
 * Fills the arena result panel from the finish reply. It sets the win or lose sprite, the tier
 * image and rank, and the previous score from stored arena info against the new score from the
 * reply. It adds an arrow and a signed label for the change, then one reward slot per serialized
 * slot. While filling slots it also applies each reward to local info, adding diamonds or updating
 * held items.
 */
using UnityEngine;
using DG.Tweening;
using System;
using System.Collections.Generic;

using BrivaFen;
using Global = SR_Global;

public class Panel_ArenaResult : Panel_Result
{
	[SerializeField] private UISprite _Sprite_Result_Win;
	[SerializeField] private UISprite _Sprite_Result_Lose;
	[SerializeField] private UISprite _Sprite_Tear;
	[SerializeField] private UILabel  _Label_PrevScore;
	[SerializeField] private UILabel  _Label_NowScore;
	[SerializeField] private UISprite _Sprite_ArrowUpDown;
	[SerializeField] private UILabel  _Label_Score;
	[SerializeField] private UILabel  _Label_Empty;
	[SerializeField] private UI_ArenaRank _uiArenaRank;
	[SerializeField] private UI_Arena_RewardItemSlot[] _RewardSlot;

	//상수 값..
	//============================
	private readonly Vector3 ROT180 = new Vector3(0.0f, 0.0f, 180.0f);
	/// <summary>
	/// These offsets are added to the arrow's current local position, and the arrow tweens toward
	/// that point: up for a gain, down for a loss.
	/// </summary>
	private readonly Vector3 WIN_POS = new Vector3(0.0f, 10.0f, 0.0f);
	private readonly Vector3 LOSE_POS = new Vector3(0.0f, -10.0f, 0.0f);
	private readonly Color32 WIN_COLOR = new Color32(139, 248, 0, 255);
	private readonly Color32 LOSE_COLOR = new Color32(255, 0, 0, 255);


	protected override void OnDestroy()
	{
		_Sprite_Result_Win = null;
		_Sprite_Result_Lose = null;
		_Sprite_Tear = null;
		_Label_PrevScore = null;
		_Label_NowScore = null;
		_Sprite_ArrowUpDown = null;
		_Label_Score = null;
		_Label_Empty = null;
		_RewardSlot = null;

		base.OnDestroy();
	}

	//=================================================================================================
	// define events of Inspector
	//=================================================================================================

	public void OnClickEvent()
	{
	}

	private void SetResultSprite(bool bWin)
	{
		MonoSingleton<Info_Manager>.instance.String.ConvertLanguageSprite(_Sprite_Result_Win);
		MonoSingleton<Info_Manager>.instance.String.ConvertLanguageSprite(_Sprite_Result_Lose);

		_Sprite_Result_Win.cachedGameObject.SetActive(bWin);
		_Sprite_Result_Lose.cachedGameObject.SetActive(!bWin);
	}

	//=================================================================================================
	// define public methods
	//=================================================================================================

	public override void Recv_Rpy_Arena_Finish(Def.EGAME_MODE_RESULT resultType, Rpy_Arena_Finish rpy)
	{
		//-------------------------------
		SetResultSprite((resultType == Def.EGAME_MODE_RESULT.SUCCESS));

		//-------------------------------
		MonoSingleton<Info_Manager>.instance.Reward.SetTearImg(_Sprite_Tear, MonoSingleton<Info_Manager>.instance.Arena.ArenaTear);
		// Arena.ArenaPoint must still hold the pre-match score here, since both this label and
		// deltaScore below read it.
		_Label_PrevScore.text = Util.ConvNumberToStringWithComma(MonoSingleton<Info_Manager>.instance.Arena.ArenaPoint);

		//==============================
		_Label_NowScore.text = Util.ConvNumberToStringWithComma(rpy.lArenaPoint);

		//==============================
		byte myTear = MonoSingleton<Info_Manager>.instance.Arena.ArenaTear;
		if(myTear > 0)
		{
			// Tiers count from 1 while the reward list is indexed from 0, so tier 3 reads entry 2;
			// tier 0 skips the rank display.
			Info_Reward.SArenaReward info = MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[myTear - 1];
			_uiArenaRank.SetRank(info.TearNumber);
		}

		//-------------------------------
		int deltaScore =  (int)(rpy.lArenaPoint - MonoSingleton<Info_Manager>.instance.Arena.ArenaPoint);
		// For example, 1200 before and 1250 after gives 50: the arrow stays unrotated, turns green
		// and repeats a one-second move 10 units up indefinitely. A drop rotates it 180 degrees,
		// turns it red and moves it down. No change hides it.
		if(deltaScore > 0)
		{
			_Sprite_ArrowUpDown.cachedTransform.localEulerAngles = Vector3.zero;
			_Sprite_ArrowUpDown.color = WIN_COLOR;
			
			Vector3 pos = _Sprite_ArrowUpDown.cachedTransform.localPosition + WIN_POS;
			_Sprite_ArrowUpDown.cachedTransform.DOLocalMove(pos, 1.0f, false).SetEase(Ease.OutCubic).SetLoops(-1);
		}
		else if(deltaScore < 0)
		{
			_Sprite_ArrowUpDown.cachedTransform.localEulerAngles = ROT180;
			_Sprite_ArrowUpDown.color = LOSE_COLOR;

			Vector3 pos = _Sprite_ArrowUpDown.cachedTransform.localPosition + LOSE_POS;
			_Sprite_ArrowUpDown.cachedTransform.DOLocalMove(pos, 1.0f, false).SetEase(Ease.OutCubic).SetLoops(-1);
		}
		else
		{
			_Sprite_ArrowUpDown.cachedGameObject.SetActive(false);
		}

		//==============================

		//변경된 점수 보여주기..
		if(deltaScore > 0)
		{
			// Negative values already carry their minus sign, so only gains get an explicit plus;
			// zero shows as 0.
			_Label_Score.text = string.Format("+{0}" ,deltaScore);
		}
		else
		{
			_Label_Score.text = "" + deltaScore;
		}
		
		List<SItem> list = rpy.lstWinReward;
		if(list.Count <= 0)
			_Label_Empty.SetActive(true);

		int max = _RewardSlot.Length;
		int count = list.Count;
		// Slots past the reward count are hidden, and so are rewards with zero or negative
		// quantity.
		for(int i=0;i<max;i++)
		{
			UI_Arena_RewardItemSlot slot = _RewardSlot[i];
			if(count > i)
			{
				SItem info = list[i];
				if(info.iQty <= 0)
				{
					slot.SetActive(false);
				}
				else
				{
					//===================
					int deltaQty = 0;

					// A UID of zero or below marks a diamond reward, added straight to the user's
					// diamonds. Other rewards go through the item info, and the first SetHaveItem
					// result becomes the quantity shown.
					if(info.lUID <= 0)
					{
						//다이아 리워드
						deltaQty = info.iQty;
						MonoSingleton<Info_Manager>.instance.User.AddDia(deltaQty);
					}
					else
					{
						//기타 아이템
						deltaQty = MonoSingleton<Info_Manager>.instance.Item.SetHaveItem(info);
						MonoSingleton<Info_Manager>.instance.Item.SetHaveItem(info);
					}

					//===================
					if(Global.LOG_NETWORK)
						Debug.LogFormat("<color=#ff00ffff>[RewardItem] : [{0}]-ItemPID:{1}, -ItemQty:{2}, -DeltaQty:{3}", i, info.iPID, info.iQty, deltaQty);
					
					slot.SetRewardItemSlot(info.iPID, deltaQty);
				}
			}
			else
			{
				slot.SetActive(false);
			}
		}
	}
}
