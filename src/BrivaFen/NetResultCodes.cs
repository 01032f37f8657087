// Enums and result codes the network code names: success is 1 (FAIL/NONE 0) as in the result enums of
// BrivaFen.cs, ranges are the ones the error mappers test; the other codes are numbered in order.
namespace BrivaFen
{
	/// <summary>
	/// The login buttons pass ECONNECT_LOGIN and NetAS.Login sends the login request for ECONNECT_NORMAL: one value.
	/// </summary>
	public enum EAS_CONNECT_TYPE
	{
		ECONNECT_NORMAL = 0,
		ECONNECT_CHANGE_ACCOUNT = 1,
		ECONNECT_VERSION_CHECK = 2,
		ECONNECT_LOGIN = ECONNECT_NORMAL,
	}

	public enum EN_MEMBERCHECK_TYPE : byte
	{
		NEW_LOGIN = 0,
		RE_LOGIN = 1,
	}

	public enum EN_RESULT : byte
	{
		OK = 1,
	}

	/// <summary>
	/// 1 is success as in every reply; 100-118 is the common error range the mappers hand to ErrorMessage_Common, 240 and up the deck-set range.
	/// </summary>
	public enum eResultCode : byte
	{
		UNKNOWN_ERROR = 0,
		RESULT_OK = 1,
		ITEM_SHOP_PERMITSELLNUM_EXCESS = 2,
		ITEM_SHOP_UNENOUGH_PAY = 3,
		ITEM_SHOP_UNENOUGH_COUNT = 4,
		ITEM_PUTON_EMPTY_SLOT = 5,
		ITEM_PUTON_NO_REQUIRE = 6,
		ITEM_PUTON_NO_STORAGEITEM = 7,
		ITEM_PUTON_EMPTY_SLOT_ONLY = 8,
		ITEM_PUTON_EXIST_ITEM = 9,
		COUPON_UNABLE_APPLY = 10,
		COUPON_NOT_EXIST = 11,
		COUPON_DUPLICATION = 12,
		COUPON_USE_PERIOD = 13,
		COUPON_USE_2 = 14,
		COUPON_USE_MISMATCH = 15,
		RAID_INITIALIZE = 16,
		TEAM_FORMATION_RAID = 17,
		RAID_NOT_TURN = 18,
		RAID_NOT_TERM = 19,
		RAID_INITIALIZE_CLOSE = 20,
		CHAR_DELETING = 21,
		CHAR_ALREADY = 22,
		COMMON_ERR_BEGIN = 100,
		COMMON_ERR_END = 118,
		WEAPON_SET_BEGIN = 240,
	}

	/// <summary>
	/// 0 is Android, as the other game-server headers say ("byPhone = 0; // 0 : AOS").
	/// </summary>
	public enum e_DEVICE_TYPE : byte
	{
		AOS = 0,
	}

	/// <summary>
	/// Cast from the version-check byRet (1, 6 and 7 pass); 6 is the guest-only place in ENOTICE_TYPE too.
	/// </summary>
	public enum EAS_VERSION_CHECK_RESULT : byte
	{
		EVERSION_CHECK_RESULT_UNKNOWN = 0,
		EVERSION_CHECK_RESULT_ONLY_GUEST_LOGIN = 6,
	}

	public enum ECHAR_ICON_TYPE : byte
	{
		NONE = 0,
		BASIC = 1,
		MY_CARD = 2,
		SPECIAL = 3,
	}

	public enum EATTENDANCE_REWARD : byte
	{
		FAIL = 0,
		SUCCESS = 1,
		YET_NOT_THE_TIME = 2,
		VIP_GRADE_GROW = 3,
		MAX = 4,
	}

	/// <summary>
	/// Same values as EICON_TYPE (CHAR_ICON, FRAME_ICON).
	/// </summary>
	public enum EICON_CHANGE_TYPE : byte
	{
		CHAR = 0,
		FRAME = 1,
	}

