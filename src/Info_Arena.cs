/*
 * Keeps the player's arena state on the client: the Recv_ methods copy server replies into private
 * fields, which the properties and checks read back. Opponents arrive grouped by slot number 0 to
 * 3 in _listUser. GetMatchUserData takes the head user of each non-empty slot and sorts them by
 * rank, PopMatchUserData removes a user by UID, and SearchUserMatch asks for a new list when a
 * slot runs empty. SetMatchUserData stores the chosen opponent, whose characters
 * Recv_Rpy_Arena_Start later turns into match deck entries. Promotion and demotion compare the
 * current tier with a tier remembered by SetKeepArenaTear.
 */
using System.Collections.Generic;
using System.Linq;
using BrivaFen;
using UnityEngine;

public class Info_Arena : InfoType
{
    public struct sPromotionItem
	{
		public int ArenaCoin;
		public int Dia;

		public sPromotionItem(int arenacoin, int dia)
		{
			ArenaCoin = arenacoin;
			Dia = dia;
		}
	}

	public struct SMatch
	{
		public int index;
		public BrivaFen.SArenaMatchUser sMatchUser;
	}

	// 아레나 도전 자동으로 갈지
	private bool											_bArenaDeckAtk;

	private byte											_byArenaCount		= 0;	// 아레나 리스트 갱신 카운트
	private byte 											_byArenaTear 		= 0;
	// 승급이지, 강등인지 구분짓는 기준 티어
	private byte 											_KeepArenaTear 		= 0;
	private float 											_fRankRate 			= 0f;
	private int 											_iWinCount 			= 0;
	private int 											_iLoseCount 		= 0;
	private int												_iWinningStreak		= 0;
	private int												_iArenaPoint		= 0;
	/// <summary>
	/// Stays -1 until Recv_Rpy_Arena_My_Info_Succ overwrites it.
	/// </summary>
	private int												_iBestPoint			= -1;
	private int												_iBattlePower		= 0;
	private Info_Arena.sPromotionItem 						_PromotionItem;
	/// <summary>
	/// Keyed by slot number. Recv_Rpy_Arena_MatchUserList writes all of keys 0 to 3 on every reply,
	/// so a slot with no users holds an empty list rather than losing its key.
	/// </summary>
	private Dictionary<byte, List<BrivaFen.SArenaMatchUser>>	_listUser			= new Dictionary<byte, List<BrivaFen.SArenaMatchUser>>();
	private BrivaFen.SArenaMatchUser							_matchUserData		= new SArenaMatchUser();
	
	public bool isArenaDeckAtk
	{
		get { return _bArenaDeckAtk; }
		set { _bArenaDeckAtk = value; }
	}

	public byte ArenaCount
	{
		get { return _byArenaCount; }
		set { _byArenaCount = value; }
	}

	public byte ArenaTear => _byArenaTear;

	public float RankRate => _fRankRate;

	public int WinCount => _iWinCount;

	public int LoseCount => _iLoseCount;

	public int WinningStreak => _iWinningStreak;

	public int ArenaPoint => _iArenaPoint;

	public int BattlePower
	{
		get {return _iBattlePower;}
		set {_iBattlePower = value;}
	}

	public int userCount
	{
		// Counts slots whose list is non-empty, not users; e.g. slots holding 2, 0, 1 and 0 users
		// give 2.
		get { return _listUser.ToList().FindAll((KeyValuePair<byte, List<SArenaMatchUser>> item) => { return item.Value.Count > 0; }).Count; }
	}

	public int BestPoint => _iBestPoint;

	public float WinRate
	{
		get
		{
			int iTotalMatchCount = _iWinCount + _iLoseCount;
			// Win percentage, with zero matches returning 0 instead of dividing by zero; e.g. 3
			// wins and 1 loss give 3 / 4 * 100 = 75.
			return iTotalMatchCount == 0 ? 0f : (float)_iWinCount / iTotalMatchCount * 100f;
		}
	}

