using Nettention.Proud;

namespace BrivaFen
{
    /// <summary>
    /// There is no base type, so this is an int enum. It is 4 bytes wide when stored or sent,
    /// unlike the byte enums around it.
    /// </summary>
    public enum ECOUPON_RESULT
    {
        ECOUPON_FAILED,
        ECOUPON_SUCCESS,
        ECOUPON_FAILED_NUM_ERROR,
        ECOUPON_FAILED_ALEADY_USE,
        ECOUPON_FAILED_OVER_DATE,
        ECOUPON_FAILED_NUM_SIZE_ERROR,
        ECOUPON_FAILED_ETC_ERROR,
    };
    public enum EENHANCE_RESULT : byte
    {
        FAILED,
        SUCCESS,
        OVER_GOLD,
        SRC_LOCATION_ERROR,
        SRC_NOT_FOUND,
        TARGET_NOT_FOUND,
        FULL_GRADE,
        MASTER_INVALID_SRC_ITEM,
        /// <summary>
        /// COUNT is 8 and equals the number of real results before it, since nothing here is
        /// pinned.
        /// </summary>
        COUNT,
    }
    /// <summary>
    /// There is no access modifier, so this enum is internal to its assembly, as are the other
    /// unmarked enums here. Public enums that expose it would fail to compile.
    /// </summary>
    enum EEVENT_RESULT : byte
    {
        FAILED,
        SUCCESS,
        USER_NOT_FOUND,
        INVALID_PID,
        NOT_EXIST_EVENT,
        TIME_OUT,
        NO_EVENTS_HELD,
        COMPENSATION_ALREADY_RECEIVED,
        REWARD_YET_NOT_THE_TIME,
        CONDITION_NOT_FIT,
        NOT_STARTED_YET,
        /// <summary>
        /// Pinned at 126 to match the OVER_STAMINA_CNT code used by the other result enums.
        /// NOT_STARTED_YET is 10, so the values 11 through 125 are unused.
        /// </summary>
        OVER_STAMINA_CNT = 126,
        MAX = 127,
    };
    public enum EEVENT_REWARD : byte
    {
        NONE,
        RECEIVED,
        ALRAM,
    };
    /// <summary>
    /// A reward step's state, in the numbers of Info_Event.EEVENT_REWARD_STATE: an open step not yet
    /// achieved, a step received, a step achieved and waiting to be received.
    /// </summary>
    public enum EEVENT_REWARD_STATE : byte
    {
        NOT_ACHIEVED = 0,
        UN_LOCK = NOT_ACHIEVED,
        ACHIEVED = 1,
        WAIT_TO_RECEIVE = 2,
    };
    public enum EEVENT_STATE : byte
    {
        OPENED,
        NEW,
    };
    public enum EEVENT_TYPE : byte
    {
        NONE,
        NOTICE,
        SEVENDAY_ATTENDANCE,
        SUM_CHARGE,
        SUM_CONNECT_TIME,
        MYSTIC_CHEST,//보물상자이벤트
        ACCURE_CHARGE = SUM_CHARGE,
        TIME_CHARGE = SUM_CONNECT_TIME,
    };
    public enum EEVOLUTION_RESULT : byte
    {
        FAILED,
        SUCCESS,
        USER_NOT_FOUND,
        FULL_CARDSLOT,
        /// <summary>
        /// OVER_GOLD is pinned at 50, so the members after it count on from there:
        /// SRC_LOCATION_ERROR is 51 and COUNT is 58. COUNT is therefore not the number of members,
        /// and it cannot size an array indexed by this enum.
        /// </summary>
        OVER_GOLD = 50,
        SRC_LOCATION_ERROR,
        SRC_NOT_FOUND,
        TARGET_NOT_FOUND,
        DIFF_SRC_DEST,
        MAX_STEP,
        NOT_ENOUGH_SRC,
        ALREADY_HAVE_CARD,
        COUNT,
    };
    enum EEXPLORE_FARM_INVITE_LIST
    {
        EEXPLORE_INVITE_LIST_FAILED,
        EEXPLORE_INVITE_LIST_SUCCESS,
    };
    enum EEXPLORE_FARM_INVITE_RESULT
    {
        EEXPLORE_INVITE_FAILED,
        EEXPLORE_INVITE_SUCCESS,
        EEXPLORE_INVITE_INVALID_FARM,
        EEXPLORE_INVITE_ALREADY_COMPLETE,
        EEXPLORE_INVITE_NOT_GUILD_MEMBER,
        EEXPLORE_INVITE_NOT_STAMINA,
    };
    enum EEXPLORE_FARM_LOOKUP
    {
        EEXPLORE_FARM_LOOK_FAILED,
        EEXPLORE_FARM_LOOK_SUCCESS,
        EEXPLORE_FARM_LOOK_INVALID_EXPLORE_UID,
        EEXPLORE_FARM_LOOK_TIMEOVER
    };
    enum EEXPLORE_RESULT : byte
    {
        FAILED,
        SUCCESS,
        USER_NOT_FOUND,
        FULL_SLOT,
        NOT_ENOUGH_EXPLORE_STAMINA,
        FARM_INFO_NOT_FOUND,
        ATK_INFO_NOT_FOUND,
        FARM_REMAIN_TIME,
        FARM_TYPE_ERROR,
        FARMER_NOT_FOUND,
        NOT_ENOUGH_REG_SLOT,
        MATCH_USER_LIMIT_TIME,
        FIGHT_LIMIT_TIME,
        ATK_NOT_STAMINA,
        ATK_NOT_MYSELF,
        ATK_ENOUGH_GOLD,
        REG_MAX_SLOV_OVER,//하루에 등록할 수 있는 슬롯 수 초과
        LIMIT_LEVLE, //탐색 제한 레벨
        NOT_STMINA_REG, //등록 스테미나 부족
        ATK_INVAILD_ERROR, //탐색 범위에 없음
        /// <summary>
        /// 126 and 127 are pinned, and the same two numbers recur for the stamina-count and MAX
        /// members of the event, item, mail, mission, VIP and friend-list results. The implicit run
        /// above ends at ATK_INVAILD_ERROR = 19, so new members can be appended before this line
        /// without a clash. They must stay below 126.
        /// </summary>
        OVER_STAMINA_CNT = 126,
        COUNT = 127,
    }
    enum EFARM_TIME : byte
    {
        /// <summary>
        /// Each member's value equals its duration in hours, so a cast gives hours directly:
        /// HOUR_10 is 10. The values 0, 2 and 4 through 9 belong to no member.
        /// </summary>
        HOUR_1 = 1,
        HOUR_3 = 3,
        HOUR_10 = 10,
    };
    enum EFARM_TYPE : byte
    {
        GOLD,
        EXP,
        STAMINA,
    }
    enum EFRAME_ICON_TYPE : byte
    {
        /// <summary>
        /// Numbering starts at 1, so 0 is not a valid frame icon.
        /// </summary>
        BASIC = 1,		// 기본
        VIP = 2,		// VIP
        VVIP = 3,		// VVIP
        ARENA_TOP1 = 4,	// 아레나 top1
        SPECIAL_EVENT_1 = 5,
    }
    /// <summary>
    /// These are counts kept as byte enum members, so each limit must stay at or below 255.
    /// Arithmetic needs a cast to int first.
    /// </summary>
    enum EFRIEND_DEFINE : byte
    {
        MAX_FRIEND_MY_CNT = 50,
        MAX_FRIEND_WAIT_ACCEPT_CNT = 30,
        MAX_FRIEND_WAIT_PROPOSE_CNT = 30,
        MAX_FRIEND_RANDOM_ONCE_CNT = 6,
        DEF_FRIEND_STAMINA_DAILY_GIFT = 6,
        MAX_FRIEND_DELETE_CNT = 10,
    };
    enum EFRIEND_LIST_RESULT
    {
        EFRIEND_LIST_FAILED,
        EFRIEND_LIST_SUCCESS,
        EFRIEND_LIST_SUCCESS_NO_COUNT,
        EFRIEND_LIST_NOT_FIND,
        EFRIEND_LIST_NOT_SOLDIER_REG,
        EFRIEND_LIST_MY_LIST_FULL,
        EFRIEND_LIST_PROPOSE_WAIT_LIST_FULL,
        EFRIEND_LIST_ACCEPT_WAIT_LIST_FULL,
        EFRIEND_LIST_FRIEND_LIST_FULL,
        EFRINED_LIST_FRIEND_WAIT_LIST_FULL,
        EFRIEND_LIST_FRIEND_ACCEPT_FAILED,
        EFRIEND_LIST_ALREADY_FRIEND,
        EFRIEND_LIST_ALREADY_PROPOSE,
        EFRIEND_LIST_NOT_SELF_INVITE,
        EFRIEND_LIST_NOT_SEND_STAMINA,
        EFRIEND_LIST_NOT_RECV_STAMINA,
        EFRIEND_LIST_ALREADY_SEND_STAMINA,
        EFRIEND_LIST_ALREADY_RECV_STAMINA,
        EFRIEND_LIST_EMPTY,
        EFRIEND_LIST_NOT_HELP_SOLDIER,
        EFRIEND_LIST_DEL_COUNT_OVER,
        EFRIEND_LIST_LIMIT_LEVEL,
        EFRIEND_LIST_NOT_REG_ARENA_DECK,
        EFRIEND_LIST_ARENA_MATCH_INVALID_INFO,
        EFRIEND_LIST_OVER_STAMINA_CNT = 126,
    };
    enum EFRIEND_MANAGEMENT_TYPE : byte
    {
        EFRIEND_MANAGEMENT_PROPOSE = 0,
        EFRIEND_MANAGEMENT_PROPOSE_CANCEL,
        EFRIEND_MANAGEMENT_ACCEPT,
        EFRIEND_MANAGEMENT_REFUSE,
        EFRIEND_MANAGEMENT_REMOVE
    };
    public enum EFRIEND_REFRESH : byte
    {
        eFRIEND_REFRESH_LOGIN = 0,
        eFRIEND_REFRESH_UPDATE,
        eFRIEND_REFRESH_RE_LOGIN
    }
    enum EFRIEND_REQ_TYPE : byte
    {
        EFRIEND_REQ_TYPE_WAIT_ACCEPT = 0,
        EFRIEND_REQ_TYPE_WAIT_PROPOSE,
        EFRIEND_REQ_TYPE_RANDOM,
        EFRIEND_REQ_TYPE_MAX
    };
    enum EFRIEND_TIME_TYPE : byte
    {
        EFRIEND_TIME_TYPE_SEND = 0,
        EFRIEND_TIME_TYPE_RECV,
        EFRIEND_TIME_TYPE_GAME,
    };
    public enum EFUSE_RESULT : byte
    {
        FAILED,
        SUCCESS,
        USER_NOT_FOUND,
        FULL_CARDSLOT,
        /// <summary>
        /// The numbering restarts at 50, so INVAIL_MASTERINFO is 54 and COUNT is 55. COUNT is the
        /// last value plus one, not a member count.
        /// </summary>
        OVER_GOLD = 50,
        SRC_LOCATION_ERROR,
        SRC_NOT_FOUND,
        NOT_ENOUGH_SRC,
        INVAIL_MASTERINFO,
        COUNT,
    };
    enum EGUILD_DONATION_TYPE : byte
    {
        /// <summary>
        /// Numbering starts at 1, so EGUILD_DONATION_TYPE_4 is 4 and 0 belongs to no member.
        /// </summary>
        EGUILD_DONATION_TYPE_1 = 1,
        EGUILD_DONATION_TYPE_2,
        EGUILD_DONATION_TYPE_3,
        EGUILD_DONATION_TYPE_4,
    };
    enum EGUILD_JOIN_TYPE : byte
    {
        EGUILD_JOIN_TYPE_ALL = 0,
        EGUILD_JOIN_TYPE_CONFIRM = 1,
        EGUILD_JOIN_TYPE_REFUSE = 2,
        EGUILD_JOIN_TYPE_ALLOW = EGUILD_JOIN_TYPE_ALL,
        EGUILD_JOIN_TYPE_PERMISSION = EGUILD_JOIN_TYPE_CONFIRM,
    };
    enum EGUILD_LEVEL_TYPE : byte
    {
        EGUILD_LEVEL_TYPE_LOBBY = 0,		//길드원수	
        EGUILD_LEVEL_TYPE_SHOP,				//길드상점레벨
        EGUILD_LEVEL_TYPE_SKILL,			//길드버프레벨	
    };
    enum EGUILD_MANAGE_TYPE : byte
    {
        EGUILD_MANAGE_TYPE_MASTER_DELEGATION = 0,	// 길드장 위임
        EGUILD_MANAGE_TYPE_MEMBER_KICK = 1,			// 길드원 추방
        EGUILD_MANAGE_TYPE_GUILD_DESTROY = 2,		// 길드 해체
        EGUILD_MANAGE_TYPE_GUILD_NOTICE = 3,		// 길드 공지사항 설정
        EGUILD_MANAGE_TYPE_JOIN_TYPE = 4,			// 길드가입방식 설정
        EGUILD_MANAGE_TYPE_JOIN_LIMIT_LEVEL = 5,	// 길드가입 최소 레벨 설정
        EGUILD_MANAGE_TYPE_JOIN_CONFIRM = 6,		// 길드가입 승인
        EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_BUY = 7,		// 길드 버프포인트 구매
        EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_UP = 8,		// 길드 버프포인트 증가 
        EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_RESET = 9,	// 길드 버프리셋

