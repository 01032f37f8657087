
namespace BrivaFen
{
	internal enum ERUIN_DEFINE : byte
	{
		/// <summary>
		/// Slot numbers start at 1, so RUIN_SLOTNUM_0 is sent as 1 and 0 is not a slot value.
		/// </summary>
		RUIN_SLOTNUM_0	    = 0x00000001,	//! 슬롯 0번
		RUIN_SLOTNUM_1	    = 0x00000002,	//! 슬롯 1번
		RUIN_SLOTNUM_2	    = 0x00000003,	//! 슬롯 2번

		/// <summary>
		/// Percentages kept in the same byte enum as the slot numbers. For example, 25 means a
		/// one-in-four chance.
		/// </summary>
		RUIN_RATE_DRAGON	= 25,	// 용의 동혈 등장 퍼센트
		RUIN_RATE_TEMPLE	= 10,	// 신의 출현 등장 퍼센트
	}
	internal enum ERUIN_RESULT : byte
	{
		/// <summary>
		/// Numbered by position. Insert new codes just before COUNT so existing wire values stay
		/// the same.
		/// </summary>
		FAILED	= 0,				//! FAILED
		SUCCESS,					//! 성공

		USER_NOT_FOUND,				//! 유저 없음
		FULL_SLOT,					//! 슬롯 꽉참
		NOT_EXIST_SLOT,				//! 해당 슬롯 없음
		PLAYING,					//! 탐색중
		DESTROYED,					//! 붕괴가능한 유적이 아님
		TIME_OUT,					//! 시간초과 랜덤유적 뽑힘
		OVERLAP_CARD,				//! 중복된 카드
		EMPTY_SUMMONER,				//! 카드 셋팅 X
		NOT_EXIST_RUIN,				//! 살아있는 유적 없음
		DESTROY_FAIL,				//! 유적 붕괴 실패
		NOT_EXIST_REWARD,			//! 유적의 보상이 없음
		SHORTAGE_COMPLETE,			//! 동행완료(연동)가 부족
		SHORTAGE_CARD,				//! 카드 부족
		NOT_SAME_BEFORE_DECK,		//! 이전덱 카드와 다름

		EXCEED_CARD_CNT,			//! 카드 보유 개수 초과
		DECK_ERROR,					//! 현재 스테이지최고 스테이지보다 덱 번호가 높을 경우

		/// <summary>
		/// Count sentinel (18), not a result.
		/// </summary>
		COUNT
	};
};
