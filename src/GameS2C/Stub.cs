using Nettention.Proud;
namespace GameS2C
{
public partial class Stub : Nettention.Proud.RmiStub
{
	// 채팅 인보크
	private const string RmiName_Rpy_Ntf_Chat = "Rpy_Ntf_Chat";

	// 로그인 완료 전송
	private const string RmiName_P_Rpy_Login = "P_Rpy_Login";

	// 내 카드 리스트
	private const string RmiName_P_Rpy_Card_List = "P_Rpy_Card_List";

	// 게임 시작
	private const string RmiName_P_Rpy_Game_Start = "P_Rpy_Game_Start";

	// 게임 성공
	private const string RmiName_P_Rpy_Game_Success = "P_Rpy_Game_Success";

	// 게임 실패
	private const string RmiName_P_Rpy_Game_Failure = "P_Rpy_Game_Failure";

	// 서버 시간 확인용 패킷
	private const string RmiName_P_Ntf_TimeStamp_Rpy_Temp = "P_Ntf_TimeStamp_Rpy_Temp";

	// 서버 공지사항 전송 패킷
	private const string RmiName_P_Ntf_Notice = "P_Ntf_Notice";

	// 치팅확인
	private const string RmiName_P_Rpy_Cheat = "P_Rpy_Cheat";

	// 인벤토리 전체
	private const string RmiName_P_Rpy_Inventory = "P_Rpy_Inventory";

	// 아이템 착용/해제
	private const string RmiName_P_Rpy_Item_PutOn = "P_Rpy_Item_PutOn";

	// 카드 강화
	private const string RmiName_P_Rpy_Card_Enhance = "P_Rpy_Card_Enhance";

	// 카드 진화
	private const string RmiName_P_Rpy_Card_Evolution = "P_Rpy_Card_Evolution";

	// 아이템 조합
	private const string RmiName_P_Rpy_Item_Combine = "P_Rpy_Item_Combine";

	// 스킬 강화
	private const string RmiName_P_Rpy_Char_SkillUp = "P_Rpy_Char_SkillUp";

	// 성물 강화
	private const string RmiName_P_Rpy_Artifact_Enhance = "P_Rpy_Artifact_Enhance";

	// 시장정보
	private const string RmiName_P_Rpy_MarketList = "P_Rpy_MarketList";

	// 시장아이템 구매
	private const string RmiName_P_Rpy_Market_Buy = "P_Rpy_Market_Buy";

	// 우편함
	private const string RmiName_P_Rpy_MailList = "P_Rpy_MailList";

	// 우편 읽음
	private const string RmiName_P_Rpy_Mail_Read = "P_Rpy_Mail_Read";

	// 우편 첨부 받기
	private const string RmiName_P_Rpy_Mail_Take = "P_Rpy_Mail_Take";

	// 우편 전부 받기
	private const string RmiName_P_Rpy_Mail_Take_All = "P_Rpy_Mail_Take_All";

	// 아이템 사용
	private const string RmiName_P_Rpy_Item_Use = "P_Rpy_Item_Use";

	// 아이템 판매
	private const string RmiName_P_Rpy_Item_Sell = "P_Rpy_Item_Sell";

	// 시장 목록 갱신
	private const string RmiName_P_Rpy_Market_Refresh = "P_Rpy_Market_Refresh";

	// 아레나 상대 찾기
	private const string RmiName_P_Rpy_Arena_MatchUserList = "P_Rpy_Arena_MatchUserList";

	// 아레나 시작
	private const string RmiName_P_Rpy_Arena_Start = "P_Rpy_Arena_Start";

	// 아레나 끝
	private const string RmiName_P_Rpy_Arena_Finish = "P_Rpy_Arena_Finish";

	// 나의 정보 얻기
	private const string RmiName_P_Rpy_Arena_My_Info = "P_Rpy_Arena_My_Info";