        /// <summary>
        /// There is a gap between 9 and 100. New members of the 0 to 9 group can follow 9 without
        /// meeting this group.
        /// </summary>
        EGUILD_MANAGE_TYPE_JOIN = 100,				// 길드 가입
        EGUILD_MANAGE_TYPE_QUIT = 101,				// 길드 탈퇴
        EGUILD_MANAGE_TYPE_DUNGEON_OPEN = 102,		// 미궁 오픈
        EGUILD_MANAGE_TYPE_DUNGEON_LAST_ATTACK = 103,	// 마지막 공격
        EGUILD_MANAGE_TYPE_ITEM_DEVIDE = 104,		// 길드 아이템 배분
        EGUILD_MANAGE_TYPE_LEVEL_UP = 105,			// 길드 레벨업
        EGUILD_MANAGE_TYPE_MEMBER_QUIT = EGUILD_MANAGE_TYPE_QUIT,
    };
    enum EGUILD_MEMBER_TYPE : byte
    {
        EGUILD_MEMBER_TYPE_GUILD_MEMBER = 0,
        EGUILD_MEMBER_TYPE_GUILD_MASTER = 1,
        EGUILD_MEMBER_TYPE_JOIN_WAIT = 2,
        EGUILD_MEMBER_TYPE_QUIT = 3,
        EGUILD_MEMBER_TYPE_JOIN_REFUSE = 4,
        EGUILD_MEMBER_TYPE_MEMBER = EGUILD_MEMBER_TYPE_GUILD_MEMBER,
        EGUILD_MEMBER_TYPE_MASTER = EGUILD_MEMBER_TYPE_GUILD_MASTER,
        EGUILD_MEMBER_TYPE_JOIN_YET = EGUILD_MEMBER_TYPE_JOIN_WAIT,
    };
    /// <summary>
    /// This is an int enum, so its values are not limited to byte range.
    /// </summary>
    enum EGUILD_RESULT
    {
        EGUILD_FAILED,
        EGUILD_SUCCESS,
        EGUILD_NEED_GOLD,
        EGUILD_NEED_DIA,
        EGUILD_LIMIT_LEVEL,
        EGUILD_CREATE_ALREADY_USE_NAME,
        EGUILD_QUIT_TIME_LIMIT,
        EGUILD_ALREDY_JOIN,
        EGUILD_INVALID_INFO,
        EGUILD_MEMBER_FULL,
        EGUILD_QUIT_NOT_MASTER,
        EGUILD_INVALID_MEMBER_USER,
        EGUILD_MANAGE_JOIN_TYPE_ERROR,
        EGUILD_ONLY_MASTER,
        EGUILD_INVALID_MASTER_INFO,
        EGUILD_NEED_DONATE,
        EGUILD_FULL_LEVEL,
        EGUILD_DESTROY_HAVE_MEMBER,
        EGUILD_DONATE_TRY_CNT_NEED,
        EGUILD_FAILED_JOIN_TYPE_REFUSE,	//길드가입 불가(길드 가입타입이 거절일 때)
        EGUILD_JOIN_TIME_LIMIT,			//길드 탈퇴한 후 바로 가입할 경우

