/*
 * Static Read/Write overload pairs that turn arena, ranking, deck, war, attendance and farm
 * messages into a ProudNet Message and back. Each Write appends fields in a fixed order, and the
 * matching Read takes them back in that same order. Nested records and lists go through the
 * overload that matches the field's type, so one call can recurse through several levels. Every
 * list is written as a WriteScalar count followed by its records, and read back with ReadScalar.
 * The wire format is purely positional, so sender and receiver must use identical field order on
 * both sides.
 */
using System.Collections.Generic;
using Nettention.Proud;

namespace BrivaFen {

public partial class MyMarshaler :Marshaler
{
	/// <summary>
	/// Writes the element count, then each SArenaMatchChar through its single-record Write
	/// overload. An empty list produces only the count, which Read turns back into an empty list. A
	/// null list throws at value.Count, so callers must pass a list.
	/// </summary>
	public static void Write(Message msg, List<SArenaMatchChar> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (SArenaMatchChar t in value)
		{
			Write(msg,t);
		}
	}

 /// <summary>
 /// Reads fourteen fixed fields and then the nested character list, in exactly the order Write
 /// below emits them. It returns true unconditionally, so the result says nothing about whether the
 /// underlying reads found enough data.
 /// </summary>
 public static bool Read(Message msg ,out SArenaMatchUser value)
 {
  value = new SArenaMatchUser();
		msg.Read(out value.bySlotNum);
		msg.Read(out value.lUser_UID);
		msg.Read(out value.strName);
		msg.Read(out value.iExp);
		msg.Read(out value.lRank);
		msg.Read(out value.byArenaTear);
		msg.Read(out value.lArenaPoint);
		msg.Read(out value.iWinCnt);
		msg.Read(out value.iLoseCnt);
		msg.Read(out value.iStraight_Win_Cnt);
		msg.Read(out value.iBattle_Power);
		msg.Read(out value.iCharIconPID);
		msg.Read(out value.iFrameIconPID);
		msg.Read(out value.iAddPossible_ArenaPoint);
		// The list comes last in both Read and Write. Moving it in only one of them would shift
		// every later field, because nothing on the wire marks where a field begins.
		Read(msg, out value.lstMatchChar);
  return true;
 }

 /// <summary>
 /// Mirrors the Read above field for field. The trailing list is written with its own count prefix
 /// through the List&lt;SArenaMatchChar&gt; overload.
 /// </summary>
 public static void Write(Message msg ,SArenaMatchUser value)
 {
		msg.Write(value.bySlotNum);
		msg.Write(value.lUser_UID);
		msg.Write(value.strName);
		msg.Write(value.iExp);
		msg.Write(value.lRank);
		msg.Write(value.byArenaTear);
		msg.Write(value.lArenaPoint);
		msg.Write(value.iWinCnt);
		msg.Write(value.iLoseCnt);
		msg.Write(value.iStraight_Win_Cnt);
		msg.Write(value.iBattle_Power);
		msg.Write(value.iCharIconPID);
		msg.Write(value.iFrameIconPID);
		msg.Write(value.iAddPossible_ArenaPoint);
		Write(msg, value.lstMatchChar);
 }

	/// <summary>
	/// Reads a scalar count, then that many records in order. With a count of 0 the result is an
	/// empty list, never null. A count above the bytes left in the message is cut to them, since
	/// every record takes at least one byte.
	/// </summary>
	public static void Read(Message msg, out List<SArenaMatchUser> value)
	{
		// Creating the list before reading the count means the caller gets a non-null list even
		// when the count is zero or negative. A negative count fails the loop test at once and
		// leaves the list empty.
		value = new List<SArenaMatchUser>();
		int nSize = 0;
		msg.ReadScalar(ref nSize);
		// Worked case: a count of 500 with 30 unread bytes left becomes 30, so the loop runs at
		// most 30 times.
		if (nSize > msg.Length - msg.ReadOffset) nSize = msg.Length - msg.ReadOffset;
		for (int i = 0; i < nSize; i++)
		{
			SArenaMatchUser t;
			Read(msg, out t);
			value.Add(t);
		}
	}

	/// <summary>
	/// Same count-then-records layout as the other list writers; each user record in turn writes
	/// its own nested character list.
	/// </summary>
	public static void Write(Message msg, List<SArenaMatchUser> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (SArenaMatchUser t in value)
		{
			Write(msg,t);
		}
	}

 /// <summary>
 /// This request has no fields. Read only yields a default instance and Write adds nothing, so the
 /// message body is empty beyond whatever the caller writes around it.
 /// </summary>
 public static void Read(Message msg ,out Req_Arena_MatchUserList value)
 {
  value = new Req_Arena_MatchUserList();
 }

 public static void Write(Message msg ,Req_Arena_MatchUserList value)
 {
 }

