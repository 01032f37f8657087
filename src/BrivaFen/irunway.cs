using System;
using System.Collections.Generic;

namespace BrivaFen
{
    /// <summary>
    /// Deck membership and position are kept as bitmasks, with deck N at bit N-1.
    /// </summary>
    public struct SCard
    {
        public long lCard_UID;
        public int iChar_PID;
        public byte byCharType;
        public int iDeckInfo;     // 8비트(덱1~8 출진 여부 Bit1~8)
        public int iDeckLocationInfo;       // 덱 출진 위치 정보 (Guardian(가디언 5덱) - (0 : 공격 , 1: 방어))
        public byte byEvolution;    // 진화 등급 (0~6), 0 : 진화전 , 1 : 1오브 ... , 6 : 6오브
        public byte byEnhance; // 현재 강화 레벨
        public int iExp; // 크리쳐 경험치
        public int iSummonTrainExp; // 소환수 능력치 트레이닝 누적 경험치
        public byte byTrainDeckPos; // 소환수 능력치 트레이닝 무기, 아머포지션 정보  (3 : 모두, 2 : 아머, 1 : 웨폰)
        public List<int> list_Artifact_PID; // 장착중인 유물 번호
        public List<int> list_Artifact_EnhancePoint; // 장착중인 유물  강화포인트
        public List<byte> list_Skill_Level; // 스킬 레벨(6개의 인덱스)

        #region 방어가디언 
        /// <summary>
        /// 원하는 덱 번호가 몇번째 bit에 있는지 확인
        /// ex) 16 = 2의 4 승
        /// 여기서 4 에 +1 만큼 더해줘서 유니크 키 값을 뽑아준다.
        /// </summary>
        public int GetStdValue(int iDeckNo)
        {
            // Deck 1 gives 1 and deck 5 gives 16. A deck number of 0 or less gives 0 through the
            // integer cast, so every test on it fails and every set leaves the mask as it was.
            return (int)System.Math.Pow(2, iDeckNo - 1);
        }
        /// <summary>
        /// 덱안에 있는 카드인지 아닌지 확인
        /// </summary>
        public bool IsInDeck(int iDeckNo)
        {
            bool bResult = false;
            // True only when this deck's bit is set; other decks' bits are ignored.
            if (0 != (iDeckInfo & GetStdValue(iDeckNo)))
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// 덱 넣기
        /// </summary>
        public void AddDeck(int iDeckNo)
        {
            // Setting a bit that is already set changes nothing, so adding twice is harmless.
            iDeckInfo |= GetStdValue(iDeckNo);
        }

        /// <summary>
        /// 덱 삭제하기
        /// </summary>
        public void DelDeck(int iDeckNo)
        {
            // Clears only this deck's bit; it does not touch the guardian position mask.
            iDeckInfo &= ~GetStdValue(iDeckNo);
        }

        /// <summary>
        /// 해당 덱넘버가 가디언인지 판단
        /// </summary>
        public bool IsInGuardian(int iDeckNo)
        {
            bool bResult = false;
            // Reads a separate mask, so a guardian bit can stay set after the card leaves the
            // deck.
            if (0 != (iDeckLocationInfo & GetStdValue(iDeckNo)))
                bResult = true;

            return bResult;
        }

        /// <summary>
        /// 출전 위치를 가디언으로 설정
        /// </summary>
        public void SetPos_Guardian(int iDeckNo)
        {
            iDeckLocationInfo |= GetStdValue(iDeckNo);
        }

        /// <summary>
        /// 출전 위치를덱으로 설정
        /// </summary>
        public void SetPos_Deck(int iDeckNo)
        {
            iDeckLocationInfo &= ~GetStdValue(iDeckNo);
        }

        /// <summary>
        /// 지정된 덱에서의 카드 출전 위치 판별
        /// 0 : 출전 안함, 1 : 덱 출전, 2 : 가디언 출전
        /// </summary>
        public byte GetCardLocaion(int iDeckNo)
        {
            // Deck membership is checked first, so a stale guardian bit on a card not in the deck
            // still gives None.
            if (IsInDeck(iDeckNo))
            {
                if (IsInGuardian(iDeckNo))
                {
                    return (byte)CardLocation.Guardian;
                }
                else
                {
                    return (byte)CardLocation.Deck;
                }
            }

            return (byte)CardLocation.None;
        }

        public bool IsOnlyInven()
        {
            // True when the card is in no deck at all, whatever its guardian bits hold.
            return 0 == iDeckInfo;
        }
        #endregion
           
    }
    //---------------------------------------------------------------
    public class Req_Member_Check
    {
        public byte byLoginType;
        public byte byUserType;
        public string strLoginToken;
    }
    public class Rpy_Member_Check
    {
        public byte byRet;
        public string strUserID;
        public string strNickName;
        public string strCountryCode;
        public byte bySkipTuto;
        public byte bySkipNevi;
    }
    //---------------------------------------------------------------