	// 아레나 순위 보드
	private const string RmiName_P_Rpy_Rank_List = "P_Rpy_Rank_List";

	// 덱셋팅
	private const string RmiName_P_Rpy_Deck_Set = "P_Rpy_Deck_Set";

	// 내 카드 리스트
	private const string RmiName_P_Rpy_War_MyCharList = "P_Rpy_War_MyCharList";

	// 아레나 : 상대 매칭
	private const string RmiName_P_Rpy_War_MatchUser = "P_Rpy_War_MatchUser";

	// 원정대 시작
	private const string RmiName_P_Rpy_War_Start = "P_Rpy_War_Start";

	// 원정대 종료
	private const string RmiName_P_Rpy_War_Finish = "P_Rpy_War_Finish";

	// 원정대 보상 획득
	private const string RmiName_P_Rpy_War_Reward = "P_Rpy_War_Reward";

	// 원정대 리셋
	private const string RmiName_P_Rpy_War_Reset = "P_Rpy_War_Reset";

	// 출석체크 보상 리스트
	private const string RmiName_P_Rpy_Attendance_RewardList = "P_Rpy_Attendance_RewardList";

	// 출석체크 보상 획득
	private const string RmiName_P_Rpy_Attendance_Reward_Item = "P_Rpy_Attendance_Reward_Item";

	// 농장 탐색 시작
	private const string RmiName_P_Rpy_Explore_Farm_Start = "P_Rpy_Explore_Farm_Start";

	// 내 농장 상태
	private const string RmiName_P_Rpy_Explore_My_Farm_State = "P_Rpy_Explore_My_Farm_State";

	// 농장 보상
	private const string RmiName_P_Rpy_Explore_Farm_Reward = "P_Rpy_Explore_Farm_Reward";

	// 상대 농장 찾기
	private const string RmiName_P_Rpy_Explore_Atk_Find = "P_Rpy_Explore_Atk_Find";

	// 상대 농장 사냥 시작
	private const string RmiName_P_Rpy_Explore_Atk_Start = "P_Rpy_Explore_Atk_Start";

	// 상대 농장 사냥 종료
	private const string RmiName_P_Rpy_Explore_Atk_Finish = "P_Rpy_Explore_Atk_Finish";

	// 미션 리스트
	private const string RmiName_P_Rpy_MissionList = "P_Rpy_MissionList";

	// 미션 업데이트
	private const string RmiName_P_Rpy_MissionComplete = "P_Rpy_MissionComplete";

	// 요일던전 정보
	private const string RmiName_P_Rpy_WeekDay_Dungeon_Info = "P_Rpy_WeekDay_Dungeon_Info";

	// 스테이지
	private const string RmiName_P_Rpy_Stage = "P_Rpy_Stage";

	// 뽑기 VIP
	private const string RmiName_P_Rpy_VIP = "P_Rpy_VIP";

	// 소탕충전권
	private const string RmiName_P_Rpy_ClearTicket = "P_Rpy_ClearTicket";

	// 전투 네비게이션 완료시
	private const string RmiName_P_Rpy_Navigation_Comp = "P_Rpy_Navigation_Comp";

	// 앱 아웃하면서 보낸 패킷
	private const string RmiName_P_Rpy_App_Quit = "P_Rpy_App_Quit";

	// 전투 기록
	private const string RmiName_P_Rpy_Arena_Record = "P_Rpy_Arena_Record";

	// 아이콘 리스트
	private const string RmiName_P_Rpy_Icon_List = "P_Rpy_Icon_List";

	// 아이콘 여부
	private const string RmiName_P_Rpy_Icon_Change = "P_Rpy_Icon_Change";

	// 일정시간마다 초기화 되어야 하는 이벤트를 기록
	private const string RmiName_P_Rpy_ResetEvent = "P_Rpy_ResetEvent";

	// 친구 리스트 정보
	private const string RmiName_P_Rpy_Friend_My_List = "P_Rpy_Friend_My_List";