        EGUILD_CREATE_FAIL_NAME_SIZE,	//길드 생성을 실패(길드 이름의 글자 수가 너무 깁니다)
        EGUILD_ENOUGH_BUFF_POINT,		//길드 버프포인트 구매를 실패(서버구매 가능한 버프포인트가 충분합니다)
        EGUILD_OVER_BUFF_LEVEL,			//길드 버프포인트를 증가시킬 수 없습니다. (이미 최대치입니다)
        EGUILD_BUFF_POINT_RESET_FAIL,	//길드 버프 포인트 리셋을 실패(버프포인트를 다 사용하지 않았습니다)

        /// <summary>
        /// This sentinel is the value after the last code, 25. It is not a server result.
        /// </summary>
        EGUILD_RESULT_MAX,
    };
    public enum EHEADER_ALARM : byte
    {
        /// <summary>
        /// Numbering starts at 1, so EALARM_MAX is 10. An array indexed directly by these values
        /// needs EALARM_MAX slots, and slot 0 goes unused.
        /// </summary>
        EALARM_MISSION = 1,	// 미션
        EALARM_DAY_MISSION,	// 일일미션
        EALARM_MAIL,		// 우편함
        EALARM_CHEST,		// 상자
        EALARM_ATTENDANCE,	// 출석체크
        EALARM_PVP,		// pvp
        EALRAM_FRIEND,		// 친구
        EALARM_EVENT,		// 이벤트
        EALARM_EXPLORE,		// 탐색
        EALARM_MAX,
    };
    enum EICON_TYPE : byte
    {
        CHAR_ICON = 0,
        FRAME_ICON = 1,
    };
    enum EINVENTORY_RESULT : byte
    {
        FAILED,
        SUCCESS,
        MAX,
    };
    public enum EITEM_COMBINE_RESULT : byte
    {
        FAILED,
        SUCCESS,
        USER_NOT_FOUND,
        FULL_CARDSLOT,
        /// <summary>
        /// The numbering restarts at 50, so INVAIL_MASTERINFO is 54 and MAX is 55. The values 4
        /// through 49 belong to no member.
        /// </summary>
        OVER_GOLD = 50,
        SRC_NOT_FOUND,
        TARGET_NOT_FOUND,
        NOT_ENOUGH_SRC,
        INVAIL_MASTERINFO,
        MAX,
    };
    public enum EITEM_PUTON_AUTO_RESULT : byte
    {
        EITEM_PUTON_AUTO_FAILED,
        EITEM_PUTON_AUTO_SUCCESS,
        EITEM_PUTON_AUTO_NEED_GOLD,
        EITEM_PUTON_AUTO_INVALID_MASTERTABLE,
        EITEM_PUTON_AUTO_SRC_NOT_FOUND,
        EITEM_PUTON_AUTO_NOT_ENOUGH_SRC,
        EITEM_PUTON_AUTO_INVALID_CARDUID,
    };
    enum EITEM_RESULT : byte
    {
        FAILED = 0,
        SUCCESS,
        CARD_PID_NOT_FOUND,
        CARD_UID_NOT_FOUND,
        ITEM_PID_NOT_FOUND,
        ITEM_UID_NOT_FOUND,
        ITEM_NOT_USE,
        NOT_ENOUGH_ITEMCNT,
        OVER_MAX_CHAR_LEVEL,
        USE_EVOLUTION_TICKET_FAILED,
        USE_EVOLUTION_MAX_STEP,
        USE_CHEST_TICKET_FAILED,
        OVER_STAMINA_CNT = 126,
        MAX = 127,
    };
    enum ELOGIN_RESULT
    {
        ELOGIN_FAILED,
        ELOGIN_SUCCESS,
        ELOGIN_SIZE_OVER,
        ELOGIN_ALREADY_HAVE,
        ELOGIN_DIFF_PASSWORD,
        ELOGIN_FAILED_INVALID_ID,
        ELOGIN_NOT_SERVER_LIST,
        ELOGIN_CLOSED_REGULAR,
        ELOGIN_CLOSED_EMERGENCY,
    };
    enum EMAIL_RESULT : byte
    {
        FAILED,
        SUCCESS,
        USER_NOT_FOUND,
        FULL_SLOT,
        INVALID_MAIL_UID,
        ALREADY_READ_MAIL_UID,
        UNREAD_MAIL_UID,
        NOTICE_MAIL,		//운영 공지 메일입니다
        MAIL_NOT_EXIST,		//메일이 존재하지 않습니다
        APPENDITEM_ALREADY_EXIST,
        EMAIL_RESULT_OVER_STAMINA_CNT = 126,
        /// <summary>
        /// Pinned at 127, so it is not a count of mail results. APPENDITEM_ALREADY_EXIST is 9.
        /// </summary>
        MAX = 127,
    };
    enum EMAIL_REWARD_TYPE
    {
        NONE = 0,

