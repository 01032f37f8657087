
namespace BrivaFen
{
	internal enum ESENDER_TYPE : byte
	{
		USER = 0,
		GM = 1,
	}

	/// <summary>
	/// No byte base type, so this enum is int-backed, unlike most of the others.
	/// </summary>
	internal enum ESERVERLIST_RESULT
	{
		ESERVERLIST_FAILED,						//! 오류
		ESERVERLIST_SUCCESS,					//! 성공

		ESERVERLIST_CLOSED_REGULAR,				// 정기 점검중
		ESERVERLIST_CLOSED_EMERGENCY,			// 긴급 점검중
	}

	public enum ESERVER_CONNECT_STEP : byte
	{
		/// <summary>
		/// Connection stages in declaration order: authentication, channel, login, game, then chat
		/// server.
		/// </summary>
		ESTEP_NONE = 0,
		ESTEP_AS_LOGIN_START,   //! 인증 서버 로그인 시작
		ESTEP_CHS_LOGIN_START,  //! 채널 서버 로그인 시작
		ESTEP_LS_LOGIN_START,   //! 로그인 서버 로그인 시작
		ESTEP_GS_LOGIN_START,   //! 게임 서버 로그인 시작
		ESTEP_CS_LOGIN_START,   //! 채팅 서버 로그인 시작
	}
	
	internal enum ESYNC_TYPE : byte
	{
		/// <summary>
		/// SERVER_TIME resets the client TimeSpan. RE_CONNECT keeps it and adjusts only the server.
		/// </summary>
		ESYNC_TYPE_SERVER_TIME,		//! 타임 싱크 초기화 (재접속, 클라의 TimeSpan 초기화)
		ESYNC_TYPE_RE_CONNECT,		//! 서버만 시간 재조정 (현재 TimeSpan 유지)
	}

	public enum ESHOP_TYPE : byte
	{
		NOT_USE_RANDOM_BOX = 0,
		DIA = 1,
		PACKAGE = 2,		// 보석상자(보은의 보석상자 포함)
		/// <summary>
		/// Implicitly 3 because it follows PACKAGE = 2; GOLD is then fixed explicitly at 4.
		/// </summary>
		TREASURE_BOX,	// 보물상자(포상자)
		GOLD = 4,
		VIP = 5,

		/// <summary>
		/// Equals 6. Value 0 is a non-shop entry, so the real shop types are 1 to 5.
		/// </summary>
		ESHOP_TYPE_MAX,
	}

	public enum ESHOP_BUY_RESULT : byte
	{
		FAILED = 0,
		SUCCESS,
		USER_NOT_FOUND,
		FULL_CARDSLOT,

		// 에러 코드
		PID_NOT_FOUND = 50,
		COSTTYPE_NOT_FOUND,
		PRODUCTTYPE_NOT_FOUND,
		OVER_GOLD,
		OVER_CASH,
		OVER_DIA,
		OVER_STAR,

		COUNT
	}

	public enum ESHOP_EVENT_TYPE : byte
	{
		/// <summary>
		/// Numbered by position from 0 up to the display-mark sentinel.
		/// </summary>
		NONE = 0,
		SALE,
		LUCKY_UP,
		FREE,
		ALWAYS,
		NOT_SALE_RATE,
		SALE_RATE,

		ESHOP_DISPLAY_MARK_MAX,
	}

	public enum eGAME_RESULT : byte
	{
		/// <summary>
		/// Used both as a result code and for Req_Game_Failure.byGamemodeResult, so values must not
		/// be reordered.
		/// </summary>
		FAILED = 0,					        //! FAILED
		SUCCESS,					        //! 성공

