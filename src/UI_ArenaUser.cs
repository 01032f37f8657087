using UnityEngine;
using System.Collections.Generic;

public class UI_ArenaUser : CachingMonoBehaviour
{
	private	byte			bySlotNum;
	private	int				iIndex;

	[SerializeField]
	UITexture	_Tex_Icon;
	[SerializeField]
	UITexture	_Tex_Frame;
	[SerializeField]
	UISprite	Sprite_Rank;
	[SerializeField]
	UI_ArenaRank	_ArenaRank;
	[SerializeField]
	UIButton	Button_Char;
	[SerializeField]
	UIButton	Button_Fight;
	[SerializeField]
	UILabel	Label_UserName;
	[SerializeField]
	UILabel Label_Rank;
	[SerializeField]
	UILabel	Label_BattlePower;
	[SerializeField]
	UILabel	Label_Point;

	private	Info_Arena.SMatch	SmatchInfo;

	//아레나 UI매니저
	private UI_ArenaManager	script_Arena;

	//-----------------------------------------------------------------------------------------------------------------
	public void SetMatchUserData(byte slotNum, int index)
	{
		// The slot is shown even for an empty match; SetDataActive then hides the details.
		SetActive(true);
		bySlotNum = slotNum;
		iIndex = index;

		// 아레나 스크립트
		if (script_Arena == null)
			script_Arena = MonoSingleton<PanelManager>.instance.Arena;

		// 매칭유저 데이터 세팅
		if (iIndex == -1)
		{
			// 빈 데이터이면 빈 데이터로 셋팅
			SetDataActive(false);
		}
		else
		{
			SetDataActive(true);
			SetData();
		}
		// SmatchInfo is read after the UI is set, and is what OnUserData and OnFight use.
		MonoSingleton<Info_Manager>.instance.Arena.GetMatchUserData(bySlotNum, iIndex, out SmatchInfo);
	}

	// 아레나 스크립트 해제
	protected override void OnDestroy()
	{
		_Tex_Icon = null;
		_Tex_Frame = null;
		Sprite_Rank = null;
		_ArenaRank = null;
		Button_Char = null;
		Button_Fight = null;
		Label_UserName = null;
		Label_Rank = null;
		Label_BattlePower = null;
		Label_Point = null;
		script_Arena = null;
		// The match character list is cleared when the slot is destroyed.
		Util.ListDeleteAll<BrivaFen.SArenaMatchChar>(SmatchInfo.sMatchUser.lstMatchChar);
		base.OnDestroy();
	}

	// 아레나에 매칭 유저 데이터 세팅 Only UI
	public void SetData()
	{
		// 매칭 유저 리스트
		List<BrivaFen.SArenaMatchUser> matchUsers = MonoSingleton<Info_Manager>.instance.Arena.GetArenaMatchUserList(bySlotNum);
		// Indexes matchUsers by iIndex without a range check, so iIndex must be valid for this
		// slot's list.
		if (matchUsers == null)
			return;

		// 캐릭터 아이콘
		IconUtil.SetCharIcon(_Tex_Icon, matchUsers[iIndex].iCharIconPID);

		// 프레임 아이콘
		IconUtil.SetItemIcon(_Tex_Frame, null, matchUsers[iIndex].iFrameIconPID, null, null);
		 
		// 닉네임
		Label_UserName.text = matchUsers[iIndex].strName;

		// 아레나 점수
		Label_Rank.text = matchUsers[iIndex].lArenaPoint.ToString();

		// 전투력
		Label_BattlePower.text = matchUsers[iIndex].iBattle_Power.ToString();

		// 티어 이미지
		Info_Manager.instance.Reward.SetTearImg(Sprite_Rank, matchUsers[iIndex].byArenaTear);

		// 획득 가능 아레나 점수
		Label_Point.text = matchUsers[iIndex].iAddPossible_ArenaPoint.ToString();

		// 티어 등수
		_ArenaRank.SetRank(matchUsers[iIndex].byArenaTear);
	}

	private	void	SetDataActive(bool bOn)
	{
		Button_Char.SetActive(bOn);
		Button_Fight.SetActive(bOn);
		Label_UserName.SetActive(bOn);
		Label_Rank.SetActive(bOn);
		Label_BattlePower.SetActive(bOn);
		_ArenaRank.SetActive(bOn);
	}

	public void OnUserData()
	{
		// Empty slots have no opponent to show.
		if (iIndex == -1)
			return;

		MonoSingleton<UI_PopupManager>.instance.Popup_MatchUser.SetPopup(SmatchInfo.sMatchUser);
	}

	public void OnFight()
	{
		// 빈 슬롯이면 매칭할 대상이 없다고 피드벡 후 종료
		if (SmatchInfo.sMatchUser.lUser_UID <= 0 && iIndex == -1)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast73");
			return;
		}

		Info_Arena ArenaInfo = MonoSingleton<Info_Manager>.instance.Arena;

		// 아레나 도전 횟수 체크 추가
		if (ArenaInfo.ArenaCount <= 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast74");
			return;
		}

		// 매칭 유저 UID 미리 저장해 놓기.
		// 덱 스타트에서 상태 체크 한 후 넘어갔을 때 매칭 유저에 관한 정보가 세팅이 안되는 경우 발생
		MonoSingleton<Info_Manager>.instance.Card.MatchUserUID = SmatchInfo.sMatchUser.lUser_UID;

		// 전투 타입 결정
		ArenaInfo.isArenaDeckAtk = true;

		// 매칭 유저 정보 받아 놓기.
		ArenaInfo.SetMatchUserData(ref SmatchInfo.sMatchUser);

		// 덱 구성으로 이동
		Info_Map.EGAME_MODE_TYPE eGameMode = Info_Map.EGAME_MODE_TYPE.ARENA;
		
		// Same deploy index as OnUnitManage in UI_ArenaManager uses for the arena deck.
		int deployIndex = 101;
		UI_DeckSetting.OpenDeck(eGameMode, deployIndex);
	}
}