    //---------------------------------------------------------------
    public class Req_User_Create
    {
        public string strUserID;
        public string strUserPassword;
        public string strNickName;
        public int iCardPID;
    }
    public class Rpy_User_Create
    {
        public byte byRet;
        public string strUserID;
        public string strNickName;
        public int iCardPID;
    }
    //---------------------------------------------------------------
    public class Req_Login
    {
        public byte byLoginType;
        public string strID;
        public string strPW;
    }

    public class Rpy_Login
    {
        public byte byRet;
        public byte byMemberCls;
        public int iHostID;
        public Int64 lUserNo;
        public string strNickname;
        public Int16 shWorldCode;           // 접속 월드 코드
        public Int16 shServerCode;          // 접속 서버 코드
        public Int64 lLastLoginTime;       // 이전 접속 시간
        public int iExp;                   // 경험치
        public int iStamina;               // 현재 스테미나
        public Int64 IStaminaNextTime;      // 다음 스테미나 증가까지 소요시간 ( ms )
        public int iGold;                  // 고유 아이템 0번
        public int iDia;                   // 고유 아이템 1번
        public int iSkillPoint;             // 스킬포인트
        public Int64 ISkillPoint_NextTime;      // 스킬 포인트 다음 충전 시간
        public Int64 lServerTime;          // 서버 시간
        public TVIP_USER tVip;             // VIP 현재 급수 및 누적 결제 정보 (다이아 구매량)
        public int iClearStage;            // 클리어 스테이지 넘버 
        public byte byDeckNo;              // 사용중인 덱
        public int iArenaCoin;             // 아레나코인
        public int iWarCoin;               // 워특공대코인
        public Int64 lMonth_Cash_EndTime;       // 월정액 종료 Time(UTC)
        public int iAccureTime;            // 기본 접속시간
        public int iCharIcon_PID;
        public int iFrameIcon_PID;
        public List<SIcon> list_Unique_Icon;    // 소유중인 유니크 아이콘 리스트 ( 정확히 말하면 스페셜 카드 아이콘 )
        public List<SIcon> list_Frame_Icon;    // 소유중인 프레임 아이콘 리스트
        public byte byTestTowerTryCnt;
        public byte byTestTower1_FinalClear;
        public byte byTestTower2_FinalClear;
        public byte byFriendDelCnt;
        public Int64 lGuildNo;
        public Int64 lMyDonate;
        public int iClearTicket;            // 클리어 승리 티켓
        public Int64 lClearTicketNextTime;      // 다음 클리어 승리 티켓 충전 시간 
        public Int64 lRaidCoin;                 // 레이드 코인
        public List<int> lst_NavigationComp;    // 네비게이션 완료 리스트
        public List<SGuild_Buff> lst_GuildBuff;      // 버프 정보
       
    }
    //---------------------------------------------------------------
    public class Req_Char_SkillUp
    {
        public Int64 lCard_UID;
        public int iCard_PID;
        public byte bySkillSlot;
        public int iSkill_PID;
        public int iUser_SkillPoint;
        public int iNeedGold; // 필요 골드수

    }
    public class Rpy_Char_SkillUp
    {
        public byte byRet;
        public Int64 lCard_UID;
        public int iCard_PID;
        public byte bySkillSlot;
        public int iSkill_PID;
        public int iSkill_Level;
        public int iUser_SkillPoint; // 스킬 포인트
        public Int64 lRefillSkillPoint_NextTime;
        public int iGold;
    }
    //---------------------------------------------------------------
    public class Req_Artifact_Enhance
    {
        public Int64 lCard_UID;
        public int iCard_PID;
        public int iTarget_SlotNum; // 강화 슬롯 넘버( 5개중 하나 )
        public int iItem_Target_PID; // 유물 PID
        public byte byUseDia; // 강화전 다이아 사용 선택