		USER_NOT_FOUND,				        //! 유저 없음
		FULL_CARDSLOT,				        //! 카드 슬룻 부족
		NOT_ENOUGH_STEMINA,			        //! 스테미나 부족
		INVALID_STAGE_PID,			        //! 잘못된 StagePID
		FAILED_LOSE,				        //! 게임 패배
		FAILED_GIVE_UP,				        //! 포기 (게임나가기 버튼)
		FAILED_TIME_OUT,			        //! 제한 시간 초과
		FAILED_EXCEED_HERO_MODE_CREAL_COUNT,		//! 히어로 모드 스테이지 클리어 개수 초과
		FAILED_EXCEED_WEEKDAY_DUNGEON_CREAL_COUNT,	// 요일 던전 클리어 개수 초과
		FAILED_YOU_MUST_ClEAR_NORMAL_STAGE,     // 일반 스테이지 해당 영웅 3별로 깼는지 체크
		FAILED_LEVEL_LIMITS_HERO_MODE,          // 레벨 제한(영웅 스테이지, 요일던전(영웅), 최초몬스터 11-03)
		eGAME_RESUT_FAILED_EXCEED_TEST_CLEAR_COUNT, // 시련의 탑 최대 스테이지 초과
		eGAME_RESUT_FAILED_NOT_CLEAR_FLOOR,         // 시련의 탑 층수를 정상적으로 로드하지 않고 들어갈 때
		eGAME_RESULT_FAILED_LEVEL_LIMITS_TEST_TOWER1,   // 시련의 탑 1 레벨 제한
		eGAME_RESULT_FAILED_NOT_TRY_TEST_TOWER1,    //시련의 탑 1 도움 받고 시작 했는지 클라가 체크하지 못했을 때 
		eGAME_RESULT_FAILED_LEVEL_LIMITS_TEST_TOWER2,   // 시련의 탑 2 레벨 제한
		eGAME_RESULT_FAILED_NOT_TRY_TEST_TOWER2,        // 시련의 탑 2 도움 받고 시작 했는지 클라가 체크하지 못했을 때 
		eGAME_RESULT_FAILDE_ALREADY_HELP_SOLDIER,   // 이미 용병 도움 받았을 때
		eGAME_RESULT_FAILED_NOT_HELP_SOLDIER,       // 시련의 탑 용병 도움이 필요한데 도움 받고 시작 했는데 클라가 체크하지 못했을 때( 도움 받았으면 클라가 전송한 용병UID와 서버에서 찾은 UID가 다름 )
		eGAME_RESULT_FAILED_LIMIT_LEVEL,            // 레벨 제한(영웅 스테이지, 요일던전(영웅), 최초몬스터 11-03)
		eGAME_RESULT_FAILED_CHECKSUM,               // 체크섬 에러
		eGAME_RESULT_FAILED_LIMIT_CHAR,             // 카드 리밋 레벨
		eGAME_RESULT_FAILED_LIMIT_SPELL,            // 주문 리밋 레벨
		/// <summary>
		/// Add new codes above MAX. Inserting one earlier shifts every later value.
		/// </summary>
		INVALID_MASTER_DATA,                        // 마스터 데이터가 이상할때

		MAX
	}

	/// <summary>
	/// int-backed, like the other enums here that declare no base type.
	/// </summary>
	internal enum ESPELL_ENHANCE_TYPE
	{
		ESPELL_ENHANCE_GOLD,
		ESPELL_ENHANCE_DIA,
	}

	internal enum ESPELL_RESULT
	{
		ESPELL_FAILED,                      //! 시스템 오류
		ESPELL_SUCCESS,                     //! 작업 성공
		/// <summary>
		/// A second success code: the operation succeeded without deducting anything.
		/// </summary>
		ESPELL_SUCCESS_NO_COUNT,            //! 작업 성공(차감 X)
		ESPELL_INVALID_USERNO,              //! 유효하지 않은 유저번호
		ESPELL_NOT_FOUND_SPELL_UID,         //! UID에 해당하는 주문을 찾을 수 없음
		ESPELL_NOT_ENOUGH_GOLD,             //! 골드 부족해 사용할 수 없음
		ESPELL_NOT_ENOUGH_DIA,              //! 보석 부족해 사용할 수 없음
		ESPELL_NOT_ENOUGH_CRYSTAL,          //! 정령석(수정) 부족
		ESPELL_NOT_ENOUGH_SPIRITSTONE,      //! 영기석 부족
		ESPELL_NOT_ENOUGH_MANASTONE,        //! 마나석 부족
		ESPELL_NOT_MASTER_DATA,             //! 마스터 데이터가 잘못된 경우
		ESPELL_NOT_HAVE_INPRINT_SUMMONER,   //! 봉핵 대상이 접근 중인 소환수
		ESPELL_LIMIT_LEVEL_INPRINT_SUMMONER,//! 최대레벨 주문을 봉핵한 소환수
		ESPELL_FULL_INPRINT_GUAGE,          //! 봉핵게이지가 최대치인 소환수
		ESPEEL_ALREADY_INPRINT,             //! 이미 봉핵된 소환수.
		ESPELL_TRAIN_INVALID_INFO,          //! 수련정보를 찾아오지 못한 경우
		ESPELL_TRAIN_NOT_SUMMONERS,         //! 수련 대상이 소환수가 아닐 경우
		ESPELL_PUTON_INVALID_SLOT,          //! 장착하고자 하는 슬롯에 낀 소환수가 없는 경우
		ESPELL_EVOLUTION_OVER,              //! 최대 등급 이상 더이상 진화할수 없음
		ESPELL_INVALID_SPIRIT_STONE,            //! 영기석이 아니거나 영기석이지만 사용하고자 하는 것과 다른 경우
		ESPELL_ENHANCE_OVER,                //! 더이상 강화 불가
		ESPELL_INVALID_MANA_STONE,          //! 마나석이 아니거나 마나석이지만 사용하고자 하는 것과 다른 경우
		ESPELL_LIMIT_LEVEL,                 //! 대상이 이미 최대 레벨인 경우
		ESPELL_DECK_SAME_UID_PUT,           //! 대상 카드 덱에 있음
		ESPELL_ENHANCE_FAILED,              //! 강화 실패
		ESPELL_ENHANCE_ENOUGH_SRC_ITEM,     //! 갯수가 충분히 있음.
		ESPELL_TRAIN_MAX,                   //! 레벨 업 가능한 경험치가 없음.
		/// <summary>
		/// Sentinel count, not a result.
		/// </summary>
		ESPELL_RESULT_MAX
	}