        DIA = 1,
        GOLD = 2,
        ARENA = 3,
        S_WAR = 4,
        GUILD = 5,
        USER_EXP_NOTUSE = 6,	//유저 경험치(사용하지 않는 타입)
        STAMINA = 7,
        STAMINA_EXPLORE_NOTUSE = 8,	//탐색 스테미너보상(사용하지 않는 타입)
        CLEARTICKET = 9,	//스테이지 소탕권
        SKILLPOINT = 10,
        RAID = 11,	//레이드 보상

        /// <summary>
        /// The values are not dense: 12 through 249 and 251 through 8999 are unused. ICON at 9000
        /// needs more than a byte, which is why this enum keeps the default int base.
        /// </summary>
        ITEM = 250,
        ICON = 9000,	//프로필 아이콘
    };
    enum EMAIL_STATE : byte
    {
        /// <summary>
        /// DELETE is 0, so a zero-filled or default value reads as a deleted mail, not a new one.
        /// </summary>
        DELETE = 0,
        NEW = 1,
        OPENED = 2,
    };
    enum EMAIL_TYPE : byte
    {
        NOTICE = 0,
        REWARD = 1,
    };
    enum EMARKET_RESULT : byte
    {
        FAILED,
        SUCCESS,
        USER_NOT_FOUND,
        FULL_CARDSLOT,
        /// <summary>
        /// The numbering restarts at 50, so COSTTYPE_NOT_FOUND is 51 and the count continues up to
        /// MAX. Adding a member in the middle shifts every later code.
        /// </summary>
        PID_NOT_FOUND = 50,			//pid not found
        COSTTYPE_NOT_FOUND,			//costtype not found
        PRODUCTTYPE_NOT_FOUND,		//producttype not found
        NOT_ENOUGH_GOLD,			//no enough gold
        NOT_ENOUGH_DIA,				//no enough dia
        NOT_ENOUGH_ARENA_COIN,
        NOT_ENOUGH_WAR_COIN,
        NOT_ENOUGH_GUILD_COIN,
        NOT_AVAILABLE_LEVEL_NORMAL,
        NOT_AVAILABLE_LEVEL_HIDDEN,
        NOT_AVAILABLE_LEVEL_BLACK,
        NOT_AVAILABLE_ARENA_LEVEL,
        NOT_AVAILABLE_WAR_LEVEL,
        NOT_AVAILABLE_GUILD_LEVEL,
        ALREADY_BUY,				// 구매완료
        MONTH_CASH_NEED_PERIOD,		//월정액을 구입하기에는 아직 정산을 받을 수 없는 날짜입니다.
        NOT_EXIST_MARKET,			//상점에 상품이 존재하지 않음
        SHOP_MYPRODUCT_INFO_EMPTY,	//내가 구매한 상품 정보가 없습니다
        SHOP_DISCONTINUED_PRODUCTS,	//판매하지 않는 상품입니다.
        INVALID_SHOP,				//잘못된 상점정보입니다.
        EXCEED_MAXPURCHASE_CNT,		//구매할 수 있는 수량을 초과하였습니다
        REPURCHASE_OF_TIME_HAS_NOT_BEEN,	//주간 구매 갯수가 초과 되어 월요일이 되면 구매가능 합니다.
        SHOP_EVENT_TIME_OVER,		//이벤트 시간 만료
        SHOP_FREE_CHEST_ERROR,		//잘못된 무료 초이스 사용 시간입니다
        SUCCESS_REFRESH,			// 갱신 성공!!그래도 상점을 오픈해주세요
        ENOUGH_VIP_GRADE,			//VIP레벨이 부족합니다.
        OPEN_CONDITION_ERROR,		//상점 오픈 조건이 맞지 않습니다
        MAX
    };
    enum EMARKET_TYPE : byte
    {
        NONE,
        CASH,
        GAMBLE,
        NORMAL,
        HIDDEN,
        BLACK,
        GUILD,
        ARENA,
        SUMMONERS_WAR,
        TUTORIAL,
        MAX,
        GUILD_SHOP = GUILD,
        SUMMONERSWAR = SUMMONERS_WAR,
        NORMALPACK = 11,
    };
    public enum EMASTER_CHECKSUM : byte
    {
        /// <summary>
        /// Members are numbered by position from 0, and MAX ends up as 51. Any value that pairs a
        /// checksum with a table by number depends on this order. Reordering or inserting a member
        /// shifts every later index.
        /// </summary>
        EMASTER_CHECKSUM_ARENA,
        EMASTER_CHECKSUM_ARTIFACT_ENHANCE_STAT, //유물 강화수치(=증가치, + 표시)
        EMASTER_CHECKSUM_ATTENDACE_REWARD,	//출석 이벤트
        EMASTER_CHECKSUM_CHAR,
        EMASTER_CHECKSUM_CHEST,
        EMASTER_CHECKSUM_GAMEMODE,
        EMASTER_CHECKSUM_CHAOTIC_TOWER,
        EMASTER_CHECKSUM_DIMENSIONAL_RIFT,
        EMASTER_CHECKSUM_HERO_TEST,
        EMASTER_CHECKSUM_HERO_MAP,
        EMASTER_CHECKSUM_NORMAL_MAP,
        EMASTER_CHECKSUM_SUMMONERS_WAR,
        EMASTER_CHECKSUM_SUMMONERS_WAR_MAP,
        EMASTER_CHECKSUM_MARKET,
        EMASTER_CHECKSUM_MARKET_BASE,
        EMASTER_CHECKSUM_MARKET_BASKET,
        EMASTER_CHECKSUM_MARKET_BLACK,
        EMASTER_CHECKSUM_MARKET_HIDDEN,
        EMASTER_CHECKSUM_MARKET_CASH,
        EMASTER_CHECKSUM_MARKET_NORMAL,
        EMASTER_CHECKSUM_MARKET_REFRESH_COST,
        EMASTER_CHECKSUM_MISSION,
        EMASTER_CHECKSUM_REWARD_BOX,
        EMASTER_CHECKSUM_VIP,
        EMASTER_CHECKSUM_VIP_COST,
        EMASTER_CHECKSUM_CHAR_SKILL_LEVELUP,
        EMASTER_CHECKSUM_ENHANCE_EQUIP, //장비강화(종족별 강화수치, 합성 재료)
        EMASTER_CHECKSUM_ENHANCE_RECIPE, //조합식
        EMASTER_CHECKSUM_ENHANCE_ARTIFACT_EXP, //유물 강화 경험치(누적치, o표시)
        EMASTER_CHECKSUM_EXP_CHAR,
        EMASTER_CHECKSUM_EXP_USER,
        EMASTER_CHECKSUM_ITEM, //장비
        EMASTER_CHECKSUM_ENHANCE_QTY, //강화석 판매금액
        EMASTER_CHECKSUM_USERDATA, //유저 시작 소유정보
        EMASTER_CHECKSUM_TEST_MAP, //시련의 전장
        EMASTER_CHECKSUM_SPELL, //스펠
        EMASTER_CHECKSUM_SUMMON_EXP, //영혼석 강화 시 획득하는 경험치
        EMASTER_CHECKSUM_SPELL_ENHANCE, //영혼석 강화(각성 마스터정보 포함)
        EMASTER_CHECKSUM_SPELL_TRAIN, //영혼석 훈련 시 획득하는 경험치
        EMASTER_CHECKSUM_RUIN_DRAGON, //폐허의 드레곤
        EMASTER_CHECKSUM_RUIN_TEMPLE, //폐허의 신전
        EMASTER_CHECKSUM_RUIN_REWARD, //폐허의 신전,드레곤 보상
        EMASTER_CHECKSUM_GUILD_LEVEL, //길드 정보
        EMASTER_CHECKSUM_GUILD_DONATE, //길드 기부정보
        EMASTER_CHECKSUM_WAR_MATCH, //길드전
        EMASTER_CHECKSUM_ARENA_REWARD, //아레나 보상
        EMASTER_CKECHSUM_EXPLORE_ATK_DUMMY, //탐색전
        EMASTER_CHECKSUM_SKILL, //스킬
        EMASTER_CHECKSUM_SKILLHEAL, //회복
        EMASTER_CHECKSUM_SKILLBUFF, //버프
        EMASTER_CHECKSUM_ARENA_POINT, //포인트
        EMASTER_CHECKSUM_MAX,
    };
    enum EMISSION_RESULT : byte
    {
        EMISSION_FAILED,
        EMISSION_SUCCESS,
        EMISSION_INVALID_USER,
        EMISSION_INVALID_MASTERINFO,
        EMISSION_HAVENOT_PID,
        EMISSION_NOT_COMP,
        EMISSION_NOT_CONDITION,
        EMISSION_OVER_STAMINA_CNT = 126,
        /// <summary>
        /// Pinned at 127, the same value as the other result enums' MAX.
        /// </summary>
        EMISSION_RESULT_MAX = 127,
    };
    public enum ENOTICE_CS_TYPE : byte
    {
        MSG,						// 메세지 빌드외부에서 생성 가능한 메세지
        SERVICECLOSE_REGULAR,		// 정기점검 종료
        SERVICECLOSE_EMERGENCY,		// 긴급점검 종료
        /// <summary>
        /// The names match ENOTICE_TYPE, but the numbers do not. KICK_ADMIN is 3 here and 9 there.
        /// Only MSG at 0 and the two SERVICECLOSE members at 1 and 2 line up by accident.
        /// </summary>
        KICK_ADMIN,					// 운영추방메세지
        KICK_DUPLICATE,				// 중복로그인
        KICK_TIMESTAMP,				// STEAM 인증 시간이 지남
        KICK_TOKEN,					// STEAM 토큰 인증 실패
        COUNT,
    };
    public enum ENOTICE_TYPE : byte
    {
        SERVICECLOSE_OPEN, // 서버오픈시간
        SERVICECLOSE_REGULAR, // 정기점검 시간
        SERVICECLOSE_EMERGENCY, // 긴급점검 시간
        SERVICECLOSE_REGULAR_PASS_GM, // 정기점검 시간 - 일반유저 접속불가
        SERVICECLOSE_IOS,	//IOS점검
        SERVICECLOSE_ANDROID,	//안드로이드 점검
        SERVICECLOSE_ONLY_GUEST_LOGIN, // 게스트만 로그인 가능