        public List<SItem> ItemList; // 소비한 아이템들
    }
    public class Rpy_Artifact_Enhance
    {
        public byte byRet;
        public Int64 lCard_UID;
        public int iCard_PID;
        public int iTarget_SlotNum; // 강화 슬롯 넘버( 5개중 하나 )
        public SItem sItem_Target; // 강화가 된후 데이터
        public int iTarget_EnhancePoint; // 강화 결과
        public int iGold; // 남은 금액
        public byte byUseDia; // 다이아 정리타입
        public int iDia; // 남은 다이아
        public List<SItem> ItemList; // 소비한 아이템들

    }

    //---------------------------------------------------------------
    // 시장 목록 / 복구 / 상새 / 구매
    public class Req_MarketList
    {
        public byte byMarketType; // 마켓 Type  1 : 특수상품 2 : 고정상품 3 :  골드가게 4 : 다이아가게
    }
    public class Rpy_MarketList
    {
        public byte byRet;
        public byte byMarketType; // 마켓 Type  1 : 특수상품 2 : 고정상품 3 :  골드가게 4 : 다이아가게
        public int iRefresh_Cnt; // 목록 갱신횟수
        public int iNext_Refresh_Cost; // 갱신에 들어갈 다이아 비용
        public int iNextFreshTime; // N분 N초 뒤에 아이템이 교체되었습니다.
        public List<SMarket_Product> lstMarket_Product; // 판매중인 아이템 리스트
    }

    public class Req_Market_Buy
    {
        public byte byMarketType;
        public byte bySlotNum; // 구매할 아이템 슬롯 넘버
        public int iProduct_PID; // 고유 인식 번호
    }
    public class Rpy_Market_Buy
    {
        public byte byRet;
        public byte byMarketType;
        public byte bySlotNum; // 구매할 아이템 슬롯 넘버
        public int iProduct_PID; // 고유 인식 번호
        public byte byNormalChest_Cnt; // 일반 상자 오픈 카운트(일반상자 한정)
        public Int64 lChestNormal_NextTime; // 일반 상자 다음 초기화 시간(일반상자 한정)
        public int iOverlapped_Dia; // 기타재화 초과시 전환 다이아(기타재화 한정)
        public byte byOpenContents; // 환경설정 컨텐츠 오픈 여부
        public byte byWarResetCnt; // 원특공대 리셋 횟수
        public Int64 lMonth_Cash_EndTime;       // 월정액 종료 Time(UTC)(카드팩 다이아 한정)
        public SMarket_Value sMarket_Value; // 다이아가게(다이아 구매)
        public List<SItem> lstItem; // 아이템 타입 상품을 구매시 추가되는 아이템 목록
        public List<SCard> lstCard; // 카드팩 구매시에 추가되는 카드 목록
    }
    //---------------------------------------------------------------
    public class Req_MailList
    {
        public int iPage;
    }
    public class Rpy_MailList
    {
        public byte byRet;
        public int iPage;
        public int iMaxPage;
        public List<SMail> lstMail;
    }

    //---------------------------------------------------------------
    public class Req_Mail_Read
    {
        public Int64 lMail_UID;
    }
    public class Rpy_Mail_Read
    {
        public byte byRet;
        public Int64 lMail_UID;
    }