 /// <summary>
 /// The result code byRet comes first, then the user list with its count prefix. Each user in that
 /// list carries its own nested list.
 /// </summary>
 public static void Read(Message msg ,out Rpy_Arena_MatchUserList value)
 {
  value = new Rpy_Arena_MatchUserList();
		msg.Read(out value.byRet);
		Read(msg, out value.lstMatchUser);
 }

 public static void Write(Message msg ,Rpy_Arena_MatchUserList value)
 {
		msg.Write(value.byRet);
		Write(msg, value.lstMatchUser);
 }

 /// <summary>
 /// Another empty request. Its Read and Write pair exists so callers can use the same overload
 /// pattern for every message type.
 /// </summary>
 public static void Read(Message msg ,out Req_Arena_MatchUserList_Redis value)
 {
  value = new Req_Arena_MatchUserList_Redis();
 }

 public static void Write(Message msg ,Req_Arena_MatchUserList_Redis value)
 {
 }

 /// <summary>
 /// byRet is followed by lstMatchRank, read through whichever list overload matches that field's
 /// type.
 /// </summary>
 public static void Read(Message msg ,out Rpy_Arena_MatchUserList_Redis value)
 {
  value = new Rpy_Arena_MatchUserList_Redis();
		msg.Read(out value.byRet);
		Read(msg, out value.lstMatchRank);
 }

 public static void Write(Message msg ,Rpy_Arena_MatchUserList_Redis value)
 {
		msg.Write(value.byRet);
		Write(msg, value.lstMatchRank);
 }

 /// <summary>
 /// Opponent UID, then deck type, then the deck slot list. This is the same three-field layout that
 /// Req_War_Start uses further down.
 /// </summary>
 public static void Read(Message msg ,out Req_Arena_Start value)
 {
  value = new Req_Arena_Start();
		msg.Read(out value.lMatchUser_UID);
		msg.Read(out value.byDeckType);
		Read(msg, out value.lstDeckSlot);
 }

 public static void Write(Message msg ,Req_Arena_Start value)
 {
		msg.Write(value.lMatchUser_UID);
		msg.Write(value.byDeckType);
		Write(msg, value.lstDeckSlot);
 }

 /// <summary>
 /// Six steps in a fixed order: result code, three opponent lists, deck type, the sender's deck
 /// slots, and the sender's buff list. Write must emit them in this same sequence.
 /// </summary>
 public static void Read(Message msg ,out Rpy_Arena_Start value)
 {
  value = new Rpy_Arena_Start();
		msg.Read(out value.byRet);
		Read(msg, out value.lstMatchUser_CardList);
		Read(msg, out value.lstMatchUser_lstSpell);
		Read(msg, out value.lstMatchUser_GuildBattleBuff);
		msg.Read(out value.byDeckType);
		Read(msg, out value.lstDeckSlot);
		Read(msg, out value.lst_MyGuildBattleBuff);
 }

 public static void Write(Message msg ,Rpy_Arena_Start value)
 {
		msg.Write(value.byRet);
		Write(msg, value.lstMatchUser_CardList);
		Write(msg, value.lstMatchUser_lstSpell);
		Write(msg, value.lstMatchUser_GuildBattleBuff);
		msg.Write(value.byDeckType);
		Write(msg, value.lstDeckSlot);
		Write(msg, value.lst_MyGuildBattleBuff);
 }

 /// <summary>
 /// The game-mode result and opponent UID come before lstCheckValue, which is read through the list
 /// overload for its field type.
 /// </summary>
 public static void Read(Message msg ,out Req_Arena_Finish value)
 {
  value = new Req_Arena_Finish();
		msg.Read(out value.byGamemodeResult);
		msg.Read(out value.lMatchUser_UID);
		Read(msg, out value.lstCheckValue);
 }

 public static void Write(Message msg ,Req_Arena_Finish value)
 {
		msg.Write(value.byGamemodeResult);
		msg.Write(value.lMatchUser_UID);
		Write(msg, value.lstCheckValue);
 }

 /// <summary>
 /// Five scalar fields come first and the reward list lstWinReward comes last. It is read with its
 /// count prefix through the matching list overload.
 /// </summary>
 public static void Read(Message msg ,out Rpy_Arena_Finish value)
 {
  value = new Rpy_Arena_Finish();
		msg.Read(out value.byRet);
		msg.Read(out value.byGamemodeResult);
		msg.Read(out value.byArenaCnt);
		msg.Read(out value.lRemainStartTime);
		msg.Read(out value.lArenaPoint);
		Read(msg, out value.lstWinReward);
 }

 public static void Write(Message msg ,Rpy_Arena_Finish value)
 {
		msg.Write(value.byRet);
		msg.Write(value.byGamemodeResult);
		msg.Write(value.byArenaCnt);
		msg.Write(value.lRemainStartTime);
		msg.Write(value.lArenaPoint);
		Write(msg, value.lstWinReward);
 }

