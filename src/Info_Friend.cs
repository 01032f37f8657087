/*
 * Keeps the client's friend state in memory: the friend list, the two pending lists, the
 * recommendations, the hired mercenary, and a cache of friend soldiers built from the friend list.
 * Server replies arrive through the Recv_ methods. These replace or edit the lists, and popup
 * replies also refresh the friend UI panel. The two pending lists share private helpers that match
 * entries by lUserNo and page them in groups of three. The friend list repeats that logic in its
 * own methods because its entries hold the friend inside sFriend. The soldier cache is rebuilt
 * from the friend list by SetSoldierList, so lookups see a change only after that rebuild.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class Info_Friend : InfoType {
	public List<BrivaFen.SMyFriend> lstMyFriend = new List<BrivaFen.SMyFriend>();	// 내 친구 리스트
	public List<BrivaFen.SFriend> lstAcceptFriend = new List<BrivaFen.SFriend>();		// 친구 신청 리스트
	public List<BrivaFen.SFriend> lstRequestFriend = new List<BrivaFen.SFriend>();	// 친구 요청 리스트
	public List<BrivaFen.SFriend> lstRecommendFriend = new List<BrivaFen.SFriend>();	// 친구 추천 리스트
	public BrivaFen.SSoldierIcon sMyMercenary = new BrivaFen.SSoldierIcon();			// 용병 고용해둔 친구 늑대, 곰

	/// <summary>
	/// One friend's lent soldier as the soldier lookups return it: user number, display name, and
	/// card info built from that friend's soldier icon.
	/// </summary>
	public struct SFriendSolider {
		public long lUserNo;
		public string strName;
		public PlayerCharInfo sCardInfo;
	};

	/// <summary>
	/// Built from lstMyFriend by SetSoldierList and replaced as a whole rather than edited, so it
	/// reflects the friend list only as of the last rebuild.
	/// </summary>
	List<SFriendSolider> lstFriendSolider = new List<SFriendSolider>();

	public Info_Friend() {
	}

	/// <summary>
	/// Passes every list, including the private soldier cache, to Util.ListDeleteAll, and resets
	/// the mercenary to a newly constructed icon.
	/// </summary>
	public override void Data_Release() {
		Util.ListDeleteAll( lstMyFriend );
		Util.ListDeleteAll( lstAcceptFriend );
		Util.ListDeleteAll( lstRequestFriend );
		Util.ListDeleteAll( lstRecommendFriend );
		sMyMercenary = new BrivaFen.SSoldierIcon();
		Util.ListDeleteAll( lstFriendSolider );
	}

	/// <summary>
	/// Rounds the count divided by three upward; three is the page size used by every paging method
	/// here. For example, 7 entries give 2 full pages plus 1 for the remainder, so 3, while 0
	/// entries give 0 pages.
	/// </summary>
	private int GetTotalPage(int iCount) {
		// 한 페이지에 요청한 만큼 나오고 내가 요청한 페이지 수가 같은지  체크, 총 인덱스(리스트 개수)/ 한 페이지에 보여지는 데이터 수 = 총 페이지 
		int iMaxPage = iCount/3;
		int iPlusFlag = 0;
		// 총 인덱스/ 한 페이지에 보여지는 데이터 수의 나머지가 0이 아니면 총 페이지를 +1 한다.
		if( iCount%3 != 0 ) {
			iPlusFlag = 1;
		}
		return iMaxPage + iPlusFlag;
	}

	/// <summary>
	/// Pages are 1-based, and a page outside 1..total yields null, so an empty list returns null
	/// for every page. Page 3 of 7 entries starts at index 6, adds entry 6, and stops at the list
	/// end, giving one item.
	/// </summary>
	private List<BrivaFen.SFriend> GetFriendPage(int _iPage, List<BrivaFen.SFriend> _lstfriend) {
		int iMaxPage = GetTotalPage(_lstfriend.Count);
		if( _iPage > iMaxPage  || _iPage < 1 ) {
			return null;
		}
		List<BrivaFen.SFriend> lst = new List<BrivaFen.SFriend>();
		// 페이지의 시작 인덱스 (한 페이지에 갯수를 3개로 설정했기때문에, 3을 곱한다.)
		int iStart = 3*(_iPage-1);
		// 리스트에서 시작 인덱스+갯수를 더해 리턴값에 데이터를 넣는다.
		for( int i=iStart; i<iStart+3; ++i ) {
			if( i >= _lstfriend.Count ) {
				break;
			}
			lst.Add(_lstfriend[i]);
		}
		return lst;
	}

	/// <summary>
	/// Overwrites the first entry whose lUserNo matches and keeps its position; it returns false
	/// when none matches and adds nothing.
	/// </summary>
	private bool SetFriend(BrivaFen.SFriend _sFriendInfo, List<BrivaFen.SFriend> _lstfriend) {
		int index = _lstfriend.FindIndex(item => item.lUserNo==_sFriendInfo.lUserNo);
		if( index == -1 ) {
			return false;
		}
		_lstfriend[index] = _sFriendInfo;
		return true;
	}

	/// <summary>
	/// A miss returns a newly constructed SFriend rather than null, so callers should check
	/// ContainFriend when absence matters.
	/// </summary>
	private BrivaFen.SFriend GetFriend(long _lUserNo, List<BrivaFen.SFriend> _lstfriend) {
		int index = _lstfriend.FindIndex(item => item.lUserNo==_lUserNo);
		if( index == -1 ) {
			return new BrivaFen.SFriend();
		}
		return _lstfriend[index];
	}

	/// <summary>
	/// The enum value cast to int is the capacity. Adding fails both when the list already holds
	/// that many and when an entry with the same lUserNo exists, so a false result doesn't say
	/// which case occurred.
	/// </summary>
	private bool AddFriend(BrivaFen.SFriend _addFriendInfo, List<BrivaFen.SFriend> _lstfriend, BrivaFen.EFRIEND_DEFINE _type) {
		if( _lstfriend.Count < (int)_type ) {
			int index = _lstfriend.FindIndex(item => item.lUserNo==_addFriendInfo.lUserNo);
			if( index != -1 ) {
				return false;
			}
			_lstfriend.Add(_addFriendInfo);
			return true;
		}
		return false;
	}

	private bool DeleteFriend(long _lUserNo, List<BrivaFen.SFriend> _lstfriend) {
		int index = _lstfriend.FindIndex(item => item.lUserNo==_lUserNo);
		if( index == -1 ) {
			return false;
		}
		_lstfriend.RemoveAt(index);
		return true;
	}

	/// <summary>
	/// Removes only the first entry whose strUserName matches.
	/// </summary>
	private bool DeleteFriend(string strName, List<BrivaFen.SFriend> _lstfriend) {
		int index = _lstfriend.FindIndex(item => item.strUserName==strName);
		if( index == -1 ) {
			return false;
		}
		_lstfriend.RemoveAt(index);
		return true;
	}

	private bool ContainFriend(long _lUserNo, List<BrivaFen.SFriend> _lstfriend) {
		int index = _lstfriend.FindIndex(item => item.lUserNo==_lUserNo);
		if( index > -1 ) {
			return true;
		}
		return false;
	}

	// 최대 페이지 수 계산
	public int GetMyFriendTotalPage() {
		return GetTotalPage(lstMyFriend.Count);
	}

	// 페이지 수에 따른 리스트 리턴
	public List<BrivaFen.SMyFriend> GetMyFriendPage(int _iPage) {
		// 서버에 요청한 페이지가 총 페이지수보다 클경우, 0보다 작을 경우
		int iMaxPage = GetMyFriendTotalPage();
		// Same paging rule as GetFriendPage, repeated here because entries are SMyFriend and are
		// matched through sFriend.
		if( _iPage > iMaxPage  || _iPage < 1 ) {
			return null;
		}
		List<BrivaFen.SMyFriend> lst = new List<BrivaFen.SMyFriend>();
		// 페이지의 시작 인덱스 (한 페이지에 갯수를 3개로 설정했기때문에, 3을 곱한다.)
		int iStart = 3*(_iPage-1);
		// 리스트에서 시작 인덱스+갯수를 더해 리턴값에 데이터를 넣는다.
		for( int i=iStart; i<iStart+3; ++i ) {
			if( i >= lstMyFriend.Count ) {
				break;
			}
			lst.Add(lstMyFriend[i]);
		}
		return lst;
	}

	// 유저 번호로 저장되어 있는 친구 리스트인지 찾는다.
	public bool SetMyFriend(BrivaFen.SMyFriend _sMyFriendInfo) {
		// Replaces the entry in place by sFriend.lUserNo; a record not already in the list is
		// dropped and false is returned.
		int index = lstMyFriend.FindIndex(item => item.sFriend.lUserNo==_sMyFriendInfo.sFriend.lUserNo);
		if( index == -1 ) {
			return false;
		}
		lstMyFriend[index] = _sMyFriendInfo;
		return true;
	}

	// 찾는 친구의 정보 반환
	public BrivaFen.SMyFriend GetMyFriend(long _lUserNo) {
		int index = lstMyFriend.FindIndex(item => item.sFriend.lUserNo==_lUserNo);
		if( index == -1 ) {
			// Fallback record with zeroed times and an empty sFriend, so a miss is not null; the
			// stamina handlers pass it on to SetMyFriend.
			return new BrivaFen.SMyFriend() {
				sFriend = new BrivaFen.SFriend(),
				byLastSendTime = 0,
				byLastRecvTime = 0,
				byLastGameTime = 0
			};
		}
		return lstMyFriend[index];
	}

	// 찾는 친구 리스트와 함께 이 요청을 보낸 유저가 친구가 가능한지 여부 판단
	public bool AddMyFriend(BrivaFen.SMyFriend _addFriendInfo) {
		
		// The friend list is capped at 50 entries; when it is full, or the user number is already
		// present, the add is refused.
		if( lstMyFriend.Count < 50 ) {
			BrivaFen.SMyFriend addedFriend = _addFriendInfo;
			int index = lstMyFriend.FindIndex(item => item.sFriend.lUserNo==addedFriend.sFriend.lUserNo);
			if( index != -1 ) {
				return false;
			}
			lstMyFriend.Add(addedFriend);
			return true;
		}
		return false;
	}

	public bool DeleteMyFriend(long _lUserNo) {
		int index = lstMyFriend.FindIndex(item => item.sFriend.lUserNo==_lUserNo);
		if( index == -1 ) {
			return false;
		}
		lstMyFriend.RemoveAt(index);
		return true;
	}

	public bool DeleteMyFriend(string strName) {
		int index = lstMyFriend.FindIndex(item => item.sFriend.strUserName==strName);
		if( index == -1 ) {
			return false;
		}
		lstMyFriend.RemoveAt(index);
		return true;
	}

	public bool ContainMyFriend(long _lUserNo) {
		int index = lstMyFriend.FindIndex(item => item.sFriend.lUserNo==_lUserNo);
		if( index > -1 ) {
			return true;
		}
		return false;
	}

	public int GetMyFriendCount() {
		return lstMyFriend.Count;
	}

	public int GetAcceptListCount() {
		return lstAcceptFriend.Count;
	}

	public int GetRequestListCount() {
		return lstRequestFriend.Count;
	}

	public void SetSoldierList() {
    	List<SFriendSolider> lstFriend = new List<SFriendSolider>();
		for( int i=0; i<lstMyFriend.Count; ++i ) {
			// Friends whose soldier icon has iChar_PID 0 are left out, so no soldier lookup can
			// find them.
			if( lstMyFriend[i].sFriend.sSoldierIcon.iChar_PID==0 ) {
				continue;
			}
			
			SFriendSolider sSolider = new SFriendSolider ();
			sSolider.lUserNo = lstMyFriend[i].sFriend.lUserNo;
			sSolider.strName = lstMyFriend[i].sFriend.strUserName;
			sSolider.sCardInfo = PlayerCharInfo.CreateFriendSoldierInfo(lstMyFriend[i].sFriend.sSoldierIcon);
			lstFriend.Add( sSolider );
		}

		// Assigns a fresh list, so the cache is swapped in one step.
		this.lstFriendSolider = new List<SFriendSolider>(lstFriend);
	}

	public SFriendSolider GetFriendSoldier_UserNo(long _UserNo) {
		// Find returns the default SFriendSolider when nothing matches, not null, since the
		// element type is a struct.
		SFriendSolider sSolider = lstFriendSolider.Find( item => item.lUserNo == _UserNo );
		return sSolider;
	}

	public SFriendSolider GetFriendSoldier_CharPID(int _iPID) {
		SFriendSolider sSolider = lstFriendSolider.Find( item => item.sCardInfo.iCard_PID == _iPID);
		return sSolider;
	}

	public SFriendSolider GetFriendSoldier_SoliderUID(long _CardUID) {
		SFriendSolider sSolider = lstFriendSolider.Find( item => item.sCardInfo.nCard_UID == _CardUID);
		return sSolider;
	}

	public PlayerCharInfo GetFriendSoliderCard(int _iPID, long _iSoliderUID) {
		// Both the card UID and the card PID must match; on a miss, the card comes from the
		// default struct that Find returns.
		PlayerCharInfo Card = lstFriendSolider.Find( item => (item.sCardInfo.nCard_UID == _iSoliderUID && item.sCardInfo.iCard_PID ==_iPID)).sCardInfo;
		return Card;
	}

	public int GetAcceptFriendTotalPage() {
		return GetTotalPage(lstAcceptFriend.Count);
	}

	public List<BrivaFen.SFriend> GetAcceptFriendPage(int _iPage) {
		return GetFriendPage(_iPage, lstAcceptFriend);
	}

	public bool SetAcceptFriend(BrivaFen.SFriend _sFriendInfo) {
		return SetFriend(_sFriendInfo, lstAcceptFriend);
	}

	public BrivaFen.SFriend GetAcceptFriend(long _lUserNo) {
		return GetFriend(_lUserNo, lstAcceptFriend);
	}

	public bool AddAcceptFriend(BrivaFen.SFriend _addFriendInfo) {
		// Capacity is the MAX_FRIEND_WAIT_ACCEPT_CNT value, the same one AddRequestFriend uses.
		return AddFriend(_addFriendInfo, lstAcceptFriend, BrivaFen.EFRIEND_DEFINE.MAX_FRIEND_WAIT_ACCEPT_CNT);
	}

	public bool DeleteAcceptFriend(long _lUserNo) {
		return DeleteFriend(_lUserNo, lstAcceptFriend);
	}

	public bool DeleteAcceptFriend(string strName) {
		return DeleteFriend(strName, lstAcceptFriend);
	}

	public bool ContainAcceptFriend(long _lUserNo) {
		return ContainFriend(_lUserNo, lstAcceptFriend);
	}

	public int GetRequestFriendTotalPage() {
		return GetTotalPage(lstRequestFriend.Count);
	}

	public List<BrivaFen.SFriend> GetRequestFriendPage(int _iPage) {
		return GetFriendPage(_iPage, lstRequestFriend);
	}

	public bool SetRequestFriend(BrivaFen.SFriend _sFriendInfo) {
		return SetFriend(_sFriendInfo, lstRequestFriend);
	}

	public BrivaFen.SFriend GetRequestFriend(long _lUserNo) {
		return GetFriend(_lUserNo, lstRequestFriend);
	}

	public bool AddRequestFriend(BrivaFen.SFriend _addFriendInfo) {
		return AddFriend(_addFriendInfo, lstRequestFriend, BrivaFen.EFRIEND_DEFINE.MAX_FRIEND_WAIT_ACCEPT_CNT);
	}

	public bool DeleteRequestFriend(long _lUserNo) {
		return DeleteFriend(_lUserNo, lstRequestFriend);
	}

	public bool DeleteRequestFriend(string strName) {
		return DeleteFriend(strName, lstRequestFriend);
	}

	public bool ContainRequestFriend(long _lUserNo) {
		return ContainFriend(_lUserNo, lstRequestFriend);
	}

	public void Recv_Rpy_Friend_My_List(BrivaFen.Rpy_Friend_My_List rpy) {
		// Takes the reply's list object itself as the stored friend list, then rebuilds the
		// soldier cache so the lookups match the new friends.
		lstMyFriend = rpy.lstMyFriend;
		sMyMercenary = rpy.sSoldierInfo;
		SetSoldierList();
	}

	// 서버로부터 팝업창에 대한 정보 수신
	public void Recv_Rpy_Friend_Popup_List(BrivaFen.Rpy_Friend_Popup_List rpy) {
		// 현재 활성화 되어있는 팝업창에 대한 정보
		UI_FriendManager UI = MonoSingleton<PanelManager>.instance.Friend;
		// The reply's byte is cast to the request type; values other than the three handled here
		// change no state and refresh no UI.
		switch((BrivaFen.EFRIEND_REQ_TYPE)rpy.byReqType) {
		case BrivaFen.EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_WAIT_ACCEPT:		// 친구 수락 요청
			this.lstAcceptFriend = rpy.lstFriend;
			UI.RefreshTab(true);			// 팝업창 UI 갱신
			break;
		case BrivaFen.EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_WAIT_PROPOSE:		// 친구 신청 요청
			this.lstRequestFriend = rpy.lstFriend;
			UI.RefreshTab(true);			// 팝업창 UI 갱신
			break;
		case BrivaFen.EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_RANDOM:			// 랜덤으로 전달해 준 리스트중, 이미 내 친구로 등록되어 있거나 친구 수락,신청이 되어있는 플레이어는 제거한다.
			// The random list drops the player's own nickname and anyone already in the friend,
			// accept or request lists, so those lists must be current for the filter to work. The
			// result replaces lstRecommendFriend before the search tab is filled.
			string sMinNick = MonoSingleton<Info_Manager>.instance.User.sUser.strNickName;
			List<BrivaFen.SFriend> lstfriend = new List<BrivaFen.SFriend>();
			for( int i=0; i<rpy.lstFriend.Count; ++i ) {
				if( rpy.lstFriend[i].strUserName == sMinNick ) {
					continue;
				}
				if( ContainMyFriend(rpy.lstFriend[i].lUserNo) ) {
					continue;
				}
				if( ContainAcceptFriend(rpy.lstFriend[i].lUserNo) ) {
					continue;
				}
				if( ContainRequestFriend(rpy.lstFriend[i].lUserNo) ) {
					continue;
				}
				lstfriend.Add( rpy.lstFriend[i] );
			}
			this.lstRecommendFriend = lstfriend;
			UI.SetSearchTab(lstfriend);		// 검색 팝업창 UI 갱신
			UI.SetTabInfo();
			break;
		}
	}

	// 친구 관리에 대한 정보 수신 - 친구 신청
	public void Recv_Rpy_Friend_Management_Propose(BrivaFen.Rpy_Friend_Management rpy) {
		// The return value of AddRequestFriend is ignored, so a full or duplicate request list
		// stays unchanged while the user is still removed from the recommendations.
		AddRequestFriend(rpy.sMyFriend.sFriend);

		int index = lstRecommendFriend.FindIndex(item => item.lUserNo==rpy.sMyFriend.sFriend.lUserNo);
		if( index != -1 ) {
			lstRecommendFriend.RemoveAt(index);
		}
	}

	// 친구 관리에 대한 정보 수신 - 친구 수락
	public void Recv_Rpy_Friend_Management_Accept(BrivaFen.Rpy_Friend_Management rpy) {
		// The accepted user moves from the accept list to the friend list. Removal is by name, and
		// it happens even when AddMyFriend refused because the list already held 50 friends.
		AddMyFriend(rpy.sMyFriend);
		DeleteAcceptFriend(rpy.sMyFriend.sFriend.strUserName);
	}

	// 자신의 친구에게 스테미너 선물 보내기에 대한 정보 수신
	public void Recv_Rpy_Friend_Stamina_Send(BrivaFen.Rpy_Friend_Stamina_Send rpy) {
		int iCnt = rpy.lstFriendStamina.Count;
		for( int i=0; i<iCnt; ++i ) {
			// Each listed user's record is fetched, its send time is reset to 0, and it is written
			// back by user number. A user not in the friend list gets the fallback record, which
			// SetMyFriend does not add.
			BrivaFen.SMyFriend myFriend = GetMyFriend( rpy.lstFriendStamina[i].lUserNo );
			myFriend.byLastSendTime = 0;
			SetMyFriend( myFriend );
		}
	}

	// 자신의 친구로부터 스테미너 선물 수락에 대한 정보 수신
	public void Recv_Rpy_Friend_Stamina_Recv(BrivaFen.Rpy_Friend_Stamina_Recv rpy) {
		int iCnt = rpy.lstFriendStamina.Count;
		for( int i=0; i<iCnt; ++i ) {
			// Same write-back as the send handler, resetting the receive time instead.
			BrivaFen.SMyFriend myFriend = GetMyFriend( rpy.lstFriendStamina[i].lUserNo );
			myFriend.byLastRecvTime = 0;
			SetMyFriend( myFriend );
		}
	}
};