    //---------------------------------------------------------------
    public class Req_Mail_Take
    {
        public Int64 lMail_UID;
    }
    public class Rpy_Mail_Take
    {
        public byte byRet;
        public Int64 lMail_UID;
        public List<SReward_Value> lstRewardValue; // 골드다이아플레이어포인트소속길드길드포인트
        public List<SItem> lstItem;
        public List<SCard> lstCard;
    }

    //---------------------------------------------------------------
    public class Req_Mail_Take_All
    {
    }
    public class Rpy_Mail_Take_All
    {
        public byte byRet;
        public List<Int64> lstDeleteMail;
        public List<SReward_Value> lstRewardValue;// 골드다이아플레이어포인트소속길드길드포인트
        public List<SItem> lstItem;
    }
    //---------------------------------------------------------------
    public class Req_Item_Use
    {
        public Int64 lUse_Item_UID;
        public List<SValue_UID> lstTarget_Card;
    }
    public class Rpy_Item_Use
    {
        public byte byRet;
        public SItem sItem;
        public List<SValue_UID> lstTarget_Card;
        public List<SItem> lst_RewardItem;
        public List<SCard> lst_RewardCard;
    }

    //---------------------------------------------------------------
    public class Req_Item_Sell
    {
        public List<SValue_UID> lst_SellItem;
    }
    public class Rpy_Item_Sell
    {
        public byte byRet;
        public int iGold;
        public List<SValue_UID> lst_SellItem;
    }

    //---------------------------------------------------------------
    public struct DeckSlot
    {
        public Int64 lUID;  // 장착된 컨텐츠 UID ( DeckSlotType 이 AncientCard, SubSoulTree 인 경우만 서버에서 같이 넣어줌.)
        public byte byDeckSlotType; //컨텐츠, 메카닉 타입
        /// <summary>
        /// The UID is stored as given; the pid overload below looks it up instead.
        /// </summary>
        public DeckSlot(Int64 uid, byte type)
        {
            this.lUID = uid;
            this.byDeckSlotType = type;
        }
        public DeckSlot(int pid, byte type)
        {
            // Looks up the card by PID among the player's own cards, so this only works once
            // Info_Manager has them loaded.
            PlayerCharInfo myInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCard(pid);
            this.lUID = myInfo.nCard_UID;
            this.byDeckSlotType = type;
        }

    }

    public struct SArenaMatchUser
    {
        public byte bySlotNum;
        public Int64 lUser_UID;
        public string strName; // 유저명
        public int iExp; // 유저 경험치
        public int iBattle_Power; // 전투력
        public int iCharIconPID;   // 아이콘
        public int iFrameIconPID;   // 프레임
        public Int64 lRank; // 매칭 유저 랭킹
        public byte byArenaTear;    // 현재 아레나 등급
        public Int64 lArenaPoint;  // 현재 아레나 포인트
        public int iWinCnt;    // 현재 이긴 횟수
        public int iLoseCnt;   // 지금까지 진 횟수
        public int iStraight_Win_Cnt;   // 현재 연승 횟수
        public int iAddPossible_ArenaPoint;    // 현재 상대방 승리시 증가할 수 있는 아레나 포인트
        public List<SArenaMatchChar> lstMatchChar; // 크리쳐 리스트
  