	public override void Data_Release()
	{
		Util.DicDeleteAllToKeyByte(_listUser);
		Util.ListDeleteAll(_matchUserData.lstMatchChar);
		// The chosen opponent is reset to a new empty value after its character list is cleared.
		_matchUserData = new SArenaMatchUser();
	}

	// slotNum에 해당하는 유저 리스트 얻어오기
	public List<BrivaFen.SArenaMatchUser> GetArenaMatchUserList(byte bySlotNum)
	{
		List<BrivaFen.SArenaMatchUser> ret = null;
		// Returns null when the slot has no entry, e.g. before any match list has been received.
		_listUser.TryGetValue(bySlotNum, out ret);
		return ret;
	}

	public List<SMatch> GetMatchUserData(int cntMatchUserMax)
	{
		List<SMatch> listSMatch = new List<SMatch>();

		// Takes at most one user per slot, the head of its list, and stops once cntMatchUserMax
		// entries are collected; the sort below then orders them by rank whatever order the slots
		// were visited in.
		var enumerator = _listUser.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<byte, List<BrivaFen.SArenaMatchUser>> current = enumerator.Current;

			List<BrivaFen.SArenaMatchUser> list = current.Value;
			if (list.Count > 0)
			{
				SMatch match = new SMatch();

				// Always 0 because only the head of each slot list is taken.
				match.index = 0;
				match.sMatchUser = list[0];

				listSMatch.Add(match);

				if (listSMatch.Count >= cntMatchUserMax)
				{
					break;
				}
			}
		}

		// 순서정렬
		SortMatchUser(listSMatch);