	internal enum ESKILLUP_RESULT : byte
	{
		FAILED = 0,					//! FAILED
		SUCCESS,					//! 성공
		INVALID_CARD,				//! 카드 번호 오류
		INVALID_ITEM,				//! 아이템 오류
		INVALID_SKILL,				//! 스킬 번호 오류
		FULL_SKILL_LEVEL,			//! 스킬 최대 레벨 걸림
		LIMIT_CARD_LEVEL,			//! 카드의 레벨 제한
		NOT_ENOUGH_SKILL_POINT,		//! 스킬 포인트 부족
		NOT_ENOUGH_GOLD,			//! 골드가 부족함
		REQUIRE_USER_LEVEL,			//! 레벨 제한

		MAX
	}

	internal enum ESTAGE_RESULT : byte
	{
		ESTAGE_FAILED = 0,
		ESTAGE_SUCCESS = 1,
	}

	internal enum ESTAGE_STATE_RESULT : byte
	{
		FAILED = 0,
		SUCCESS,
		USER_NOT_FOUND,
	}

	// 시련의 탑 Result
	internal enum ETESTTOWER_RESULT : byte
	{
		ETESTTOWER_RESULT_FAILED = 0,						// 실패
		ETESTTOWER_RESULT_SUCCESS,							// 성공
		ETESTTOWER_RESULT_USER_NOT_FOUND,					// 유저 정보 없음
		ETESTTOWER_RESULT_NOT_ENOUGH_DIA,					// 보석 부족
		ETESTTOWER_RESULT_NOT_MASTER_DATA,					// 마스터 데이터 이상
		/// <summary>
		/// Returned when the loaded floor is 0.
		/// </summary>
		ETESTTOWER_RESULT_0_FLOOR,							// 로드한 층이 0층 일 경우
		ETESTTOWER_RESULT_COUNT,
	}

	internal enum EWEEKDAY_DUNGEON_INFO_RESULT : byte
	{
		FAILED = 0,						            //! FAILED
		SUCCESS,						            //! 성공
		USER_NOT_FOUND,					            //! 유저 없음
		MAX
	}

	public enum ETUTORIAL_STEP : byte
	{
		/// <summary>
		/// Tutorial progress with explicit values 0 to 4.
		/// </summary>
		ETUTORIAL_BEFORE = 0,
		ETUTORIAL_COMP = 1,
		ETUTORIAL_CLEARTICKET = 2,
		ETUTORIAL_NORMAL_CHEST = 3,
		ETUTORIAL_RIRIS_CHEST = 4,

		ETUTORIAL_STEP_MAX,
	}

	internal enum EWAR_RESULT : byte
	{
		FAILED = 0,					//! FAILED
		SUCCESS,					//! 성공
		USER_NOT_FOUND,				//! 유저 없음
		FULL_SLOT,					//! 슬롯 꽉참
		LIMIT_WAR_STEP,				//! 개척할수 있는 단계 초과
		NO_WAR_STEP,				//! 개척단계 없음
		NO_REWARD_STEP,				//! 보상이 없는 단계
		NOT_ENOUGH_RESET_CNT,		//! 리셋 횟수 부족
		NO_REWARD_MASTER_TABLE,		//! 보상마스터 없음
		NO_ENTER,					//! 진입 불가. 체력이 없는 캐릭터가 존재함.
		NOT_ENOUGH_HP_SUMMONER,     //! 일정 체력 이하 소환수가 존재함
		NOT_ENOUGH_HP_UNIT,			//! 일정 체력 이하 유닛이 존재함

		COUNT
	};

	internal enum ETEST_TOWER_DEFINE
	{
		/// <summary>
		/// The values here are an attempt count and stage PIDs, not codes; the name says 3 is the
		/// basic attempt limit.
		/// </summary>
		DEF_BASE_TOWER_TRY_CNT = 3,                // 기본 제한 수
		/// <summary>
		/// Stage PIDs named as the unlocks for trial towers 1 and 2.
		/// </summary>
		DEF_TESTTOWER1_CLEAR_PID = 30,             // 시련의 탑1 해금
		DEF_TESTTOWER2_CLEAR_PID = 60,             // 시련의 탑2 해금
	}

	public enum EVIP_OPEN_CONTENTS : byte
	{
		/// <summary>
		/// Values are 1 to 5 in order. Compare them with equality, not as a bit mask.
		/// </summary>
		DEF_VIP_OPEN_MARKET_HIDDEN = 0x01,  // 히든
		DEF_VIP_OPEN_MARKET_BLACK = 0x02,   // 암시장
		DEF_VIP_OPEN_SPECIAL_BOX = 0x03,   // 스페셜 박스 열기
		DEF_VIP_OPEN_CLEARTICKET_10 = 0x04,   // 소탕권 10회  소탕
		DEF_VIP_OPEN_USE_ARTIFACT_ENHANCE = 0x05,   // 영웅석 강화 버튼
	}

	/// <summary>
	/// Maps a server choice to an index, 0 or 1.
	/// </summary>
	public enum GS_IP
	{
		Sever40 = 0,
		Server51 = 1,
	}
}