	public enum ENetworkErrorCode : byte
	{
		E_RET_FAIL = 0,
		E_RET_SUCCESS = 1,
		E_RET_NOT_ENOUGH_ARGUMENT = 2,
		E_RET_MAX_CRACK_COUNT = 3,
		E_RET_MAX_BOX_SLOT = 4,
		E_RET_PURCHASE_MARKET_USER_DISTINCT = 5,
		E_RET_PURCHASE_MARKET_TARGET_DISTINCT = 6,
		E_RET_PURCHASE_MARKET_NOT_EXIST = 7,
		E_RET_PURCHASE_MARKET_COUNT_MAX = 8,
		E_RET_PURCHASE_MARKET_RANDOM_BOX_MAX = 9,
		E_RET_PURCHASE_ITEM_NOT_ENOUGH = 10,
		E_RET_PURCHASE_ITEM_NOT_EXIST = 11,
		E_RET_PURCHASE_MONEY_NOT_ENOUGH = 12,
		E_RET_PURCHASE_CARD_SLOT_MAX = 13,
		E_RET_PURCHASE_CARD_GRID_MAX = 14,
		E_RET_PURCHASE_INVENTORY_EMPTY = 15,
		E_RET_PURCHASE_MARKET_REFRESH_BLOCK = 16,
		E_RET_PURCHASE_MARKET_USER = 17,
		E_RET_PURCHASE_MARKET_TARGET = 18,
		E_RET_RERANDOM_BLOCK = 19,
		E_RET_RERANDOM_NO_OPTION = 20,
		E_RET_RERANDOM_NO_CARD = 21,
		E_RET_INVENTORY_MAX = 22,
		E_RET_INVENTORY_NO_ENOUGH = 23,
		E_RET_PURCHASE_ITEM_ACTIVE_COIN_MAX = 24,
		E_RET_PURCHASE_ITEM_ACTIVE_COIN_MONEY_NOT_ENOUGH = 25,
		E_RET_MAIL_RPY_NOT_EXIST = 26,
		E_RET_MAIL_NOT_EXIST = 27,
		E_RET_MAIL_CANNOT_TAKE_ATTACH = 28,
		E_RET_MARKET_BLOCK = 29,
		E_RET_MAIL_EMPTY = 30,
		E_RET_ITEM_USE_NOT_OWNED = 31,
		E_RET_ITEM_USE_NOT_ITEM = 32,
		E_RET_ITEM_USE_NOT_TARGET = 33,
		E_RET_ITEM_USE_NOT_ENOUGH_TARGET = 34,
		E_RET_ITEM_USE_TOO_MANY_TARGET = 35,
		E_RET_ITEM_USE_TARGET_LIMIT_MAX = 36,
		E_RET_ITEM_USE_TARGET_NOT_CARD = 37,
		E_RET_ITEM_USE_TARGET_NOT_LOGIN_COUNT = 38,
		E_TET_ITEM_USE_TARGET_NOT_SAME_CARD = 39,
		E_RET_ITEM_USE_TARGET_NOT_BOX = 40,
		E_RET_ITEM_USE_NOT_OWNED_CARD = 41,
		E_RET_ARENA_MATCH_USER_NO = 42,
		E_RET_ALREADY_START = 43,
		E_RET_NOT_DECK_FORMAT = 44,
		E_RET_NOT_DECK_SLOT_SORT = 45,
		E_RET_DONT_START = 46,
		E_RET_TOO_MANY_DECK = 47,
		E_RET_ARENA_OPPONENT_REFRESH = 48,
		E_RET_FINISH = 49,
		E_RET_INGAME_TIMEOUT = 50,
	}

	public enum Arenna_Return : byte
	{
		SUCCESS = 1,
	}

	public enum RankReturn : byte
	{
		SUCCESS = 1,
		NOT_RANK_USER = 2,
		DATASETTING_ERR = 3,
	}