 /// <summary>
 /// Empty request; nothing is read or written.
 /// </summary>
 public static void Read(Message msg ,out Req_Arena_My_Info value)
 {
  value = new Req_Arena_My_Info();
 }

 public static void Write(Message msg ,Req_Arena_My_Info value)
 {
 }

 /// <summary>
 /// Fifteen scalar fields are read in order before the defence deck list. Inserting a field
 /// anywhere in this run needs the same insertion at the same spot in Write.
 /// </summary>
 public static void Read(Message msg ,out Rpy_Arena_My_Info value)
 {
  value = new Rpy_Arena_My_Info();
		msg.Read(out value.byRet);
		msg.Read(out value.iArenaCoin);
		msg.Read(out value.lRank);
		msg.Read(out value.iBattle_Power);
		msg.Read(out value.byArenaCnt);
		msg.Read(out value.lRemainStartTime);
		msg.Read(out value.fRankPer);
		msg.Read(out value.byArenaTear);
		msg.Read(out value.iArenaPoint);
		msg.Read(out value.iBestPoint);
		msg.Read(out value.iWin_Cnt);
		msg.Read(out value.iLose_Cnt);
		msg.Read(out value.iStraight_Cnt);
		msg.Read(out value.iFirstDia_Display);
		msg.Read(out value.iFirstArenaCoin_Display);
		Read(msg, out value.lstArenaDefenceDeck);
 }

 public static void Write(Message msg ,Rpy_Arena_My_Info value)
 {
		msg.Write(value.byRet);
		msg.Write(value.iArenaCoin);
		msg.Write(value.lRank);
		msg.Write(value.iBattle_Power);
		msg.Write(value.byArenaCnt);
		msg.Write(value.lRemainStartTime);
		msg.Write(value.fRankPer);
		msg.Write(value.byArenaTear);
		msg.Write(value.iArenaPoint);
		msg.Write(value.iBestPoint);
		msg.Write(value.iWin_Cnt);
		msg.Write(value.iLose_Cnt);
		msg.Write(value.iStraight_Cnt);
		msg.Write(value.iFirstDia_Display);
		msg.Write(value.iFirstArenaCoin_Display);
		Write(msg, value.lstArenaDefenceDeck);
 }

 /// <summary>
 /// A two-field record, user number then rank. Rpy_Arena_My_Info_Redis uses it as a single nested
 /// value, and the list overload below uses it per element. Like the other record readers it always
 /// returns true.
 /// </summary>
 public static bool Read(Message msg ,out TArena_RedisRank value)
 {
  value = new TArena_RedisRank();
		msg.Read(out value.lUserNo);
		msg.Read(out value.lRank);
  return true;
 }

 public static void Write(Message msg ,TArena_RedisRank value)
 {
		msg.Write(value.lUserNo);
		msg.Write(value.lRank);
 }

	/// <summary>
	/// Uses the same clamped-count loop as the other list readers. Each element consumes exactly
	/// the two fields written by the single-record Write.
	/// </summary>
	public static void Read(Message msg, out List<TArena_RedisRank> value)
	{
		value = new List<TArena_RedisRank>();
		int nSize = 0;
		msg.ReadScalar(ref nSize);
		if (nSize > msg.Length - msg.ReadOffset) nSize = msg.Length - msg.ReadOffset;
		for (int i = 0; i < nSize; i++)
		{
			TArena_RedisRank t;
			Read(msg, out t);
			value.Add(t);
		}
	}

	public static void Write(Message msg, List<TArena_RedisRank> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (TArena_RedisRank t in value)
		{
			Write(msg,t);
		}
	}

 /// <summary>
 /// Empty request, paired with the reply below.
 /// </summary>
 public static void Read(Message msg ,out Req_Arena_My_Info_Redis value)
 {
  value = new Req_Arena_My_Info_Redis();
 }

 public static void Write(Message msg ,Req_Arena_My_Info_Redis value)
 {
 }

 /// <summary>
 /// Unlike most replies here, no byRet comes first. The nested TArena_RedisRank record is read
 /// immediately, followed by fRankPer and byArenaTear.
 /// </summary>
 public static void Read(Message msg ,out Rpy_Arena_My_Info_Redis value)
 {
  value = new Rpy_Arena_My_Info_Redis();
		Read(msg, out value.tArena_Redis_Rank);
		msg.Read(out value.fRankPer);
		msg.Read(out value.byArenaTear);
 }

 public static void Write(Message msg ,Rpy_Arena_My_Info_Redis value)
 {
		Write(msg, value.tArena_Redis_Rank);
		msg.Write(value.fRankPer);
		msg.Write(value.byArenaTear);
 }

 /// <summary>
 /// The only field is the rank type. Rpy_Rank_List also carries a byRankType, right after its
 /// byRet.
 /// </summary>
 public static void Read(Message msg ,out Req_Rank_List value)
 {
  value = new Req_Rank_List();
		msg.Read(out value.byRankType);
 }