        /// <summary>
        /// Copies every field, then gives the new value its own list so the two never share one;
        /// data.lstMatchChar must not be null.
        /// </summary>
        public SArenaMatchUser(SArenaMatchUser data)
        {
            this = data;
            lstMatchChar = new List<SArenaMatchChar>(data.lstMatchChar);
        }
    }
    public class Req_Arena_MatchUserList
    {
    }
    public class Rpy_Arena_MatchUserList
    {
        public byte byRet;
        public List<SArenaMatchUser> lstMatchUser; // 매칭 유저
    }
    //---------------------------------------------------------------
    public class Req_Arena_MatchUserList_Redis
    {
    }
    public class Rpy_Arena_MatchUserList_Redis
    {
        public byte byRet;
        public List<TArena_RedisRank> lstMatchRank; // 매칭 유저
    }
    //---------------------------------------------------------------
    public class Req_Arena_Start
    {
        public Int64 lMatchUser_UID; // 전투할 대상자의 UID
        public byte byDeckType; // 출전시 사용하는 덱 선택
        public List<DeckSlot> lstDeckSlot;
    }
    public class Rpy_Arena_Start
    {
        public byte byRet;
        public List<SCard> lstMatchUser_CardList; // 매칭 유저 카드 정보
        public List<SSpell> lstMatchUser_lstSpell; // 매칭 유저 카드 정보
        public List<SGuild_Buff> lstMatchUser_GuildBattleBuff; // 매칭 유저 길드 버프들
        public byte byDeckType;
        public List<DeckSlot> lstDeckSlot;
        public List<SGuild_Buff> lst_MyGuildBattleBuff; // 버프 정보
    }
    //---------------------------------------------------------------
    public class Req_Arena_Finish
    {
        /// <summary>
        /// Zero means a win and one means a loss, which is the opposite of a true/false flag.
        /// </summary>
        public byte byGamemodeResult; // 승패 ( 0 : 승리 , 1 :패배 ) 
        public Int64 lMatchUser_UID; // 당시 세션중 매칭유저의 UID
        public List<TInGame_CheckValue> lstCheckValue;
    }
    public class Rpy_Arena_Finish
    {
        public byte byRet;
        public byte byGamemodeResult; // 승패 ( 0 : 승리 , 1 :패배 ) 
        public byte byArenaCnt; // 매칭횟수
        public Int64 lRemainStartTime; // 매칭횟수 차감에 성공시 다음 매칭까지 남은 시간
        public Int64 lArenaPoint; // 아레나 포인트
        public List<SItem> lstWinReward; // 승리 보상
    }
    //---------------------------------------------------------------
    public class Req_Arena_My_Info
    {
    }
    public class Rpy_Arena_My_Info
    {
        public byte byRet;
        public int iArenaCoin; // 아레나 코인
        public Int64 lRank; // 나의 랭킹
        public int iBattle_Power; // 사용중인 덱들의 전투력
        public byte byArenaCnt; // 매칭횟수
        public Int64 lRemainStartTime; // 매칭횟수 차감에 성공시 다음 매칭까지 남은 시간
        /// <summary>
        /// Fraction of the ranking above the player, taken as the top N%.
        /// </summary>
        public float fRankPer; // 나의 상위 %
        public byte byArenaTear; // 나의 현재 아레나 등급
        public int iArenaPoint; // 아레나 포인트 (옛날 랭킹 정보)
        public int iWin_Cnt; // 승리횟수
        public int iLose_Cnt; // 패배횟수
        public int iStraight_Cnt; // 연승수
        public int iBestPoint; // 시즌 최고 포인트
        public int iFirstDia_Display; // 처음 방어덱 등록에 사용한 다이아 수(표시용)
        public int iFirstArenaCoin_Display; // 처음 방어덱 등록에 사용한 아레나 코인 수(표시용)
        public List<DeckSlot> lstArenaDefenceDeck; // 등록된 나의 방어덱
    }

    //---------------------------------------------------------------
    public class Req_Arena_My_Info_Redis
    {
    }
    public class Rpy_Arena_My_Info_Redis
    {
        public TArena_RedisRank tArena_Redis_Rank; // 나의 랭킹 정보
        public float fRankPer; // 시즌 랭킹 상위 N% 
        public byte byArenaTear; // 아레나 시즌 랭킹 등급
    }

    //---------------------------------------------------------------
    public class Req_Deck_Set
    {
        public byte byDeckType; // 아레나덱, 방어덱.
        public List<DeckSlot> lstDeckSlot;
    }
    public class Rpy_Deck_Set
    {
        public byte byRet;
        public byte byDeckType; // 아레나덱, 방어덱.
        public List<DeckSlot> lstDeckSlot;
    }
    //---------------------------------------------------------------
    public class Req_War_MyCharList
    {
    }
}