	/// <summary>
	/// The common error range: 100 up to, not including, 119 (the mappers also test 100 <= byRet < 119).
	/// </summary>
	public enum COMMON_ERROR : byte
	{
		NOT_REGISTEREMAILADDRESS = 100,
		MAX_COUNT = 119,
	}

	/// <summary>
	/// Deck errors are 240 and up (the mappers send byRet >= 240, or >= NO_CHAR_ERR, to ErrorMessage_Deck_Set).
	/// </summary>
	public enum Deck_Return : byte
	{
		DECK_TYPE_ERR = 238,
		PARAMETER_PARSING_ERR = 239,
		NO_CHAR_ERR = 240,
		NO_EQUIP_ERR = 241,
		PROHIBIT_DECKSLOT_ERR = 242,
		MERCENARY_USE_ERR = 243,
		DUPLICATE_CHAR_ERR = 244,
		DUPLICATE_FORMATIONPOSITION_ERR = 245,
		INVALID_DATA_ERR = 246,
		ALLOUT_OF_SLOT_ERR = 247,
		ALLOUT_OF_SLOT_PROGRESS_ERR = 248,
		ONLY_WHEN_ARENATOP = 249,
		MISSING_DUPLICATION = 250,
		CUSTOM_ENEMY_NOTFOUND = 251,
		EASYMODE_WARNING = 252,
		UNDER_REQUIRED_CP = 253,
	}

	public enum WssRes : byte
	{
		RETURN_SUCCESS = 1,
	}

	public enum RES : byte
	{
		FAIL = 0,
		SUCCESS = 1,
		SUCCESS_ALREADY_COMPLETE = 2,
		SUCCESS_NOT_YET_AVAIABLE = 3,
		SUCCESS_NOT_RECEIVING_DAY = 4,
	}

	public enum WAR_RES : byte
	{
		FAIL = 0,
		SUCCESS = 1,
		BIG_RESET = 2,
		TEAM_COST_OVER = 3,
		STAGE_ID_ERR = 4,
		STAGE_BOSSINFO_ERR = 5,
		NOT_ENOUGH_ITEM = 6,
		NOT_TEAM = 7,
		REVAIL_COUNTOVER = 8,
		REVAIL_NOT_TIME = 9,
		REVAIL_COUNT_LIMITOVER = 10,
		REVAIL_COUNT_NEGATIVEERROR = 11,
	}

	public enum Explore_Return : byte
	{
		FAIL = 0,
		SUCCESS = 1,
		TAB_UNIQUE_ERROR = 2,
		NORMAL_TEAMSET_OVER = 3,
		TEAM_COST_OVER = 4,
		STAGE_ID_ERROR = 5,
		STAGE_ID_ENCREASE_ERROR = 6,
		STAGE_ID_ENOUGH_ITEM = 7,
		EXPLORE_TIME_ERROR = 8,
		EXPLORE_TYPE_ERROR = 9,
		EXPLORE_STATE_ERROR = 10,
		EXPLORE_REGISTERED_ERROR = 11,
		EXPLORE_CHANGE_TYPE_ERROR = 12,
		EXPLORE_WAIT_KEEUP = 13,
		EXPLORE_KEEP_NOT_AVAIABLE = 14,
		EXPLORE_KEEP_FULL_LIMIT = 15,
		EXPLORE_KEEP_StandBy = 16,
		EXPLORE_KEEP_NO_CHAR = 17,
		CUSTOM_ENEMY_NOTFOUND = 18,
		EXPLORE_STAGEID_NO_KEEP = 19,
		EXPLORE_KEEP_CHARTYPE_LIMIT = 20,
		APP_RECEIPT_VALIDATION_ERR = 21,
	}

	/// <summary>
	/// A market type no EMARKET_TYPE member has.
	/// </summary>
	public enum MarketType : byte
	{
		MARKET_MILEAGE = 12,
	}