		return listSMatch;
	}

	public void SortMatchUser(List<SMatch> slistMatch)
	{
		// This is a full bubble sort by lRank. For example, ranks 3,2,1 become
		// 1,2,3.
		for (int pass = 0; pass < slistMatch.Count - 1; ++pass)
		for (int i = 0; i < slistMatch.Count - 1 - pass; ++i)
		{
			SMatch data_0 = slistMatch[i];
			SMatch data_1 = slistMatch[i + 1];
			// Ascending by lRank, so the lower rank value comes first; equal ranks are never
			// swapped and keep their order.
			if (data_0.sMatchUser.lRank > data_1.sMatchUser.lRank)
			{
				SMatch sTemp = new SMatch();
				sTemp = data_0;
				data_0 = data_1;
				data_1 = sTemp;

				slistMatch[i] = data_0;
				slistMatch[i + 1] = data_1;
			}
		}
	} // SortMatchUser

	private bool MatchUserEqualCensorship(List<SMatch> sUserList, BrivaFen.SArenaMatchUser sUser)
	{
		for (int i = 0; i < sUserList.Count; ++i)
		{
			SMatch sMatchUser = sUserList[i];
			if (sMatchUser.sMatchUser.lRank == sUser.lRank)
			{
				return true;
			}
		}
		return false;
	}

	public bool SearchUserMatch(int cntMatchUserMax)
	{
		bool bWhileComplete = false;
		// Checks slot keys 0 to cntMatchUserMax - 1. Only a slot that exists and is empty sends a
		// request, a missing key does not, and at most one request is sent per call; returns true
		// when it was sent.
		for (int i = 0; i < cntMatchUserMax; ++i)
		{
			List<BrivaFen.SArenaMatchUser> list;
			if (_listUser.TryGetValue((byte)i, out list) && list.Count == 0)
			{
				Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Arena_MatchUserList();
				bWhileComplete = true;
				break;
			}
		}
		return bWhileComplete;
	}

	/// <summary>
	/// Recv_Rpy_Arena_Start reads this opponent's characters, so it has to be set before the start
	/// reply is handled.
	/// </summary>
	public void SetMatchUserData(ref BrivaFen.SArenaMatchUser data)
	{
		_matchUserData = data;
	}

	public void PopMatchUserData(long lUID)
	{
		// Removes the first user with this UID from whichever slot holds it and stops there; an
		// unknown UID leaves every list unchanged.
		var enumerator = _listUser.GetEnumerator();
		while (enumerator.MoveNext())
		{
			if (enumerator.Current.Value != null)
			{
				if (enumerator.Current.Value.Count > 0)
				{
					int result = enumerator.Current.Value.FindIndex((BrivaFen.SArenaMatchUser item) =>
					{
						return item.lUser_UID == lUID;
					});
					
					if (result != -1)
					{
						enumerator.Current.Value.RemoveAt(result);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// A negative index leaves m as a fresh default SMatch. A missing slot or an index past the end
	/// sets lUser_UID to 0 to mark that no user was found.
	/// </summary>
	public void GetMatchUserData(byte slotNum, int index, out SMatch m)
	{
		m = new SMatch();

		if (index < 0)
		{
			return;
		}

		List<BrivaFen.SArenaMatchUser> list;
		if (_listUser.TryGetValue(slotNum, out list))
		{
			if (list.Count > index)
			{
				m = new SMatch();

				m.sMatchUser = new BrivaFen.SArenaMatchUser(list[index]);

				List<BrivaFen.SArenaMatchUser> list2 = _listUser[slotNum];

				SMatch sMatch = default(SMatch);

				sMatch.sMatchUser = list2[index];

				_listUser[slotNum] = list2;

			}
			else
			{
				m.sMatchUser.lUser_UID = 0;
			}
		}else
		{
			m.sMatchUser.lUser_UID = 0;
		}
	}

	public bool CheckFirstPromotion()
	{
		// True only when both first-promotion amounts from the last my-info reply are positive;
		// e.g. 100 coins with 0 dia gives false.
		if(_PromotionItem.ArenaCoin > 0 && _PromotionItem.Dia > 0)
			return true;

		return false;
	}

	public Info_Arena.sPromotionItem GetPromotionItem()
	{
		return _PromotionItem;
	}

	public bool CheckPromotion()
	{
		// A kept tier of 0 means none is stored, so nothing counts. A smaller tier number counts
		// as promotion; e.g. kept 5 and current 4 return true and store 4, so the same promotion
		// is reported only once.
		if(_KeepArenaTear != 0 && _byArenaTear < _KeepArenaTear)
		{
			_KeepArenaTear = _byArenaTear;
			return true;
		}

		return false;
	}

	public bool CheckDemotion()
	{
		// Mirror of CheckPromotion: a larger tier number counts as demotion; e.g. kept 4 and
		// current 5 return true and store 5.
		if(_KeepArenaTear != 0 && _byArenaTear > _KeepArenaTear)
		{
			_KeepArenaTear = _byArenaTear;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Arms both checks above, since they return false while _KeepArenaTear is still 0.
	/// </summary>
	public void SetKeepArenaTear()
	{
		_KeepArenaTear = _byArenaTear;
	}

	#region Recv
	public void Recv_Rpy_Arena_My_Info_Succ(BrivaFen.Rpy_Arena_My_Info rpy)
	{
		_iBattlePower		= rpy.iBattle_Power;
		_byArenaTear		= rpy.byArenaTear;
		_byArenaCount		= rpy.byArenaCnt;
		_fRankRate			= rpy.fRankPer;
		_iArenaPoint		= rpy.iArenaPoint;
		_iWinCount			= rpy.iWin_Cnt;
		_iLoseCount			= rpy.iLose_Cnt;
		_iWinningStreak		= rpy.iStraight_Cnt;
		// These display amounts are what CheckFirstPromotion tests and GetPromotionItem returns.
		_PromotionItem		= new Info_Arena.sPromotionItem(rpy.iFirstArenaCoin_Display, rpy.iFirstDia_Display);
		_iBestPoint			= rpy.iBestPoint;
	}

	/// <summary>
	/// Refreshes only tier and rank rate; counts and points keep the values from the full reply.
	/// </summary>
	public void Recv_Rpy_Arena_My_Info_Succ_Redis(BrivaFen.Rpy_Arena_My_Info_Redis rpy)
	{
		_byArenaTear = rpy.byArenaTear;
		_fRankRate = rpy.fRankPer;
	}

	public void Recv_Rpy_Arena_MatchUserList(BrivaFen.Rpy_Arena_MatchUserList rpy)
	{
		// Users are bucketed by bySlotNum and any slot number outside 0 to 3 is dropped. All four
		// slots are replaced, so a slot missing from the reply becomes empty, which
		// SearchUserMatch treats as needing a new list.
		List<BrivaFen.SArenaMatchUser> list				= new List<BrivaFen.SArenaMatchUser>();
		List<BrivaFen.SArenaMatchUser> list2				= new List<BrivaFen.SArenaMatchUser>();
		List<BrivaFen.SArenaMatchUser> list3				= new List<BrivaFen.SArenaMatchUser>();
		List<BrivaFen.SArenaMatchUser> list4				= new List<BrivaFen.SArenaMatchUser>();
		for (int i = 0; i < rpy.lstMatchUser.Count; i++)
		{
			switch (rpy.lstMatchUser[i].bySlotNum)
			{
			case 0:	list.Add(rpy.lstMatchUser[i]);	break;
			case 1:	list2.Add(rpy.lstMatchUser[i]);	break;
			case 2:	list3.Add(rpy.lstMatchUser[i]);	break;
			case 3:	list4.Add(rpy.lstMatchUser[i]);	break;
			}
		}
		_listUser[0] = list;
		_listUser[1] = list2;
		_listUser[2] = list3;
		_listUser[3] = list4;
	}

	public void Recv_Rpy_Arena_Start(BrivaFen.Rpy_Arena_Start rpy)
	{
		Info_Card info = MonoSingleton<Info_Manager>.instance.Card;

		// The match deck is rebuilt from scratch after the player's own deck is set from the
		// reply.
		info.lst_MatchDeckSlot.Clear();

		MonoSingleton<Info_Manager>.instance.Deck.SetDeck(rpy.byDeckType, rpy.lstDeckSlot);

		List<BrivaFen.SArenaMatchChar> lstMatchChar = _matchUserData.lstMatchChar;

		// i holds the index of the reply entry matched to the current character and is reset to -1
		// after each hit. Deck type 0 is looked up among cards by iChar_PID, any other type among
		// spells by iSpell_PID. A character with no match is left out of lst_MatchDeckSlot.
		int i = -1;
		for (int j = 0; j < lstMatchChar.Count; j++)
		{
			Info_Card.SMatchInfo newData = new Info_Card.SMatchInfo();
			newData.byDeckType = lstMatchChar[j].byDeckType;

			// card
			if (lstMatchChar[j].byDeckType == 0)
			{
				for (int k = 0; k < rpy.lstMatchUser_CardList.Count; k++)
				{
					if (lstMatchChar[j].iChar_PID == rpy.lstMatchUser_CardList[k].iChar_PID)
					{
						i = k;
						break;
					}
				}
				if (i > -1)
				{
					newData.card = PlayerCharInfo.CreateMatchCharInfo(rpy.lstMatchUser_CardList[i]);
				}
			}
			// spell
			else
			{
				for (int k = 0; k < rpy.lstMatchUser_lstSpell.Count; k++)
				{
					if (lstMatchChar[j].iChar_PID == rpy.lstMatchUser_lstSpell[k].iSpell_PID)
					{
						i = k;
						break;
					}
				}
				if (i > -1)
				{
					newData.spell = rpy.lstMatchUser_lstSpell[i];
				}
			}

			if (i > -1)
			{
				i = -1;
				info.lst_MatchDeckSlot.Add(newData);
			}
		}
	}

	public void Recv_Rpy_VIP_ResetArenaTry(BrivaFen.Rpy_VIP rpy)
	{
		// iValue2 is narrowed to byte, so a value above 255 wraps around.
		_byArenaCount = (byte)rpy.iValue2;
	}
	#endregion Recv
} // Info_Arena