        MSG_ROLLING, // 롤링 메시지
        MSG_POPUP, // 팝업 메시지
        /// <summary>
        /// These names also exist in ENOTICE_CS_TYPE, but the numbers differ: KICK_ADMIN is 9 here
        /// and 3 there. A value read as one enum cannot be cast to the other by number.
        /// </summary>
        KICK_ADMIN, // 운영추방메세지
        KICK_DUPLICATE, // 중복로그인
        KICK_TIMESTAMP, // STEAM 인증 시간이 지남
        KICK_TOKEN, // STEAM 토큰 인증 실패
        LOGIN_VERSION_ERROR, // 로그인 버젼 체크
        XIGNCODE_ERROR, // Xign 코드 우회 접속
        CHECKSUM_ERROR, // Client SCV 체크섬 불일치
        IN_GAME_DATA_ERROR, // 인 게임 데이터 비교 오류
        NEW_REGISTERED_EVENT, // 신규 유저 등록 방지 이벤트 기간
        COME_BEFORE_LOGIN_PACKET, // 로그인 패킷 이전에 로그인만 가능한 패킷 도착
        PACKET_SEQ_NO_ERROR, // 패킷절취 또는 순서 어긋님 오류
        EMERGENCY_CLOSE_CONTENTS, // 긴급 가동 중단 컨텐츠의 패킷이 호출됨
        SPEED_HACK,		// 스피드핵 의심
        COUNT,
    };
    public enum ENoticeType : byte
    {
        eNoticeType_Card_Evolution,
        eNoticeType_Card_Enhance,
        eNoticeType_Spell_Evolution,
        eNoticeType_Spell_Enhance,
        eNoticeType_Premium_RandomBox_Card,
        eNoticeType_VIP_RandomBox_Card,
        eNoticeType_Card_Chest,
        eNoticeType_Notice,
        eNoticeType_MAX
    };
    public enum EPRODUCT_TYPE : byte
    {
        DIA,
        GOLD,
        KEY,
        STAR,
        GET_CHAT_NORMAL,
        GET_CHAT_PREMIUM,
        GET_ITEM_NORMAL,
        GET_ITEM_PREMIUM,
        COUNT
    };
    enum EPUTONTYPE : byte
    {
        ARTIFACT,
        EQUIP,
        SPELL,
        MANASTONE,
    };
    enum EPUTON_EQUIP_RESULT : byte
    {
        FAILED = 0,
        SUCCESS,
        INVALID_CARDUID,
        INVALID_ITEMUID,
        ENHANCE_INFO_NOT_FOUND,
        NOT_ENOUGH_ITEMCNT,
        ALREADY_EQUIPITEM_SLOT,
        ALREADY_OTHER_SLOT,
        REQUIRE_ITEM_EQUIP_LEVEL,

