/*
 * Converts explore-farm, mission, stage, VIP, clear-ticket, arena-record, icon and reset-event
 * messages to and from a Proud Message by reading or writing their fields one after another in a
 * fixed order. Each Read builds a fresh instance and fills its fields straight from the message's
 * current read offset. Its paired Write emits the same fields in the same order, so the two must
 * be changed together or every later field shifts. Nested structures and lists are handled by
 * calling the matching Read or Write overload of this class, chosen by the field's type. Lists go
 * on the wire as a scalar count followed by the elements, and each list reader here caps that
 * count at the bytes still unread.
 */
using System.Collections.Generic;

using Nettention.Proud;


namespace BrivaFen
{
	public partial class MyMarshaler : Marshaler
	{
		/// <summary>
		/// Reads one farm user as sixteen fixed fields followed by its match-character list. This
		/// field order is the wire layout and must match Write below field for field. The method
		/// returns true whatever was read, and the list reader below ignores the result.
		/// </summary>
		public static bool Read(Message msg, out SFarmUser value)
		{
			// The instance is created before any read so that each out argument below has a field
			// to fill.
			value = new SFarmUser();
			msg.Read(out value.lExploreUID);
			msg.Read(out value.bySlotNum);
			msg.Read(out value.lUser_UID);
			msg.Read(out value.strName);
			msg.Read(out value.iExp);
			msg.Read(out value.iBattle_Power);
			msg.Read(out value.byExplore_FarmType);
			msg.Read(out value.byExplore_FarmTime);
			msg.Read(out value.iWin_Value);
			msg.Read(out value.iLose_Value);
			msg.Read(out value.iCharIconPID);
			msg.Read(out value.iFrameIconPID);
			msg.Read(out value.iFarmEndTime);
			msg.Read(out value.iValue);
			msg.Read(out value.iValuePerHour);
			msg.Read(out value.iAtkValue);
			// The nested list comes last, so its count prefix sits right after iAtkValue; moving
			// this call would shift every following byte for the reader.
			Read(msg, out value.lstFarmMatchChar);
			return true;
		}
		/// <summary>
		/// Mirror of the reader above: the same sixteen fields in the same order, then the
		/// match-character list with its own count prefix.
		/// </summary>
		public static void Write(Message msg, SFarmUser value)
		{
			msg.Write(value.lExploreUID);
			msg.Write(value.bySlotNum);
			msg.Write(value.lUser_UID);
			msg.Write(value.strName);
			msg.Write(value.iExp);
			msg.Write(value.iBattle_Power);
			msg.Write(value.byExplore_FarmType);
			msg.Write(value.byExplore_FarmTime);
			msg.Write(value.iWin_Value);
			msg.Write(value.iLose_Value);
			msg.Write(value.iCharIconPID);
			msg.Write(value.iFrameIconPID);
			msg.Write(value.iFarmEndTime);
			msg.Write(value.iValue);
			msg.Write(value.iValuePerHour);
			msg.Write(value.iAtkValue);
			Write(msg, value.lstFarmMatchChar);
		}
		/// <summary>
		/// Decodes a count-prefixed list of farm users, reading each element with the single-item
		/// overload above.
		/// </summary>
		public static void Read(Message msg, out List<SFarmUser> value)
		{
			value = new List<SFarmUser>();
			int count=0;
			// ReadScalar is the counterpart of the WriteScalar call in the list writer, so the
			// count is whatever that writer stored.
			msg.ReadScalar(ref count);
			// The remaining size is measured after the count itself has been consumed, so the cap
			// covers only the element bytes.
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			// A negative count is never looped over and gives an empty list; a count above the
			// bytes left in the message is cut to them, since every element takes at least one.
			for(int i=0;i<count;i++)
			{
				SFarmUser item;
				// Each call moves the read offset past one whole element, including that element's
				// nested list.
				Read(msg,out item);
				value.Add(item);
			}
		}

