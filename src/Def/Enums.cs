// The game's shared definitions (namespace Def): enums whose values travel in packets, key tables or
// index arrays. A value cast from a number or compared with a literal keeps that number.
namespace Def
{
	/// <summary>
	/// Element of a char or spell. NONE (0) is "no element"/"every element" in filters and index 0
	/// of the per-element arrays; the five elements are 1 to 5 (index NUM-1 counts them); ALL is the
	/// same 0, so "eAtt &gt; ALL &amp;&amp; eAtt &lt; NUM" picks an element.
	/// </summary>
	public enum E_ATTRIBUTE
	{
		NONE = 0,
		ALL = NONE,
		LIGHT = 1,
		DARK = 2,
		TREE = 3,
		FIRE = 4,
		WATER = 5,
		NUM = 6,
		SPELL = 7,
	}

	/// <summary>
	/// Kind of a deck slot as the server sends it in byDeckSlotType: 0 is a unit card, 1 a spell.
	/// CHAR is the same 0 (SRCardList_Order casts its CHAR/SPELL filter to this enum).
	/// </summary>
	public enum EDECKSLOT_TYPE : byte
	{
		CARD = 0,
		CHAR = CARD,
		SPELL = 1,
	}

	/// <summary>
	/// Item PIDs below the real items that stand for balances (money, exp, stamina, tickets).
	/// Diamonds are PID 1; the order follows the balances Info_User keeps, so 6 and 7 are the user
	/// exp and stamina that Info_Mission leaves to the server.
	/// </summary>
	public enum ENONE_ITEM_PID
	{
		DIA = 1,
		GOLD = 2,
		ARENA_COIN = 3,
		WAR_COIN = 4,
		GUILD_COIN = 5,
		USER_EXP = 6,
		STAMINA = 7,
		CLEAR_TICKET = 8,
		EXPLORE_STAMINA = 9,
		CASH = 10,
		MAX = 11,
	}

	/// <summary>
	/// Account kind, sent as byMemberType and stored as the last login (a byte: AccountManager
	/// unboxes it as one). Both spellings name the same values.
	/// </summary>
	public enum DEF_USER_TYPE : byte
	{
		DEF_USER_TYPE_NONE = 0,
		DEF_USER_TYPE_MEMBER = 1,
		DEF_USER_TYPE_GUEST = 2,
		DEF_USER_TYPE_FACEBOOK = 3,
		DEF_USER_TYPE_GOOGLEPLUS = 4,
		DEF_USER_TYPE_GAMECENTER = 5,
		DEF_USER_TYPE_DEVELOP = 6,

		GUEST = DEF_USER_TYPE_GUEST,
		FACEBOOK = DEF_USER_TYPE_FACEBOOK,
		GOOGLE = DEF_USER_TYPE_GOOGLEPLUS,
		GAMECENTER = DEF_USER_TYPE_GAMECENTER,
	}

	/// <summary>
	/// Outcome of a battle, sent as byGamemodeResult. The values run 0..count-1 without gaps
	/// (ResultManager treats anything at or past the count as undefined).
	/// </summary>
	public enum EGAME_MODE_RESULT : byte
	{
		SUCCESS = 0,
		FAILURE = 1,
		TIMEOVER = 2,
		GIVEUP = 3,
	}

	/// <summary>
	/// Result codes of the mission, VIP, clear ticket and navigation replies. 1 is success (Recv_Rpy_VIP
	/// tests byRet == 1) and every code up to SUCCESS_MAX counts as success; 100..118 are the common
	/// codes, so these stay below 100.
	/// </summary>
	public enum RET : byte
	{
		SUCCESS = 1,
		SUCCESS_MAX = SUCCESS,
		FAIL = 2,
		ALREADY = 3,
		NONE_USER = 4,
		NONE_TYPE = 5,
		NOT_EXIST_MISSIONTYPE = 6,
		NOT_EXIST_MISSION = 7,
		NOT_COMPLETE_MISSION = 8,
		ALREADY_COMPLETE_MISSION = 9,
		INVALID_UNIX_TIME = 10,
		NOT_ENOUGH_CRYSTAL = 11,
		MAX_BUY_STAMINA_COUNT = 12,
		NONE_ENOUGH_VALURE = 13,
		NOT_USE_HIDDEN_ENTER = 14,
		NOT_USE_BLACK_ENTER = 15,
		NOT_OPEN_EVT_DUNGEON = 16,
		MAX_BUY_RAID_TICKET_COUNT = 17,
		ACCOUNT_FIRST_DAYS = 18,
		NOT_BUY_SKILLPOINT = 19,
		NONE_FOARRVAL = 20,
		NOT_ENOUGH_STAMINA_IN_CLEARTICKET = 21,
		DONT_HAVE_STAMINA = 22,
		NOT_EXIST_VALUE = 23,
		NONE_CLEAR_TICKET = 24,
	}

	/// <summary>
	/// Special stage rule of a stage table row; 0 is a normal stage.
	/// </summary>
	public enum ESTAGE_MODE
	{
		None = 0,
		Mode_A_Mana_Max = 1,
		Mode_A_Timelimit_Survival = 2,
		Mode_A_Cost_Limit = 3,
		Mode_B_Mana_Recovery = 4,
	}

	/// <summary>
	/// VIP purchase kind sent and echoed as byVIPType: the same numbers as Info_VIP.EVIP_TYPE (callers
	/// also send 2, 3, 6, 7 and 8 as literals).
	/// </summary>
	public enum VIP_REQ_TYPE : byte
	{
		BUY_STAMINA = 0,
		HEROMODE_RESET_TRY = 1,
		BUY_SKILLPOINT = 2,
		ARENA_RESET_TRY = 3,
		BUY_CLEARTICKET = 6,
		OPEN_MARKET_HIDDEN = 7,
		OPEN_MARKET_BLACK = 8,
		RAID_RESET_TRY = 17,
		ARENA_RESET_WAITTIME = 18,
	}

	/// <summary>
	/// Object kind of an event reward (byObj_Type): a card or an item.
	/// </summary>
	public enum EOBJECT_TYPE : byte
	{
		CARD = 0,
		ITEM = 1,
	}

	/// <summary>
	/// Result of the account server's replies.
	/// </summary>
	public enum CONTENTS_RESULT : byte
	{
		FAIL = 0,
		SUCCESS = 1,
	}

	/// <summary>
	/// Indexes into Char.bBuffType, which is indexed by Info_Skill.eSTATE_TYPE.
	/// </summary>
	public enum BUFF_KIND
	{
		STUN = (int)Info_Skill.eSTATE_TYPE.STUN,
		SS_CHANGE = (int)Info_Skill.eSTATE_TYPE.VARIATION,
	}

	/// <summary>
	/// Seal buffs, numbered from SEAL_START; a seal buff's flag in Char.bBuffType is at its value
	/// minus SEAL_START.
	/// </summary>
	public enum BUFF_TYPE
	{
		SEAL_START = 100,
		NO_SUMMON_MODE = SEAL_START + (int)Info_Skill.eSTATE_TYPE.SILENCE,
	}

	/// <summary>
	/// Store of a purchase receipt (sent as byStoreType).
	/// </summary>
	public enum ESTORE_TYPE : byte
	{
	}

	/// <summary>
	/// List kind of request 503 (friend list).
	/// </summary>
	public enum e_FRIEND_REQ_503_TYPE_GET_LIST
	{
		e_EQ_503_TYPE_GET_LIST_ALL = 0,
	}
}