	// 친구 요청 리스트
	private const string RmiName_P_Rpy_Friend_Popup_List = "P_Rpy_Friend_Popup_List";

	// 친구 추가
	private const string RmiName_P_Rpy_Friend_Find = "P_Rpy_Friend_Find";

	// 용병등록
	private const string RmiName_P_Rpy_Friend_Soldier_Reg = "P_Rpy_Friend_Soldier_Reg";

	// 친구 상태 변경 (차단 / 추가 / 삭제)
	private const string RmiName_P_Rpy_Friend_Management = "P_Rpy_Friend_Management";

	// 체력 보내기
	private const string RmiName_P_Rpy_Friend_Stamina_Send = "P_Rpy_Friend_Stamina_Send";

	// 체력 받기
	private const string RmiName_P_Rpy_Friend_Stamina_Recv = "P_Rpy_Friend_Stamina_Recv";

	// 친구 아레나 시작
	private const string RmiName_P_Rpy_Friend_Arena_Start = "P_Rpy_Friend_Arena_Start";

	// 시험의탑 리셋 정보
	private const string RmiName_P_Rpy_TestTower_Floor_Reset = "P_Rpy_TestTower_Floor_Reset";

	// 마법 목록
	private const string RmiName_P_Rpy_Spell_List = "P_Rpy_Spell_List";

	// 마법각인
	private const string RmiName_P_Rpy_Spell_Inprint = "P_Rpy_Spell_Inprint";

	// 마법수련
	private const string RmiName_P_Rpy_Spell_Train = "P_Rpy_Spell_Train";

	// 마법진화
	private const string RmiName_P_Rpy_Spell_Evolution = "P_Rpy_Spell_Evolution";

	// 마법강화
	private const string RmiName_P_Rpy_Spell_Enhance = "P_Rpy_Spell_Enhance";

	// 농장 침입
	private const string RmiName_P_Rpy_Explore_Farm_Invite = "P_Rpy_Explore_Farm_Invite";

	// 농장 침입 리스트
	private const string RmiName_P_Rpy_Explore_Invite_List = "P_Rpy_Explore_Invite_List";

	// 남의 농장 보기
	private const string RmiName_P_Rpy_Explore_Farm_Lookup = "P_Rpy_Explore_Farm_Lookup";

	// 폐허탑 입장 및 상태
	private const string RmiName_P_Rpy_Ruin_My_Info = "P_Rpy_Ruin_My_Info";

	// 폐허탑 탑 진입시
	private const string RmiName_P_Rpy_Ruin_Attack_Start = "P_Rpy_Ruin_Attack_Start";

	// 폐허탑 탑 진입시(끝)
	private const string RmiName_P_Rpy_Ruin_Attack_Finish = "P_Rpy_Ruin_Attack_Finish";

	// 폐허탑 보상
	private const string RmiName_P_Rpy_Ruin_Reward = "P_Rpy_Ruin_Reward";

	// 길드 생성
	private const string RmiName_P_Rpy_Guild_Create = "P_Rpy_Guild_Create";

	// 길드 목록
	private const string RmiName_P_Rpy_Guild_List = "P_Rpy_Guild_List";

	// 길드 검색
	private const string RmiName_P_Rpy_Guild_Search = "P_Rpy_Guild_Search";

	// 길드 탈퇴
	private const string RmiName_P_Rpy_Guild_Quit = "P_Rpy_Guild_Quit";

	// 내 길드 정보
	private const string RmiName_P_Rpy_Guild_My_Guild_Info = "P_Rpy_Guild_My_Guild_Info";

	// 길드 관리(가입, 설정 등)
	private const string RmiName_P_Rpy_Guild_Manage = "P_Rpy_Guild_Manage";

	// 길드 가입
	private const string RmiName_P_Rpy_Guild_Join = "P_Rpy_Guild_Join";