 public static void Write(Message msg ,Req_Rank_List value)
 {
		msg.Write(value.byRankType);
 }

 /// <summary>
 /// Nine fixed fields come first, then the nested lstMatchChar list, read through the overload for
 /// that field's type. iCommonValue sits between the icon fields and the list, and its position
 /// must match Write.
 /// </summary>
 public static bool Read(Message msg ,out SRank value)
 {
  value = new SRank();
		msg.Read(out value.nUID);
		msg.Read(out value.nUserNo);
		msg.Read(out value.strName);
		msg.Read(out value.iLevel);
		msg.Read(out value.iRank);
		msg.Read(out value.iBattlePower);
		msg.Read(out value.iCharIcon_PID);
		msg.Read(out value.iFrameIcon_PID);
	 msg.Read(out value.iCommonValue);
		Read(msg, out value.lstMatchChar);
  return true;
 }

 public static void Write(Message msg ,SRank value)
 {
		msg.Write(value.nUID);
		msg.Write(value.nUserNo);
		msg.Write(value.strName);
		msg.Write(value.iLevel);
		msg.Write(value.iRank);
		msg.Write(value.iBattlePower);
		msg.Write(value.iCharIcon_PID);
		msg.Write(value.iFrameIcon_PID);
	 msg.Write(value.iCommonValue);
		Write(msg, value.lstMatchChar);
 }

	/// <summary>
	/// Clamped-count list reader. Each SRank element also reads its own inner list, so one rank
	/// list can hold many nested counts.
	/// </summary>
	public static void Read(Message msg, out List<SRank> value)
	{
		value = new List<SRank>();
		int nSize = 0;
		msg.ReadScalar(ref nSize);
		if (nSize > msg.Length - msg.ReadOffset) nSize = msg.Length - msg.ReadOffset;
		for (int i = 0; i < nSize; i++)
		{
			SRank t;
			Read(msg, out t);
			value.Add(t);
		}
	}

	public static void Write(Message msg, List<SRank> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (SRank t in value)
		{
			Write(msg,t);
		}
	}

 /// <summary>
 /// Result code, then rank type, then the SRank list.
 /// </summary>
 public static void Read(Message msg ,out Rpy_Rank_List value)
 {
  value = new Rpy_Rank_List();
		msg.Read(out value.byRet);
		msg.Read(out value.byRankType);
		Read(msg, out value.RankList);
 }

 public static void Write(Message msg ,Rpy_Rank_List value)
 {
		msg.Write(value.byRet);
		msg.Write(value.byRankType);
		Write(msg, value.RankList);
 }

 /// <summary>
 /// Deck type followed by the slot list. Rpy_Deck_Set uses the same pair, prefixed by byRet.
 /// </summary>
 public static void Read(Message msg ,out Req_Deck_Set value)
 {
  value = new Req_Deck_Set();
		msg.Read(out value.byDeckType);
		Read(msg, out value.lstDeckSlot);
 }

 public static void Write(Message msg ,Req_Deck_Set value)
 {
		msg.Write(value.byDeckType);
		Write(msg, value.lstDeckSlot);
 }

 /// <summary>
 /// Same layout as Req_Deck_Set, with the result code prepended.
 /// </summary>
 public static void Read(Message msg ,out Rpy_Deck_Set value)
 {
  value = new Rpy_Deck_Set();
		msg.Read(out value.byRet);
		msg.Read(out value.byDeckType);
		Read(msg, out value.lstDeckSlot);
 }

 public static void Write(Message msg ,Rpy_Deck_Set value)
 {
		msg.Write(value.byRet);
		msg.Write(value.byDeckType);
		Write(msg, value.lstDeckSlot);
 }

 /// <summary>
 /// Three fields per entry: card UID, HP and energy.
 /// </summary>
 public static bool Read(Message msg ,out SChar_State value)
 {
  value = new SChar_State();
		msg.Read(out value.lCard_UID);
		msg.Read(out value.iHP);
		msg.Read(out value.iEnergy);
  return true;
 }

 public static void Write(Message msg ,SChar_State value)
 {
		msg.Write(value.lCard_UID);
		msg.Write(value.iHP);
		msg.Write(value.iEnergy);
 }

	/// <summary>
	/// Clamped-count reader for SChar_State entries, three fields each.
	/// </summary>
	public static void Read(Message msg, out List<SChar_State> value)
	{
		value = new List<SChar_State>();
		int nSize = 0;
		msg.ReadScalar(ref nSize);
		if (nSize > msg.Length - msg.ReadOffset) nSize = msg.Length - msg.ReadOffset;
		for (int i = 0; i < nSize; i++)
		{
			SChar_State t;
			Read(msg, out t);
			value.Add(t);
		}
	}