	/// <summary>
	/// Same value as EMARKET_RESULT.ALREADY_BUY (64).
	/// </summary>
	public enum RESULT : byte
	{
	}

	public enum ReturnCode_GS : byte
	{
		RetError = 0,
		NotError = 1,
		Success_Up = 2,
		NotFound_Card = 3,
		NotFound_Spell = 4,
		NotEnough_SPEnergy = 5,
		NotEmpty_SPInprintExp = 6,
		NotEnough_SPInprintCost = 7,
		NotEnough_Exp = 8,
		NotEnough_SPEvoMat = 9,
		BelowHasMinSP_Evolution = 10,
		MaxSPLevel_AlreadySet_Evo = 11,
		LackOfCost_Evolution = 12,
		NotEnough_SPClass = 13,
		NotFountG_SPClass = 14,
		EmptySocket_SPClass = 15,
		ReqCardCount_SPClass = 16,
		ReqCardEnoughLevel_SPClass = 17,
		LackOfCost_Enhance = 18,
		NotUseCard_Enhance = 19,
		ChkNeedList = 20,
		NotSetLastBonusAbility = 21,
		NotEmptyLastBonusAbility = 22,
		LastBonusAbility_Lock = 23,
		EnergyRecovery = 24,
		InvalidSpellClassType = 25,
		ParameterDataError = 26,
		AlreadyAdventure = 27,
		MaximumAdventure = 28,
		MaximumProceedAdventure = 29,
		LackMagic = 30,
		AlreadyGoal_Ruin = 31,
	}

	public enum ReturnCode_NIE : byte
	{
		RetError = 0,
		NotFoundInvenCard = 2,
		FullCardH = 3,
		DBError = 4,
	}

	/// <summary>
	/// Shares one switch with ReturnCode_NIE, so its value differs from theirs.
	/// </summary>
	public enum ReturnCode_RTE : byte
	{
		DuplicatedParty = 5,
	}

	public enum e_NET_ERROR_CODE : byte
	{
		SUCCESS = 1,
	}

	public enum e_NET_ERROR_Event : byte
	{
		Request_Fail = 0,
		Event_PID_NotFound = 2,
		DBError_EventComplete = 3,
		DupReceiveEvent = 4,
		DBError_EventNotExist = 5,
		Reward_Type_Wrong = 6,
		Reward_Num_Wrong = 7,
		Reward_FreeItem_Wrong = 8,
		Reward_PurchaseItem_Wrong = 9,
		Period_ConditionNot = 10,
		Event_GiftCoupon_AlreadyUse = 11,
	}

	public enum e_NET_ERROR_Guild : byte
	{
		Request_Fail = 0,
		Common_GuildRegister_Account = 2,
		Common_GuildRegister_Pledge = 3,
		GuildRegister_Apply_MemberMax = 4,
		GuildRegisterCancel_Apply_NoRegister = 5,
		Guild_Get_NoGuild = 6,
		Common_Name_AlreadyUse = 7,
		GuildCreation_MaxOver = 8,
		GuildCreation_GuildMark_NotEnough = 9,
		Common_NoData = 10,
		GuildRegisterCancel_Member_NoRegister = 11,
		GuildManage_MemberNotExist = 12,
		GuildManage_NoAuthority = 13,
		GuildQuit_CannotLeaveGuildMaster = 14,
		GuildDonate_Gold_NotEnough = 15,
		Common_ContentsLock = 16,
		DBError_GuildUpdate_GuildDonate = 17,
		DBError_GuildUpdate_GuildMemberPoint = 18,
		GuildName_Change_DiamondNone = 19,
		Contents_OpenLevel_Insufficient = 20,
		GuildCreate_NameHighWord = 21,
		Invitation_MaxOver = 22,
		Invitation_AlreadyInvited = 23,
		Invitation_GuildMember = 24,
	}