		/// <summary>
		/// Writes the element count first and then each element in list order. The list must not be
		/// null, because its Count is read before anything is written.
		/// </summary>
		public static void Write(Message msg, List<SFarmUser> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			foreach(SFarmUser item in value)
				Write(msg,item);
		}
		
		
		/// <summary>
		/// Farm start request: the explore UID, four byte-prefixed fields, then the deck slot list,
		/// in the order Write emits them.
		/// </summary>
		public static void Read(Message msg, out Req_Explore_Farm_Start value)
		{
			value = new Req_Explore_Farm_Start();
			msg.Read(out value.lExplore_UID);
			msg.Read(out value.byRegType);
			msg.Read(out value.byExplore_FarmType);
			msg.Read(out value.byExplore_FarmTime);
			msg.Read(out value.byDeckType);
			Read(msg, out value.lstDeckSlot);
		}
		public static void Write(Message msg, Req_Explore_Farm_Start value)
		{
			msg.Write(value.lExplore_UID);
			msg.Write(value.byRegType);
			msg.Write(value.byExplore_FarmType);
			msg.Write(value.byExplore_FarmTime);
			msg.Write(value.byDeckType);
			Write(msg, value.lstDeckSlot);
		}
		
		
		/// <summary>
		/// The reply puts the registered explore UID after the deck type, while the request starts
		/// with its UID, so the two layouts are read by separate code.
		/// </summary>
		public static void Read(Message msg, out Rpy_Explore_Farm_Start value)
		{
			value = new Rpy_Explore_Farm_Start();
			msg.Read(out value.byRet);
			msg.Read(out value.byExplore_FarmType);
			msg.Read(out value.byExplore_FarmTime);
			msg.Read(out value.byDeckType);
			msg.Read(out value.lRegExploreUID);
			Read(msg, out value.lstDeckSlot);
		}
		public static void Write(Message msg, Rpy_Explore_Farm_Start value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byExplore_FarmType);
			msg.Write(value.byExplore_FarmTime);
			msg.Write(value.byDeckType);
			msg.Write(value.lRegExploreUID);
			Write(msg, value.lstDeckSlot);
		}
		/// <summary>
		/// Reads one farm slot state as six scalar fields and then the per-character state list. It
		/// returns true in every case, as the farm user reader does.
		/// </summary>
		public static bool Read(Message msg, out SExplore_Farm_State value)
		{
			value = new SExplore_Farm_State();
			msg.Read(out value.byExplore_SlotNum);
			msg.Read(out value.byExplore_FarmType);
			msg.Read(out value.byExplore_FarmTime);
			msg.Read(out value.iRemainTime);
			msg.Read(out value.iValue);
			msg.Read(out value.iValuePerHour);
			Read(msg, out value.lst_CharState);
			return true;
		}
		public static void Write(Message msg, SExplore_Farm_State value)
		{
			msg.Write(value.byExplore_SlotNum);
			msg.Write(value.byExplore_FarmType);
			msg.Write(value.byExplore_FarmTime);
			msg.Write(value.iRemainTime);
			msg.Write(value.iValue);
			msg.Write(value.iValuePerHour);
			Write(msg, value.lst_CharState);
		}
		/// <summary>
		/// Same count-prefixed layout as the farm user list. For example, with 12 bytes left after
		/// the count and a stored count of 50, the loop runs at most 12 times.
		/// </summary>
		public static void Read(Message msg, out List<SExplore_Farm_State> value)
		{
			value = new List<SExplore_Farm_State>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++)
			{
				SExplore_Farm_State item;
				Read(msg,out item);
				value.Add(item);
			}
		}

		/// <summary>
		/// Writes the count and then each farm state, matching the reader above.
		/// </summary>
		public static void Write(Message msg, List<SExplore_Farm_State> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			foreach(SExplore_Farm_State item in value)
				Write(msg,item);
		}
		
		
		/// <summary>
		/// This request has no fields: Read only constructs the object and Write emits nothing, so
		/// the message body is empty.
		/// </summary>
		public static void Read(Message msg, out Req_Explore_My_Farm_State value)
		{
			value = new Req_Explore_My_Farm_State();
		}
		public static void Write(Message msg, Req_Explore_My_Farm_State value)
		{
		}
		
		
		/// <summary>
		/// The fixed scalar fields come first, then the guild buff structure read through its own
		/// overload, then three lists, each with its own count prefix, in exactly this order.
		/// </summary>
		public static void Read(Message msg, out Rpy_Explore_My_Farm_State value)
		{
			value = new Rpy_Explore_My_Farm_State();
			msg.Read(out value.byRet);
			msg.Read(out value.iExploreStamina);
			msg.Read(out value.lExploreStamina_NextTime);
			msg.Read(out value.iExploreAtkCnt);
			msg.Read(out value.lAtkEndTime);
			msg.Read(out value.byIsOpen_RuinMode);
			Read(msg, out value.sGuildExploreBuff);
			Read(msg, out value.lstMyChar_State);
			Read(msg, out value.lstAtkFarmMatchUser);
			Read(msg, out value.lstFarmUser);
		}
		public static void Write(Message msg, Rpy_Explore_My_Farm_State value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iExploreStamina);
			msg.Write(value.lExploreStamina_NextTime);
			msg.Write(value.iExploreAtkCnt);
			msg.Write(value.lAtkEndTime);
			msg.Write(value.byIsOpen_RuinMode);
			Write(msg, value.sGuildExploreBuff);
			Write(msg, value.lstMyChar_State);
			Write(msg, value.lstAtkFarmMatchUser);
			Write(msg, value.lstFarmUser);
		}
		
		
		/// <summary>
		/// The reward request carries only the number of the slot to collect.
		/// </summary>
		public static void Read(Message msg, out Req_Explore_Farm_Reward value)
		{
			value = new Req_Explore_Farm_Reward();
			msg.Read(out value.byExplore_SlotNum);
		}
		public static void Write(Message msg, Req_Explore_Farm_Reward value)
		{
			msg.Write(value.byExplore_SlotNum);
		}
		
		
		/// <summary>
		/// The reply repeats the slot number, then the ruin-mode flag, then the reward item list.
		/// </summary>
		public static void Read(Message msg, out Rpy_Explore_Farm_Reward value)
		{
			value = new Rpy_Explore_Farm_Reward();
			msg.Read(out value.byRet);
			msg.Read(out value.byExplore_SlotNum);
			msg.Read(out value.byIsOpen_RuinMode);
			Read(msg, out value.lstReward_Item);
		}
		public static void Write(Message msg, Rpy_Explore_Farm_Reward value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byExplore_SlotNum);
			msg.Write(value.byIsOpen_RuinMode);
			Write(msg, value.lstReward_Item);
		}
		
		
		/// <summary>
		/// A request with no fields; nothing is read beyond constructing the object.
		/// </summary>
		public static void Read(Message msg, out Req_Explore_Atk_Find value)
		{
			value = new Req_Explore_Atk_Find();
		}
		public static void Write(Message msg, Req_Explore_Atk_Find value)
		{
		}
		
		
		/// <summary>
		/// Search reply: result code, gold value and the list of matched users.
		/// </summary>
		public static void Read(Message msg, out Rpy_Explore_Atk_Find value)
		{
			value = new Rpy_Explore_Atk_Find();
			msg.Read(out value.byRet);
			msg.Read(out value.iGold);
			Read(msg, out value.lstMatchUser);
		}
		public static void Write(Message msg, Rpy_Explore_Atk_Find value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iGold);
			Write(msg, value.lstMatchUser);
		}
		
		
		/// <summary>
		/// The attack start request names the target by UID, then gives the deck type and its slot
		/// list.
		/// </summary>
		public static void Read(Message msg, out Req_Explore_Atk_Start value)
		{
			value = new Req_Explore_Atk_Start();
			msg.Read(out value.lMatchUser_UID);
			msg.Read(out value.byDeckType);
			Read(msg, out value.lstDeckSlot);
		}
		public static void Write(Message msg, Req_Explore_Atk_Start value)
		{
			msg.Write(value.lMatchUser_UID);
			msg.Write(value.byDeckType);
			Write(msg, value.lstDeckSlot);
		}
		
		
		/// <summary>
		/// The opponent's card list sits between the stamina fields and the deck type, so a reader
		/// must consume the whole list before byDeckType can be read.
		/// </summary>
		public static void Read(Message msg, out Rpy_Explore_Atk_Start value)
		{
			value = new Rpy_Explore_Atk_Start();
			msg.Read(out value.byRet);
			msg.Read(out value.iExploreStamina);
			msg.Read(out value.lExploreStamina_NextTime);
			Read(msg, out value.lstMatchUser_CardList);
			msg.Read(out value.byDeckType);
			Read(msg, out value.lstDeckSlot);
		}
		public static void Write(Message msg, Rpy_Explore_Atk_Start value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iExploreStamina);
			msg.Write(value.lExploreStamina_NextTime);
			Write(msg, value.lstMatchUser_CardList);
			msg.Write(value.byDeckType);
			Write(msg, value.lstDeckSlot);
		}
		
		
		/// <summary>
		/// The finish request sends the result and the opponent number, then three lists (own
		/// characters, opponent characters and check values), each with its own count prefix.
		/// </summary>
		public static void Read(Message msg, out Req_Explore_Atk_Finish value)
		{
			value = new Req_Explore_Atk_Finish();
			msg.Read(out value.byGamemodeResult);
			msg.Read(out value.lMatchUserNo);
			Read(msg, out value.lstMyChar_State);
			Read(msg, out value.lstMatchChar_State);
			Read(msg, out value.lstCheckValue);
		}
		public static void Write(Message msg, Req_Explore_Atk_Finish value)
		{
			msg.Write(value.byGamemodeResult);
			msg.Write(value.lMatchUserNo);
			Write(msg, value.lstMyChar_State);
			Write(msg, value.lstMatchChar_State);
			Write(msg, value.lstCheckValue);
		}
		
		
		/// <summary>
		/// The reply echoes the game mode result before the ruin-mode flag and the reward items.
		/// </summary>
		public static void Read(Message msg, out Rpy_Explore_Atk_Finish value)
		{
			value = new Rpy_Explore_Atk_Finish();
			msg.Read(out value.byRet);
			msg.Read(out value.byGamemodeResult);
			msg.Read(out value.byIsOpen_RuinMode);
			Read(msg, out value.lstReward_Item);
		}
		public static void Write(Message msg, Rpy_Explore_Atk_Finish value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byGamemodeResult);
			msg.Write(value.byIsOpen_RuinMode);
			Write(msg, value.lstReward_Item);
		}
		/// <summary>
		/// A mission entry of four fixed fields; it is the element type of the mission lists that
		/// follow.
		/// </summary>
		public static void Read(Message msg, out Info_Mission.SMission_User value)
		{
			value = new Info_Mission.SMission_User();
			msg.Read(out value.iPID);
			msg.Read(out value.iCurCount);
			msg.Read(out value.iRequire);
			msg.Read(out value.byState);
		}
		public static void Write(Message msg, Info_Mission.SMission_User value)
		{
			msg.Write(value.iPID);
			msg.Write(value.iCurCount);
			msg.Write(value.iRequire);
			msg.Write(value.byState);
		}
		/// <summary>
		/// Count-prefixed mission list, capped at the remaining bytes in the same way as the other
		/// list readers.
		/// </summary>
		public static void Read(Message msg, out List<Info_Mission.SMission_User> value)
		{
			value = new List<Info_Mission.SMission_User>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++)
			{
				Info_Mission.SMission_User item;
				Read(msg,out item);
				value.Add(item);
			}
		}

		/// <summary>
		/// Writes the count followed by each mission entry in list order.
		/// </summary>
		public static void Write(Message msg, List<Info_Mission.SMission_User> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			foreach(Info_Mission.SMission_User item in value)
				Write(msg,item);
		}
		
		
		/// <summary>
		/// Requests the mission list for one mission type.
		/// </summary>
		public static void Read(Message msg, out Req_MissionList value)
		{
			value = new Req_MissionList();
			msg.Read(out value.byMissionType);
		}
		public static void Write(Message msg, Req_MissionList value)
		{
			msg.Write(value.byMissionType);
		}
		
		
		/// <summary>
		/// The reply holds the mission type and its list, which is read with the list overload
		/// above.
		/// </summary>
		public static void Read(Message msg, out Rpy_MissionList value)
		{
			value = new Rpy_MissionList();
			msg.Read(out value.byRet);
			msg.Read(out value.byMissionType);
			Read(msg, out value.lstMissionList);
		}
		public static void Write(Message msg, Rpy_MissionList value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byMissionType);
			Write(msg, value.lstMissionList);
		}
		
		
		/// <summary>
		/// The completion request identifies the mission by iPid alone.
		/// </summary>
		public static void Read(Message msg, out Req_MissionComplete value)
		{
			value = new Req_MissionComplete();
			msg.Read(out value.iPid);
		}
		public static void Write(Message msg, Req_MissionComplete value)
		{
			msg.Write(value.iPid);
		}
		
		
		/// <summary>
		/// Two lists close this reply, the next missions first and then the rewards; swapping them
		/// would change which bytes each list reader consumes.
		/// </summary>
		public static void Read(Message msg, out Rpy_MissionComplete value)
		{
			value = new Rpy_MissionComplete();
			msg.Read(out value.byRet);
			msg.Read(out value.iPid);
			msg.Read(out value.iUserExp);
			msg.Read(out value.iUserStamina);
			Read(msg, out value.lstNextMission);
			Read(msg, out value.lst_Reward);
		}
		public static void Write(Message msg, Rpy_MissionComplete value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iPid);
			msg.Write(value.iUserExp);
			msg.Write(value.iUserStamina);
			Write(msg, value.lstNextMission);
			Write(msg, value.lst_Reward);
		}
		
		
		/// <summary>
		/// The notification body is only the completed-ID list, so the message consists of that
		/// list's count and elements.
		/// </summary>
		public static void Read(Message msg, out Ntf_Mission_Complete_Popup value)
		{
			value = new Ntf_Mission_Complete_Popup();
			Read(msg, out value.lst_CompletePID);
		}
		public static void Write(Message msg, Ntf_Mission_Complete_Popup value)
		{
			Write(msg, value.lst_CompletePID);
		}
		
		
		/// <summary>
		/// A request with no fields; its Write emits nothing.
		/// </summary>
		public static void Read(Message msg, out Req_WeekDay_Dungeon_Info value)
		{
			value = new Req_WeekDay_Dungeon_Info();
		}
		public static void Write(Message msg, Req_WeekDay_Dungeon_Info value)
		{
		}
		
		
		/// <summary>
		/// The reply holds a result code and the weekday dungeon list.
		/// </summary>
		public static void Read(Message msg, out Rpy_WeekDay_Dungeon_Info value)
		{
			value = new Rpy_WeekDay_Dungeon_Info();
			msg.Read(out value.byRet);
			Read(msg, out value.listSWday_Dungeon);
		}
		public static void Write(Message msg, Rpy_WeekDay_Dungeon_Info value)
		{
			msg.Write(value.byRet);
			Write(msg, value.listSWday_Dungeon);
		}
		
		
		/// <summary>
		/// The stage request carries only the refresh flag.
		/// </summary>
		public static void Read(Message msg, out Req_Stage value)
		{
			value = new Req_Stage();
			msg.Read(out value.byRefresh);
		}
		public static void Write(Message msg, Req_Stage value)
		{
			msg.Write(value.byRefresh);
		}
		
		
		/// <summary>
		/// Two paging counters come before four stage lists, which are read in a fixed order: rift,
		/// hero test, normal and hero.
		/// </summary>
		public static void Read(Message msg, out Rpy_Stage value)
		{
			value = new Rpy_Stage();
			msg.Read(out value.byRet);
			msg.Read(out value.iPageCurCount);
			msg.Read(out value.iPageMaxCount);
			Read(msg, out value.listRiftStage);
			Read(msg, out value.listHeroTestStage);
			Read(msg, out value.listNormalStage);
			Read(msg, out value.listHeroStage);
		}
		public static void Write(Message msg, Rpy_Stage value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iPageCurCount);
			msg.Write(value.iPageMaxCount);
			Write(msg, value.listRiftStage);
			Write(msg, value.listHeroTestStage);
			Write(msg, value.listNormalStage);
			Write(msg, value.listHeroStage);
		}
		/// <summary>
		/// Reads thirteen VIP fields in sequence, with each end time following its own show-type
		/// field.
		/// </summary>
		public static void Read(Message msg, out TVIP_USER value)
		{
			value = new TVIP_USER();
			msg.Read(out value.byVIP_Grade);
			msg.Read(out value.iOverlapped_Dia);
			msg.Read(out value.byOpenContents);
			msg.Read(out value.iBuyClearTicketCnt);
			msg.Read(out value.iBuySkillPointCnt);
			msg.Read(out value.iBuyStaminaCnt);
			msg.Read(out value.iReset_ArenaTryCnt);
			msg.Read(out value.iBuyExploreStaminaCnt);
			msg.Read(out value.byBlackShowType);
			msg.Read(out value.lBlackEndTime);
			msg.Read(out value.byHiddenShowType);
			msg.Read(out value.lHiddenEndTime);
			msg.Read(out value.iReset_Raid_Cnt);
		}
		/// <summary>
		/// Writes the same thirteen fields in the reader's order.
		/// </summary>
		public static void Write(Message msg, TVIP_USER value)
		{
			msg.Write(value.byVIP_Grade);
			msg.Write(value.iOverlapped_Dia);
			msg.Write(value.byOpenContents);
			msg.Write(value.iBuyClearTicketCnt);
			msg.Write(value.iBuySkillPointCnt);
			msg.Write(value.iBuyStaminaCnt);
			msg.Write(value.iReset_ArenaTryCnt);
			msg.Write(value.iBuyExploreStaminaCnt);
			msg.Write(value.byBlackShowType);
			msg.Write(value.lBlackEndTime);
			msg.Write(value.byHiddenShowType);
			msg.Write(value.lHiddenEndTime);
			msg.Write(value.iReset_Raid_Cnt);
		}
		/// <summary>
		/// Count-prefixed VIP record list, capped at the unread bytes like the other list readers.
		/// </summary>
		public static void Read(Message msg, out List<TVIP_USER> value)
		{
			value = new List<TVIP_USER>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++)
			{
				TVIP_USER item;
				Read(msg,out item);
				value.Add(item);
			}
		}

		public static void Write(Message msg, List<TVIP_USER> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			foreach(TVIP_USER item in value)
				Write(msg,item);
		}
		
		
		/// <summary>
		/// VIP request: an action type and one integer value.
		/// </summary>
		public static void Read(Message msg, out Req_VIP value)
		{
			value = new Req_VIP();
			msg.Read(out value.byVIPType);
			msg.Read(out value.iValue);
		}
		public static void Write(Message msg, Req_VIP value)
		{
			msg.Write(value.byVIPType);
			msg.Write(value.iValue);
		}
		
		
		/// <summary>
		/// A reply of six fields starting with the result code; Write below keeps the same order.
		/// </summary>
		public static void Read(Message msg, out Rpy_VIP value)
		{
			value = new Rpy_VIP();
			msg.Read(out value.byRet);
			msg.Read(out value.byVIPType);
			msg.Read(out value.iUse_Count);
			msg.Read(out value.iValue1);
			msg.Read(out value.iValue2);
			msg.Read(out value.iGoldBuyCritical);
		}
		public static void Write(Message msg, Rpy_VIP value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byVIPType);
			msg.Write(value.iUse_Count);
			msg.Write(value.iValue1);
			msg.Write(value.iValue2);
			msg.Write(value.iGoldBuyCritical);
		}
		/// <summary>
		/// A clear-ticket reward is a count followed by its item list.
		/// </summary>
		public static void Read(Message msg, out SReward_ClearTicket value)
		{
			value = new SReward_ClearTicket();
			msg.Read(out value.iCount);
			Read(msg, out value.listReward_Item);
		}
		public static void Write(Message msg, SReward_ClearTicket value)
		{
			msg.Write(value.iCount);
			Write(msg, value.listReward_Item);
		}
		/// <summary>
		/// For a stored count of 3 and enough bytes left, three rewards are read, and each one
		/// consumes its count and its nested item list.
		/// </summary>
		public static void Read(Message msg, out List<SReward_ClearTicket> value)
		{
			value = new List<SReward_ClearTicket>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++)
			{
				SReward_ClearTicket item;
				Read(msg,out item);
				value.Add(item);
			}
		}

		public static void Write(Message msg, List<SReward_ClearTicket> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			foreach(SReward_ClearTicket item in value)
				Write(msg,item);
		}
		
		
		/// <summary>
		/// Clear-ticket request: game mode, stage ID and the number of tickets to use.
		/// </summary>
		public static void Read(Message msg, out Req_ClearTicket value)
		{
			value = new Req_ClearTicket();
			msg.Read(out value.byGameMode);
			msg.Read(out value.iStage_PID);
			msg.Read(out value.byClearTicketCnt);
		}
		public static void Write(Message msg, Req_ClearTicket value)
		{
			msg.Write(value.byGameMode);
			msg.Write(value.iStage_PID);
			msg.Write(value.byClearTicketCnt);
		}
		
		
		/// <summary>
		/// Fourteen scalars come before the drop item list. Here lHiddenEndTime precedes
		/// lBlackEndTime, the reverse of their order in the VIP record, so each layout must be kept
		/// on its own.
		/// </summary>
		public static void Read(Message msg, out Rpy_ClearTicket value)
		{
			value = new Rpy_ClearTicket();
			msg.Read(out value.byRet);
			msg.Read(out value.byGameMode);
			msg.Read(out value.iStage_PID);
			msg.Read(out value.byRemain_ClearCnt);
			msg.Read(out value.byClearTicketCnt);
			msg.Read(out value.iGold);
			msg.Read(out value.iUserExp);
			msg.Read(out value.iStamina);
			msg.Read(out value.IStaminaNextTime);
			msg.Read(out value.lHiddenEndTime);
			msg.Read(out value.lBlackEndTime);
			msg.Read(out value.iClearTicket);
			msg.Read(out value.lClearTicketNextTime);
			msg.Read(out value.lMyGuildCoin);
			Read(msg, out value.listDrop_Item);
		}
		public static void Write(Message msg, Rpy_ClearTicket value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byGameMode);
			msg.Write(value.iStage_PID);
			msg.Write(value.byRemain_ClearCnt);
			msg.Write(value.byClearTicketCnt);
			msg.Write(value.iGold);
			msg.Write(value.iUserExp);
			msg.Write(value.iStamina);
			msg.Write(value.IStaminaNextTime);
			msg.Write(value.lHiddenEndTime);
			msg.Write(value.lBlackEndTime);
			msg.Write(value.iClearTicket);
			msg.Write(value.lClearTicketNextTime);
			msg.Write(value.lMyGuildCoin);
			Write(msg, value.listDrop_Item);
		}
		
		
		/// <summary>
		/// The navigation completion request sends only iNevi_PID, which the reply echoes after its
		/// result code.
		/// </summary>
		public static void Read(Message msg, out Req_Navigation_Comp value)
		{
			value = new Req_Navigation_Comp();
			msg.Read(out value.iNevi_PID);
		}
		public static void Write(Message msg, Req_Navigation_Comp value)
		{
			msg.Write(value.iNevi_PID);
		}
		
		
		public static void Read(Message msg, out Rpy_Navigation_Comp value)
		{
			value = new Rpy_Navigation_Comp();
			msg.Read(out value.byRet);
			msg.Read(out value.iNevi_PID);
		}
		public static void Write(Message msg, Rpy_Navigation_Comp value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iNevi_PID);
		}
		
		
		/// <summary>
		/// A quit request with no fields; the matching reply holds only the result code.
		/// </summary>
		public static void Read(Message msg, out Req_App_Quit value)
		{
			value = new Req_App_Quit();
		}
		public static void Write(Message msg, Req_App_Quit value)
		{
		}
		
		
		public static void Read(Message msg, out Rpy_App_Quit value)
		{
			value = new Rpy_App_Quit();
			msg.Read(out value.byRet);
		}
		public static void Write(Message msg, Rpy_App_Quit value)
		{
			msg.Write(value.byRet);
		}
		/// <summary>
		/// An arena record of eight fields, including the enemy name string, read in the same order
		/// Write uses.
		/// </summary>
		public static void Read(Message msg, out TARENA_RECORD value)
		{
			value = new TARENA_RECORD();
			msg.Read(out value.byWin);
			msg.Read(out value.iCardIcon);
			msg.Read(out value.iFrameIcon);
			msg.Read(out value.iAddPoint);
			msg.Read(out value.lArenaPoint);
			msg.Read(out value.lRegTime);
			msg.Read(out value.szEnemyName);
			msg.Read(out value.byTear);
		}
		public static void Write(Message msg, TARENA_RECORD value)
		{
			msg.Write(value.byWin);
			msg.Write(value.iCardIcon);
			msg.Write(value.iFrameIcon);
			msg.Write(value.iAddPoint);
			msg.Write(value.lArenaPoint);
			msg.Write(value.lRegTime);
			msg.Write(value.szEnemyName);
			msg.Write(value.byTear);
		}
		/// <summary>
		/// Count-prefixed arena record list, read one record at a time with the overload above.
		/// </summary>
		public static void Read(Message msg, out List<TARENA_RECORD> value)
		{
			value = new List<TARENA_RECORD>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++)
			{
				TARENA_RECORD item;
				Read(msg,out item);
				value.Add(item);
			}
		}

		public static void Write(Message msg, List<TARENA_RECORD> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			foreach(TARENA_RECORD item in value)
				Write(msg,item);
		}
		
		
		/// <summary>
		/// A record request with no fields.
		/// </summary>
		public static void Read(Message msg, out Req_Arena_Record value)
		{
			value = new Req_Arena_Record();
		}
		public static void Write(Message msg, Req_Arena_Record value)
		{
		}
		
		
		/// <summary>
		/// The reply is a result code followed by the count-prefixed record list.
		/// </summary>
		public static void Read(Message msg, out Rpy_Arena_Record value)
		{
			value = new Rpy_Arena_Record();
			msg.Read(out value.byRet);
			Read(msg, out value.lst_ArenaRecord);
		}
		public static void Write(Message msg, Rpy_Arena_Record value)
		{
			msg.Write(value.byRet);
			Write(msg, value.lst_ArenaRecord);
		}
		
		
		/// <summary>
		/// An icon list request with no fields.
		/// </summary>
		public static void Read(Message msg, out Req_Icon_List value)
		{
			value = new Req_Icon_List();
		}
		public static void Write(Message msg, Req_Icon_List value)
		{
		}
		
		
		/// <summary>
		/// Two lists follow the result code: character icons first, frame icons second.
		/// </summary>
		public static void Read(Message msg, out Rpy_Icon_List value)
		{
			value = new Rpy_Icon_List();
			msg.Read(out value.byRet);
			Read(msg, out value.lstCharIcon);
			Read(msg, out value.lstFrameIcon);
		}
		public static void Write(Message msg, Rpy_Icon_List value)
		{
			msg.Write(value.byRet);
			Write(msg, value.lstCharIcon);
			Write(msg, value.lstFrameIcon);
		}
		
		
		/// <summary>
		/// Icon change request: icon type, sub-type and the icon ID.
		/// </summary>
		public static void Read(Message msg, out Req_Icon_Change value)
		{
			value = new Req_Icon_Change();
			msg.Read(out value.byIconType);
			msg.Read(out value.byIconSubType);
			msg.Read(out value.iPID);
		}
		public static void Write(Message msg, Req_Icon_Change value)
		{
			msg.Write(value.byIconType);
			msg.Write(value.byIconSubType);
			msg.Write(value.iPID);
		}
		
		
		/// <summary>
		/// The reply carries no sub-type field, so its layout differs from the request's and each
		/// needs its own reader.
		/// </summary>
		public static void Read(Message msg, out Rpy_Icon_Change value)
		{
			value = new Rpy_Icon_Change();
			msg.Read(out value.byRet);
			msg.Read(out value.byIconType);
			msg.Read(out value.iPID);
		}
		public static void Write(Message msg, Rpy_Icon_Change value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byIconType);
			msg.Write(value.iPID);
		}
		
		
		/// <summary>
		/// A reset request with no fields.
		/// </summary>
		public static void Read(Message msg, out Req_ResetEvent value)
		{
			value = new Req_ResetEvent();
		}
		public static void Write(Message msg, Req_ResetEvent value)
		{
		}
		
		
		/// <summary>
		/// Fifteen fields in a fixed order: the result code, the accumulated time, six purchase and
		/// reset counters, six market refresh counters, and finally the guild donation try count.
		/// </summary>
		public static void Read(Message msg, out Rpy_ResetEvent value)
		{
			value = new Rpy_ResetEvent();
			msg.Read(out value.byRet);
			msg.Read(out value.iAccureTime);
			msg.Read(out value.iBuyStaminaCnt);
			msg.Read(out value.iBuySkillPointCnt);
			msg.Read(out value.iReset_ArenaTryCnt);
			msg.Read(out value.iBuyExploreStaminaCnt);
			msg.Read(out value.iBuyClearTicketCnt);
			msg.Read(out value.iReset_Raid_TryCnt);
			msg.Read(out value.iMarket_Arena_Refresh_Cnt);
			msg.Read(out value.iMarket_War_Refresh_Cnt);
			msg.Read(out value.iMarket_Black_Refresh_Cnt);
			msg.Read(out value.iMarket_Hidden_Refresh_Cnt);
			msg.Read(out value.iMarket_Normal_Refresh_Cnt);
			msg.Read(out value.iMarket_Guild_Refresh_Cnt);
			msg.Read(out value.byGuildDonateTryCnt);
		}
		/// <summary>
		/// Writes the same fifteen fields in the reader's order.
		/// </summary>
		public static void Write(Message msg, Rpy_ResetEvent value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iAccureTime);
			msg.Write(value.iBuyStaminaCnt);
			msg.Write(value.iBuySkillPointCnt);
			msg.Write(value.iReset_ArenaTryCnt);
			msg.Write(value.iBuyExploreStaminaCnt);
			msg.Write(value.iBuyClearTicketCnt);
			msg.Write(value.iReset_Raid_TryCnt);
			msg.Write(value.iMarket_Arena_Refresh_Cnt);
			msg.Write(value.iMarket_War_Refresh_Cnt);
			msg.Write(value.iMarket_Black_Refresh_Cnt);
			msg.Write(value.iMarket_Hidden_Refresh_Cnt);
			msg.Write(value.iMarket_Normal_Refresh_Cnt);
			msg.Write(value.iMarket_Guild_Refresh_Cnt);
			msg.Write(value.byGuildDonateTryCnt);
		}
		/// <summary>
		/// A soldier icon of five fields: card UID, character ID, experience, evolution and enhance
		/// values.
		/// </summary>
		public static void Read(Message msg, out SSoldierIcon value)
		{
			value = new SSoldierIcon();
			msg.Read(out value.lSoldierCard_UID);
			msg.Read(out value.iChar_PID);
			msg.Read(out value.iExp);
			msg.Read(out value.byEvolution);
			msg.Read(out value.byEnhance);
		}
		public static void Write(Message msg, SSoldierIcon value)
		{
			msg.Write(value.lSoldierCard_UID);
			msg.Write(value.iChar_PID);
			msg.Write(value.iExp);
			msg.Write(value.byEvolution);
			msg.Write(value.byEnhance);
		}
		/// <summary>
		/// Reads a count-prefixed soldier icon list; if the stored count is 0, no element is read
		/// and the list stays empty.
		/// </summary>
		public static void Read(Message msg, out List<SSoldierIcon> value)
		{
			value = new List<SSoldierIcon>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++)
			{
				SSoldierIcon item;
				Read(msg,out item);
				value.Add(item);
			}
		}
		
	}
}