	public static void Write(Message msg, List<SChar_State> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (SChar_State t in value)
		{
			Write(msg,t);
		}
	}

 /// <summary>
 /// Only HP and energy, with no identifier. SWarMatchChar and SFarmChar embed it as their last
 /// field, where the surrounding record supplies the identity.
 /// </summary>
 public static bool Read(Message msg ,out SMatchChar_State value)
 {
  value = new SMatchChar_State();
		msg.Read(out value.iHP);
		msg.Read(out value.iEnergy);
  return true;
 }

 public static void Write(Message msg ,SMatchChar_State value)
 {
		msg.Write(value.iHP);
		msg.Write(value.iEnergy);
 }

	/// <summary>
	/// List form of SMatchChar_State. With no identifier in the entries, their meaning depends only
	/// on their order in the list.
	/// </summary>
	public static void Read(Message msg, out List<SMatchChar_State> value)
	{
		value = new List<SMatchChar_State>();
		int nSize = 0;
		msg.ReadScalar(ref nSize);
		if (nSize > msg.Length - msg.ReadOffset) nSize = msg.Length - msg.ReadOffset;
		for (int i = 0; i < nSize; i++)
		{
			SMatchChar_State t;
			Read(msg, out t);
			value.Add(t);
		}
	}

	public static void Write(Message msg, List<SMatchChar_State> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (SMatchChar_State t in value)
		{
			Write(msg,t);
		}
	}

 /// <summary>
 /// Like SChar_State, but the leading field is iPid where SChar_State has lCard_UID.
 /// </summary>
 public static bool Read(Message msg ,out SWarMatchChar_State value)
 {
  value = new SWarMatchChar_State();
		msg.Read(out value.iPid);
		msg.Read(out value.iHP);
		msg.Read(out value.iEnergy);
  return true;
 }

 public static void Write(Message msg ,SWarMatchChar_State value)
 {
		msg.Write(value.iPid);
		msg.Write(value.iHP);
		msg.Write(value.iEnergy);
 }

	/// <summary>
	/// Clamped-count reader for SWarMatchChar_State entries.
	/// </summary>
	public static void Read(Message msg, out List<SWarMatchChar_State> value)
	{
		value = new List<SWarMatchChar_State>();
		int nSize = 0;
		msg.ReadScalar(ref nSize);
		if (nSize > msg.Length - msg.ReadOffset) nSize = msg.Length - msg.ReadOffset;
		for (int i = 0; i < nSize; i++)
		{
			SWarMatchChar_State t;
			Read(msg, out t);
			value.Add(t);
		}
	}

	public static void Write(Message msg, List<SWarMatchChar_State> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (SWarMatchChar_State t in value)
		{
			Write(msg,t);
		}
	}

 /// <summary>
 /// Empty request.
 /// </summary>
 public static void Read(Message msg ,out Req_War_MyCharList value)
 {
  value = new Req_War_MyCharList();
 }

 public static void Write(Message msg ,Req_War_MyCharList value)
 {
 }

 /// <summary>
 /// Three scalars, then the nested sGuildWarBuff record, then the character state list. Each nested
 /// part is handled by the overload that matches its field type.
 /// </summary>
 public static void Read(Message msg ,out Rpy_War_MyCharList value)
 {
  value = new Rpy_War_MyCharList();
		msg.Read(out value.byMyWarMatch_Step);
		msg.Read(out value.byWarResetCnt);
		msg.Read(out value.iWarCoin);
		Read(msg, out value.sGuildWarBuff);
		Read(msg, out value.lstChar_State);
 }

 public static void Write(Message msg ,Rpy_War_MyCharList value)
 {
		msg.Write(value.byMyWarMatch_Step);
		msg.Write(value.byWarResetCnt);
		msg.Write(value.iWarCoin);
		Write(msg, value.sGuildWarBuff);
		Write(msg, value.lstChar_State);
 }

 /// <summary>
 /// Five scalar fields, then the embedded SMatchChar_State (HP, energy). It always returns true.
 /// </summary>
 public static bool Read(Message msg ,out SWarMatchChar value)
 {
  value = new SWarMatchChar();
		msg.Read(out value.byDeckType);
		msg.Read(out value.iChar_PID);
		msg.Read(out value.iExp);
		msg.Read(out value.byEvolution);
		msg.Read(out value.byEnhance);
		Read(msg, out value.sMatchChar_State);
  return true;
 }

 public static void Write(Message msg ,SWarMatchChar value)
 {
		msg.Write(value.byDeckType);
		msg.Write(value.iChar_PID);
		msg.Write(value.iExp);
		msg.Write(value.byEvolution);
		msg.Write(value.byEnhance);
		Write(msg, value.sMatchChar_State);
 }