        /// <summary>
        /// This pin equals the implicit value anyway, since REQUIRE_ITEM_EQUIP_LEVEL is 8. If a
        /// member is inserted above, though, the pin makes a duplicate 9.
        /// </summary>
        MANASTONE_INVALID_SPELL_UID = 9,
        MANASTONE_INVALID_DATA,
        MANASTONE_ERROR_SLOT,
        MAX,
    };
    enum ERAID_RESULT : byte
    {
        ERAID_RESULT_FAILED = 0,
        /// <summary>
        /// The explicit 1 equals the implicit value, and the members after it count 2 through 6.
        /// </summary>
        ERAID_RESULT_SUCCESS = 1,
        ERAID_RESULT_NOT_AVAILABLE_LEVEL,
        ERAID_RESULT_ENOUGH_DIA,
        ERAID_RESULT_ALREADY_RAID_RESET,
        ERAID_RESULT_ENOUGH_TRY_CNT,
        ERAID_RESULT_ERROR_RAID_START,
    };
    enum ERANK_RESULT : byte
    {
        FAIL,
        SUCCESS,
        /// <summary>
        /// The values 2 through 7 belong to no member.
        /// </summary>
        NOT_ENTER = 8,
    };
    public enum ERANK_TYPE : byte
    {
        ARENA,
        CARD_EVOLUTION,
        GUILD,
        RAID,
        RAID_GUILD_DAMAGE,
        EXPLORE_ATTACK,
        EXPLORE_FARM,
        /// <summary>
        /// Members above count 0 to 6, so TYPE_END is 7. A loop from 0 to below TYPE_END visits
        /// only the members placed before it.
        /// </summary>
        TYPE_END,		// 이터레이터 주의!! 밑에만 추가!!
    };
    enum ERESET_EVENT_RESULT : byte
    {
        ERESET_EVENT_FAILED,
        ERESET_EVENT_SUCCESS,
    };
    enum ERESULT_APP_QUIT : byte
    {
        ECLEAR_APP_QUIT_FAILED,
        ECLEAR_APP_QUIT_SUCCESS,
    }
    enum ERESULT_ARENA_RECORD : byte
    {
        EARENA_RECORD_FAILED = 0,
        EARENA_RECORD_SUCCESS,
    };
    enum ERESULT_CLEAR_TICKET
    {
        ECLEAR_TICKET_FAILED = 0,
        ECLEAR_TICKET_SUCCESS,
        ECLEAR_TICKET_INVALID_INFO,
        ECLEAR_TICKET_NEED_STAMINA,
        ECLEAR_TICKET_NEED_CLEARCOUNT,
        ECLEAR_TICKET_NEED_VIP_GRADE,
        ECLEAR_TICKET_ENOUGH_CLEARTICKET,
        ECLEAR_TICKET_3STAR_COUNT_LIMIT,
    };
    enum ERESULT_ICON_CHANGE : byte
    {
        FAILED,
        SUCCESS,
        NOT_USE
    }
    enum ERESULT_QUEST : byte
    {
        ERESULT_QUEST_FAILED = 0,
        ERESULT_QUEST_SUCCESS,
        ERESULT_QUEST_MAX,
    };
    public enum ERESULT_TUTORIAL_COMP : byte
    {
        ECLEAR_TUTORIAL_COMP_FAILED = 0,
        ECLEAR_TUTORIAL_COMP_SUCCESS,
        ECLEAR_TUTORIAL_COMP_INVALID_DATA,
    };
    enum ERESULT_VIP : byte
    {
        EVIP_FAILED = 0,
        EVIP_SUCCESS,
        EVIP_FAILED_INVALID_MASTERINFO,
        EVIP_FAILED_OVER_COUNT,
        EVIP_FAILED_ENOUGH_DIA,
        EVIP_FAILED_SKILLPOINT_NOT_CLEAR,
        EVIP_FAILED_ARENA_TRY_NOT_CLEAR,
        EVIP_FAILED_HERO_TRY__NOT_CLEAR,
        EVIP_FAILED_INVALID_VIP_GRADE,
        EVIP_FAILED_INVALID_OPEN_MARKET_LEVEL,
        EVIP_FAILED_HERO_RESET_TRY_CNT_OVER,
        EVIP_FAILED_EXLORE_STAMINA_HAVE_CNT,
        EVIP_FAILED_HAVE_RAID_TRYCNT,
        /// <summary>
        /// 126 and 127 are pinned like the stamina codes in the other results. This enum has no MAX
        /// sentinel, so 127 is an ordinary result here.
        /// </summary>
        EVIP_FAILED_OVER_STAMINA_CNT = 126,
        EVIP_FAILED_OVER_CLEARTICKET_CNT = 127,
    };