	// 길드 기부
	private const string RmiName_P_Rpy_Guild_Donate = "P_Rpy_Guild_Donate";

	// 길드 레벨업
	private const string RmiName_P_Rpy_Guild_Levelup = "P_Rpy_Guild_Levelup";

	// 길드 로그
	private const string RmiName_P_Rpy_Guild_Log = "P_Rpy_Guild_Log";

	// 길드 활동정보
	private const string RmiName_P_Rpy_Guild_Activity_List = "P_Rpy_Guild_Activity_List";

	// 회원 체크
	private const string RmiName_P_Rpy_Member_Check = "P_Rpy_Member_Check";

	// 회원 계정만들기
	private const string RmiName_P_Rpy_User_Create = "P_Rpy_User_Create";

	// 결제확인
	private const string RmiName_P_Rpy_Billing_Check = "P_Rpy_Billing_Check";

	// 결제검증용
	private const string RmiName_P_Rpy_Verify_Receipt = "P_Rpy_Verify_Receipt";

	// 핑
	private const string RmiName_P_Rpy_Ping = "P_Rpy_Ping";

	// 이벤트 리스트 송신
	private const string RmiName_P_Rpy_Event_List = "P_Rpy_Event_List";

	// 이벤트 읽음패킷 송신
	private const string RmiName_P_Rpy_Event_Read = "P_Rpy_Event_Read";

	// 이벤트 보상 받기 수신
	private const string RmiName_P_Rpy_Event_Reward = "P_Rpy_Event_Reward";

	// C2S 캐릭터정보 연동
	private const string RmiName_P_Rpy_C2S_Sync = "P_Rpy_C2S_Sync";

	// 아레나 랭킹 추가
	private const string RmiName_P_Rpy_Arena_My_Info_Redis = "P_Rpy_Arena_My_Info_Redis";

	// 아레나 매칭 리스트 추가
	private const string RmiName_P_Rpy_Arena_MatchUserList_Redis = "P_Rpy_Arena_MatchUserList_Redis";

	// 퀘스트 정보 응답
	private const string RmiName_P_Rpy_Quest_Info = "P_Rpy_Quest_Info";

	// 시그니쳐 체크
	private const string RmiName_P_Rpy_Check_XignCode = "P_Rpy_Check_XignCode";

	// 현금 상점 리스트
	private const string RmiName_P_Rpy_MainShop_List = "P_Rpy_MainShop_List";

	// 현금 상점 아이템 구매
	private const string RmiName_P_Rpy_MainShop_Buy = "P_Rpy_MainShop_Buy";

	// 아이템 사용 (EXP아이템만 사용)
	private const string RmiName_P_Rpy_Item_Use_Only_Exp = "P_Rpy_Item_Use_Only_Exp";

	// 아이템 오토 장착
	private const string RmiName_P_Rpy_Item_PutOn_Auto = "P_Rpy_Item_PutOn_Auto";

	// 미션 강제성 이벤트 대사창
	private const string RmiName_P_Ntf_Mission_Complete_Popup = "P_Ntf_Mission_Complete_Popup";

	// 쿠폰
	private const string RmiName_P_Rpy_Coupon = "P_Rpy_Coupon";

	// 레이드 진입 및 상태
	private const string RmiName_P_Rpy_Raid_MyInfo = "P_Rpy_Raid_MyInfo";

	// 레이드 시작
	private const string RmiName_P_Rpy_Raid_Start = "P_Rpy_Raid_Start";

	// 레이드 종료
	private const string RmiName_P_Rpy_Raid_Finish = "P_Rpy_Raid_Finish";

	/// <summary>
	/// RmiName_First is tied to the chat message name, which is declared first in the list above.
	/// Because it is a compile-time const alias, reordering or inserting names in the list does not
	/// change it; it follows the list only if this line is edited to match.
	/// </summary>
	private const string RmiName_First = RmiName_Rpy_Ntf_Chat;
}
}