	/// <summary>
	/// Clamped-count reader for SWarMatchChar. Each element reads five scalars plus the two-field
	/// nested state.
	/// </summary>
	public static void Read(Message msg, out List<SWarMatchChar> value)
	{
		value = new List<SWarMatchChar>();
		int nSize = 0;
		msg.ReadScalar(ref nSize);
		if (nSize > msg.Length - msg.ReadOffset) nSize = msg.Length - msg.ReadOffset;
		for (int i = 0; i < nSize; i++)
		{
			SWarMatchChar t;
			Read(msg, out t);
			value.Add(t);
		}
	}

	public static void Write(Message msg, List<SWarMatchChar> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (SWarMatchChar t in value)
		{
			Write(msg,t);
		}
	}

 /// <summary>
 /// Seven scalar fields come first and lstWarMatchChar comes last, read with its own count prefix.
 /// </summary>
 public static bool Read(Message msg ,out SWarMatchUser value)
 {
  value = new SWarMatchUser();
		msg.Read(out value.byWarMatch_Step);
		msg.Read(out value.lUser_UID);
		msg.Read(out value.strName);
		msg.Read(out value.iExp);
		msg.Read(out value.iCharIconPID);
		msg.Read(out value.iFrameIconPID);
		msg.Read(out value.iBattlePower);
		Read(msg, out value.lstWarMatchChar);
  return true;
 }

 public static void Write(Message msg ,SWarMatchUser value)
 {
		msg.Write(value.byWarMatch_Step);
		msg.Write(value.lUser_UID);
		msg.Write(value.strName);
		msg.Write(value.iExp);
		msg.Write(value.iCharIconPID);
		msg.Write(value.iFrameIconPID);
		msg.Write(value.iBattlePower);
		Write(msg, value.lstWarMatchChar);
 }

	/// <summary>
	/// Clamped-count reader for SWarMatchUser; each user in turn reads a nested character list.
	/// </summary>
	public static void Read(Message msg, out List<SWarMatchUser> value)
	{
		value = new List<SWarMatchUser>();
		int nSize = 0;
		msg.ReadScalar(ref nSize);
		if (nSize > msg.Length - msg.ReadOffset) nSize = msg.Length - msg.ReadOffset;
		for (int i = 0; i < nSize; i++)
		{
			SWarMatchUser t;
			Read(msg, out t);
			value.Add(t);
		}
	}

	public static void Write(Message msg, List<SWarMatchUser> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (SWarMatchUser t in value)
		{
			Write(msg,t);
		}
	}

 /// <summary>
 /// Empty request.
 /// </summary>
 public static void Read(Message msg ,out Req_War_MatchUser value)
 {
  value = new Req_War_MatchUser();
 }

 public static void Write(Message msg ,Req_War_MatchUser value)
 {
 }

 /// <summary>
 /// The reply carries a single SWarMatchUser record, not a list, right after byRet.
 /// </summary>
 public static void Read(Message msg ,out Rpy_War_MatchUser value)
 {
  value = new Rpy_War_MatchUser();
		msg.Read(out value.byRet);
		Read(msg, out value.sWarMatchUser);
 }

 public static void Write(Message msg ,Rpy_War_MatchUser value)
 {
		msg.Write(value.byRet);
		Write(msg, value.sWarMatchUser);
 }

 /// <summary>
 /// Same field order as Req_Arena_Start: opponent UID, deck type, slot list.
 /// </summary>
 public static void Read(Message msg ,out Req_War_Start value)
 {
  value = new Req_War_Start();
		msg.Read(out value.lMatchUser_UID);
		msg.Read(out value.byDeckType);
		Read(msg, out value.lstDeckSlot);
 }

 public static void Write(Message msg ,Req_War_Start value)
 {
		msg.Write(value.lMatchUser_UID);
		msg.Write(value.byDeckType);
		Write(msg, value.lstDeckSlot);
 }

 /// <summary>
 /// Same six-step layout as Rpy_Arena_Start, though the second list field is named
 /// lstMatchUser_SpellList here.
 /// </summary>
 public static void Read(Message msg ,out Rpy_War_Start value)
 {
  value = new Rpy_War_Start();
		msg.Read(out value.byRet);
		Read(msg, out value.lstMatchUser_CardList);
		Read(msg, out value.lstMatchUser_SpellList);
		Read(msg, out value.lstMatchUser_GuildBattleBuff);
		msg.Read(out value.byDeckType);
		Read(msg, out value.lstDeckSlot);
		Read(msg, out value.lst_MyGuildBattleBuff);
 }

 public static void Write(Message msg ,Rpy_War_Start value)
 {
		msg.Write(value.byRet);
		Write(msg, value.lstMatchUser_CardList);
		Write(msg, value.lstMatchUser_SpellList);
		Write(msg, value.lstMatchUser_GuildBattleBuff);
		msg.Write(value.byDeckType);
		Write(msg, value.lstDeckSlot);
		Write(msg, value.lst_MyGuildBattleBuff);
 }

