/*
 * Win sub-panel showing stars, play time, user level, experience and gold, then a scrolling list
 * of deck cards with their experience gain and a list of reward items. Init hides it and snapshots
 * the deck card UIDs; Recv_Rpy_Game_Success stores the reward amounts, CalcStarCount sets the star
 * count, and Open uses both. During Open the card experience reward is applied to each deck card,
 * and the results fill two lists that the scroll panel reads back through SetCellData.
 */
using BrivaFen;
using System.Collections.Generic;
using UnityEngine;

public class Panel_DefaultResult_Win : CachingMonoBehaviour, IScrollCellDataLinker
{
	private struct REWARD_INFO
	{
		public int iUserExp;

		public int iGold;

		public int iCardAllExp;
	}

	[SerializeField]
	private UISprite _Sprite_Win;

	[SerializeField]
	private GameObject[] Rank_LevelStars = new GameObject[3];

	[SerializeField]
	private UILabel _Label_PlayTime;

	[SerializeField]
	private UILabel _Label_UserLevel;

	[SerializeField]
	private UILabel _Label_Exp;

	[SerializeField]
	private UILabel _Label_Gold;

	[SerializeField]
	private UIScrollPanel Result_Char;

	[SerializeField]
	private UI_InGameUI_ResultItemList Result_Item;

	/// <summary>
	/// Deck card UIDs in scroll order; entries of zero or less get no experience applied.
	/// </summary>
	private List<long> _List_PlayerDeck = new List<long>();

	private byte _byStarCount;

	private List<bool> _lstCardLevelUp = new List<bool>();

	private List<int> _lstCardAddExp = new List<int>();

	private REWARD_INFO _rewardInfo;

	public void Init()
	{
		SetActive(false);
		// Three stars until CalcStarCount sets another count.
		_byStarCount = 3;
		MonoSingleton<Info_Manager>.instance.Deck.Fill_PlayerCardUIDs(ref _List_PlayerDeck);
		Result_Char.InitScrollPanel(this);
		Result_Item.Init();
	}

	protected override void OnDestroy()
	{
		_Sprite_Win = null;
		Rank_LevelStars = null;
		_Label_UserLevel = null;
		_Label_Exp = null;
		_Label_Gold = null;
		_Label_PlayTime = null;
		Result_Char = null;
		Result_Item = null;
		_List_PlayerDeck.Clear();
		_lstCardLevelUp.Clear();
		_lstCardLevelUp = null;
		_lstCardAddExp.Clear();
		_lstCardAddExp = null;
		base.OnDestroy();
	}

	public void Open()
	{
		SetActive(true);
		MonoSingleton<Info_Manager>.instance.String.ConvertLanguageSprite(_Sprite_Win);
		int i;
		// The first _byStarCount star objects are shown and the rest of the three are hidden, so
		// the count must stay within 0 to 3.
		for (i = 0; i < _byStarCount; i++)
		{
			Rank_LevelStars[i].SetActive(true);
		}
		for (; i < 3; i++)
		{
			Rank_LevelStars[i].SetActive(false);
		}
		_Label_UserLevel.text = MonoSingleton<Info_Manager>.instance.User.GetLevel().ToString();
		_Label_PlayTime.text = MonoSingleton<StageManager>.instance.LimitTime_GetPlayTimeAsText();
		_Label_Exp.text = _rewardInfo.iUserExp.ToString();
		Util.SetLabelTextAsSortOfMoney(_Label_Gold, _rewardInfo.iGold);
		SetCharList();
		Result_Item.ShowRewardItem();
	}

	private void SetCharList()
	{
		Info_Card card = MonoSingleton<Info_Manager>.instance.Card;
		int maxCharLevel = MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevel();
		int maxCharExp = MonoSingleton<Info_Manager>.instance.User.GetMaxCharExp();
		int count = _List_PlayerDeck.Count;
		for (int i = 0; i < count; i++)
		{
			bool flag = false;
			int num = 0;
			// Empty slots and cards without a PID still add false and zero, so all three lists
			// share the same index in SetCellData.
			if (_List_PlayerDeck[i] > 0)
			{
				PlayerMyCharInfo myCard = card.GetMyCard(_List_PlayerDeck[i], bAllowNullReturn: false);
				if (myCard.iCard_PID > 0)
				{
					int iExp = myCard.iExp;
					flag = myCard.AddExp(_rewardInfo.iCardAllExp, maxCharLevel, maxCharExp);
					// The gain is the change in iExp across AddExp, so the label shows what AddExp
					// applied under the level and experience caps rather than the raw reward.
					num = myCard.iExp - iExp;
				}
			}
			_lstCardLevelUp.Add(flag);
			_lstCardAddExp.Add(num);
		}
		Result_Char.SetData(count, -1, false);
	}

	public void CalcStarCount(int stagePID)
	{
		// Campaign normal stages with PID 5 or less always give three stars; otherwise playing
		// time decides, e.g. 150 gives two stars and 181 gives one.
		if (MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode() == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL && stagePID <= 5)
		{
			_byStarCount = 3;
			return;
		}
		int playingTime = MonoSingleton<StageManager>.instance.playingTime;
		if (playingTime <= 120)
		{
			_byStarCount = 3;
		}
		else if (playingTime <= 180)
		{
			_byStarCount = 2;
		}
		else
		{
			_byStarCount = 1;
		}
	}

	public byte GetStarCount()
	{
		return _byStarCount;
	}

	public List<SReward_Item> GetRewardItemList()
	{
		return Result_Item.GetRewardItemList();
	}

	public void Recv_Rpy_Game_Success(int iRewardCardAllExp, int iRewardUserExp, int iRewardGold)
	{
		_rewardInfo.iCardAllExp = iRewardCardAllExp;
		_rewardInfo.iUserExp = iRewardUserExp;
		_rewardInfo.iGold = iRewardGold;
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_InGameUI_ResultChar resultChar = uiCell as UI_InGameUI_ResultChar;
		if (null == resultChar)
		{
			return;
		}
		resultChar.Init(_List_PlayerDeck[idxItem], _lstCardAddExp[idxItem], _lstCardLevelUp[idxItem]);
	}
}