    enum EDEF_VIP
    {
        /// <summary>
        /// This is an int enum used to hold a single limit value of 10.
        /// </summary>
        EDEF_VIP_MAX_CLEARTICKET_CNT = 10,
    }

    enum EDECK_RESULT : byte
    {
        FAILED = 0,
        SUCCESS,

        /// <summary>
        /// DECK_TYPE_NOT_FOUND is 240, so CARD_UID_NOT_FOUND is 241 and SUMMONER_DEAD is 253.
        /// Inserting a member anywhere in this run renumbers every member after it.
        /// </summary>
        DECK_TYPE_NOT_FOUND = 240,
        CARD_UID_NOT_FOUND,
        DECK_EMPTY,
        SUMMONER_NOT_FOUND,
        SUMMONER_EXCEPT,
        DECK_REG_FAIL,			//덱등록실패(갇혀있거나 사망)
        CAMPAIGN_DECK_LIMIT_CHAR,		//모험덱등록(모험덱 등록 불가 캐릭터)
        ARENA_DECK_LIMIT_CHAR,		//아레나덱등록(아레나덱 등록 불가 캐릭터)
        WAR_DECK_LIMIT_CHAR,		//길드전덱등록(길드전 등록 불가 캐릭터)
        EXPLORE_DECK_LIMIT_CHAR,		//탐색덱등록(탐색 등록 불가 캐릭터)
        ONLY_FEMAIL_CHAR,		//여성캐릭터 등록 불가
        SPELL_UID_NOT_FOUND,
        OVER_COST,			//코스트 초과
        SUMMONER_DEAD,		//소환사가 사망하여 소환사 부활스펠이 필요함
        MAX = 254,
    };

    enum EREWARD_ICON_TYPE
    {
        /// <summary>
        /// Negative members force the default int base, because byte cannot hold them.
        /// </summary>
        ICON_CARD = -1,
        ICON_FRAME = -2,
    };
}