 /// <summary>
 /// Two scalars come first, then three lists in a fixed order: the sender's character states, the
 /// opponent's states, and the check values.
 /// </summary>
 public static void Read(Message msg ,out Req_War_Finish value)
 {
  value = new Req_War_Finish();
		msg.Read(out value.byGamemodeResult);
		msg.Read(out value.lMatchUser_UID);
		Read(msg, out value.lstMyChar_State);
		Read(msg, out value.lstMatchChar_State);
		Read(msg, out value.lstCheckValue);
 }

 public static void Write(Message msg ,Req_War_Finish value)
 {
		msg.Write(value.byGamemodeResult);
		msg.Write(value.lMatchUser_UID);
		Write(msg, value.lstMyChar_State);
		Write(msg, value.lstMatchChar_State);
		Write(msg, value.lstCheckValue);
 }

 /// <summary>
 /// Three scalar fields and no list, in the same order on both sides.
 /// </summary>
 public static void Read(Message msg ,out Rpy_War_Finish value)
 {
  value = new Rpy_War_Finish();
		msg.Read(out value.byRet);
		msg.Read(out value.byGamemodeResult);
		msg.Read(out value.byWarMatch_Step);
 }

 public static void Write(Message msg ,Rpy_War_Finish value)
 {
		msg.Write(value.byRet);
		msg.Write(value.byGamemodeResult);
		msg.Write(value.byWarMatch_Step);
 }

 /// <summary>
 /// Empty request.
 /// </summary>
 public static void Read(Message msg ,out Req_War_Reward value)
 {
  value = new Req_War_Reward();
 }

 public static void Write(Message msg ,Req_War_Reward value)
 {
 }

 /// <summary>
 /// byObjectType is read, but both sCard and sItem are then read unconditionally. Both records are
 /// always on the wire whatever the object type is, and Write emits both as well.
 /// </summary>
 public static void Read(Message msg ,out Rpy_War_Reward value)
 {
  value = new Rpy_War_Reward();
		msg.Read(out value.byRet);
		msg.Read(out value.byWarMatch_Step);
		msg.Read(out value.iGold);
		msg.Read(out value.iWarCoin);
		msg.Read(out value.byObjectType);
		Read(msg, out value.sCard);
		Read(msg, out value.sItem);
 }

 public static void Write(Message msg ,Rpy_War_Reward value)
 {
		msg.Write(value.byRet);
		msg.Write(value.byWarMatch_Step);
		msg.Write(value.iGold);
		msg.Write(value.iWarCoin);
		msg.Write(value.byObjectType);
		Write(msg, value.sCard);
		Write(msg, value.sItem);
 }

 /// <summary>
 /// Empty request.
 /// </summary>
 public static void Read(Message msg ,out Req_War_Reset value)
 {
  value = new Req_War_Reset();
 }

 public static void Write(Message msg ,Req_War_Reset value)
 {
 }

 /// <summary>
 /// Result code, then the reset count.
 /// </summary>
 public static void Read(Message msg ,out Rpy_War_Reset value)
 {
  value = new Rpy_War_Reset();
		msg.Read(out value.byRet);
		msg.Read(out value.byWarResetCnt);
 }

 public static void Write(Message msg ,Rpy_War_Reset value)
 {
		msg.Write(value.byRet);
		msg.Write(value.byWarResetCnt);
 }

 /// <summary>
 /// Empty request.
 /// </summary>
 public static void Read(Message msg ,out Req_Attendance_RewardList value)
 {
  value = new Req_Attendance_RewardList();
 }

 public static void Write(Message msg ,Req_Attendance_RewardList value)
 {
 }

 /// <summary>
 /// Reads object type, PID and quantity. Unlike the bool-returning record readers, this overload
 /// returns nothing.
 /// </summary>
 public static void Read(Message msg ,out Info.SReward value)
 {
  value = new Info.SReward();
		msg.Read(out value.byObjectType);
		msg.Read(out value.iPID);
		msg.Read(out value.iQty);
 }

 public static void Write(Message msg ,Info.SReward value)
 {
		msg.Write(value.byObjectType);
		msg.Write(value.iPID);
		msg.Write(value.iQty);
 }

	/// <summary>
	/// Clamped-count reader for Info.SReward, three fields per element.
	/// </summary>
	public static void Read(Message msg, out List<Info.SReward> value)
	{
		value = new List<Info.SReward>();
		int nSize = 0;
		msg.ReadScalar(ref nSize);
		if (nSize > msg.Length - msg.ReadOffset) nSize = msg.Length - msg.ReadOffset;
		for (int i = 0; i < nSize; i++)
		{
			Info.SReward t;
			Read(msg, out t);
			value.Add(t);
		}
	}

	public static void Write(Message msg, List<Info.SReward> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (Info.SReward t in value)
		{
			Write(msg,t);
		}
	}