	public enum e_NET_ERROR_PURCHASE : byte
	{
		Success = 1,
		NotAllow = 2,
		OverPrice = 3,
		PurchaseTokenCheckFail = 4,
		BattlePassNotEnough = 5,
		MonthlyPackage_NotQualified = 6,
	}

	/// <summary>
	/// Result codes of the card, item and skill replies, one enum per reply.
	/// </summary>
	public static class _Define
	{
		public enum ERROR_GAME_SUCCESS : byte
		{
			SUCCESS = 1,
		}

		public enum ERROR_CHEAT : byte
		{
			NONE = 0,
			SUCCESS = 1,
			MAXNUM = 2,
		}

		public enum ERROR_INVENTORY : byte
		{
			NONE = 0,
			SUCCESS = 1,
		}

		public enum ERROR_ITEM_PUTON : byte
		{
			NONE = 0,
			SUCCESS = 1,
			DEL_NONE = 2,
			MISSINGDATA = 3,
			WRONG_INPUT = 4,
			NONE_SLOT = 5,
			WRONG_ITEM = 6,
			NOT_CARD = 7,
			NEED_LOWER_LV = 8,
			ALREADY_EQUIP1 = 9,
			ALREADY_EQUIP2 = 10,
			ALREADY_EQUIP3 = 11,
			NOT_EQUIP = 12,
		}

		// The equip popup sends 0 for a card's own slots and Info_Card applies only replies of 0, which
		// NetManager_GS passes on when they differ from this value, so it is not 0.
		public enum SIM_EQUIP_SLOT : byte
		{
			NORMAL_ARTIFACT_SLOT = 1,
		}

		public enum ERROR_CARD_ENHANCE : byte
		{
			NONE = 0,
			SUCCESS = 1,
			ALREADY_MAX = 2,
			NEED_GOLD = 3,
			NEED_FRIEND_POINT = 4,
			NEED_GIFT = 5,
			REWARD_ERR = 6,
			WRONG_INPUT = 7,
			NONE_DATA = 8,
		}

		public enum ERROR_EVOLUTION : byte
		{
			NONE = 0,
			SUCCESS = 1,
			HIGHESTRANK = 2,
			NEED_GOLD = 3,
			NEED_SUMMONSTONE = 4,
			WRONG_INPUT = 5,
			REWARD_ERR = 6,
			NONE_CARD = 7,
			ENOUGH_GOLD = 8,
			COMBINE_REWARD_ERR = 9,
		}

		public enum ERROR_ITEM_COMBINE : byte
		{
			NONE = 0,
			SUCCESS = 1,
			ALREADY = 2,
			NOT_ARTIFACT = 3,
			NOT_ENOUGH_MATERIAL = 4,
			ENOUGH_GOLD = 5,
			MISSING_INPUT = 6,
			REWARD_ERR = 7,
			WRONG_INPUT = 8,
		}

		public enum ERROR_CHAR_SKILLUP : byte
		{
			NONE = 0,
			SUCCESS = 1,
			MISSINGDATA = 2,
			INPUT_WRONG = 3,
			LACK_MATRIARCH = 4,
			LACK_GOLD = 5,
			NOT_MATCH_MATRIARCH = 6,
			TARGETSKILL_NOT_MAXLEVEL = 7,
			GOLD_OVERFLOW = 8,
			INVALID_SKILL_POSITION = 9,
		}

		public enum ERROR_ARTIFACT_ENHANCE : byte
		{
			NONE = 0,
			SUCCESS = 1,
			MISSING_DATA = 2,
			WRONG_DATA = 3,
			LOCK_SLOT = 4,
			ALREADY_MAX = 5,
			NO_ANDVANT_ITEM = 6,
			GOLD_OVERFLOW = 7,
			SAME_UID_MATERIAL = 8,
			LEVELUP_DIA = 9,
			ENOUGH_GOLD = 10,
		}
	}
}