 /// <summary>
 /// The same first three fields as Info.SReward, with different names, followed by byVIP and
 /// byRate.
 /// </summary>
 public static void Read(Message msg ,out SAttendance_RewardList value)
 {
  value = new SAttendance_RewardList();
		msg.Read(out value.byObject_type);
		msg.Read(out value.iPid);
		msg.Read(out value.iQty);
		msg.Read(out value.byVIP);
		msg.Read(out value.byRate);
 }

 public static void Write(Message msg ,SAttendance_RewardList value)
 {
		msg.Write(value.byObject_type);
		msg.Write(value.iPid);
		msg.Write(value.iQty);
		msg.Write(value.byVIP);
		msg.Write(value.byRate);
 }

	/// <summary>
	/// Clamped-count reader for attendance reward entries, five fields each.
	/// </summary>
	public static void Read(Message msg, out List<SAttendance_RewardList> value)
	{
		value = new List<SAttendance_RewardList>();
		int nSize = 0;
		msg.ReadScalar(ref nSize);
		if (nSize > msg.Length - msg.ReadOffset) nSize = msg.Length - msg.ReadOffset;
		for (int i = 0; i < nSize; i++)
		{
			SAttendance_RewardList t;
			Read(msg, out t);
			value.Add(t);
		}
	}

	public static void Write(Message msg, List<SAttendance_RewardList> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (SAttendance_RewardList t in value)
		{
			Write(msg,t);
		}
	}

 /// <summary>
 /// Result code and received count come before the reward list.
 /// </summary>
 public static void Read(Message msg ,out Rpy_Attendance_RewardList value)
 {
  value = new Rpy_Attendance_RewardList();
		msg.Read(out value.byRet);
		msg.Read(out value.byRecv_AttendReward_Count);
		Read(msg, out value.lstRewardList);
 }

 public static void Write(Message msg ,Rpy_Attendance_RewardList value)
 {
		msg.Write(value.byRet);
		msg.Write(value.byRecv_AttendReward_Count);
		Write(msg, value.lstRewardList);
 }

 /// <summary>
 /// Empty request.
 /// </summary>
 public static void Read(Message msg ,out Req_Attendance_Reward_Item value)
 {
  value = new Req_Attendance_Reward_Item();
 }

 public static void Write(Message msg ,Req_Attendance_Reward_Item value)
 {
 }

 /// <summary>
 /// Same pattern as Rpy_War_Reward: byObjectType does not decide which record follows, and both
 /// sCard and sItem are always present.
 /// </summary>
 public static void Read(Message msg ,out Rpy_Attendance_Reward_Item value)
 {
  value = new Rpy_Attendance_Reward_Item();
		msg.Read(out value.byRet);
		msg.Read(out value.byObjectType);
		msg.Read(out value.byReceive_VIP_Attend);
		Read(msg, out value.sCard);
		Read(msg, out value.sItem);
 }

 public static void Write(Message msg ,Rpy_Attendance_Reward_Item value)
 {
		msg.Write(value.byRet);
		msg.Write(value.byObjectType);
		msg.Write(value.byReceive_VIP_Attend);
		Write(msg, value.sCard);
		Write(msg, value.sItem);
 }

 /// <summary>
 /// The same fields as SWarMatchChar minus the leading byDeckType, ending with the embedded
 /// HP/energy state.
 /// </summary>
 public static bool Read(Message msg ,out SFarmChar value)
 {
  value = new SFarmChar();
		msg.Read(out value.iChar_PID);
		msg.Read(out value.iExp);
		msg.Read(out value.byEvolution);
		msg.Read(out value.byEnhance);
		Read(msg, out value.sMatchChar_State);
  return true;
 }

 public static void Write(Message msg ,SFarmChar value)
 {
		msg.Write(value.iChar_PID);
		msg.Write(value.iExp);
		msg.Write(value.byEvolution);
		msg.Write(value.byEnhance);
		Write(msg, value.sMatchChar_State);
 }

	/// <summary>
	/// Clamped-count reader for SFarmChar entries.
	/// </summary>
	public static void Read(Message msg, out List<SFarmChar> value)
	{
		value = new List<SFarmChar>();
		int nSize = 0;
		msg.ReadScalar(ref nSize);
		if (nSize > msg.Length - msg.ReadOffset) nSize = msg.Length - msg.ReadOffset;
		for (int i = 0; i < nSize; i++)
		{
			SFarmChar t;
			Read(msg, out t);
			value.Add(t);
		}
	}

	/// <summary>
	/// Writes the count and then each SFarmChar, embedded state included. A null list throws at
	/// value.Count.
	/// </summary>
	public static void Write(Message msg, List<SFarmChar> value)
	{
		int nSize = value.Count;
		msg.WriteScalar(nSize);
		foreach (SFarmChar t in value)
		{
			Write(msg,t);
		}
	}

}
}
