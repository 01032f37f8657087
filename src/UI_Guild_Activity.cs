/*
 * Shows guild members' activity in a draggable scroll list that can be sorted four ways, one per
 * tab. OpenActivityTab turns the panel on and rebuilds lstGuildMemberInfo by pairing each activity
 * record with its member record. It then selects the first tab. SetTabButton stores the chosen tab
 * in eNowTab, highlights it, sorts the shared list and then either initializes or refreshes the
 * scroll. The item callback reads lstGuildMemberInfo by index, so the list must be filled and
 * sorted before the scroll draws.
 */
using UnityEngine;
using System.Collections.Generic;

public class	UI_Guild_Activity : CachingMonoBehaviour
{
	#region Serialized Private Variables.
	[SerializeField] UIDraggablePanel2		Scroll_MemberActivity;		// 길드 멤버 목록
	[SerializeField] UI_Guild_MemberInfo	Guild_MemeberInfo_Prefab;
	GameObject								_goPrefab;

	/// <summary>
	/// The values double as indexes into lstTab, so lstTab needs at least END (4) entries in this
	/// order; END is the count, not a tab.
	/// </summary>
	enum	EGUILD_ACTIVITY_TAB : byte
	{
		ELAST_TIME,
		EPOINT_WEEKLY,
		EPOINT_TOTAL,
		EDONATE_COUNT,
		END,
	}
	EGUILD_ACTIVITY_TAB	eNowTab;

	[SerializeField] List<SGUILD_ACTIVITY_TAB>	lstTab = new List<SGUILD_ACTIVITY_TAB>();	// 길드 활동 Tab 리스트
	[System.Serializable] struct	SGUILD_ACTIVITY_TAB
	{
		public GameObject	gTab;
		public GameObject	gSelected;
		public UIWidget		sWidget;
	}
	List<SGUILD_MEMBERINFO>	lstGuildMemberInfo = new List<SGUILD_MEMBERINFO>();
	public struct SGUILD_MEMBERINFO
	{
		public BrivaFen.SGuildMember		sTotalInfo;
		public BrivaFen.SMemberActivity	sActivityInfo;
	}
	#endregion

	protected override void OnDestroy()
	{
		Scroll_MemberActivity = null;	Guild_MemeberInfo_Prefab = null;	_goPrefab = null;

		Util.ListDeleteAll(lstTab);
		Util.ListDeleteAll(lstGuildMemberInfo);

		base.OnDestroy();
	}

	public void OpenActivityTab()
	{
		//	스크롤 화면 연결
		SetActive(true);
		eNowTab = EGUILD_ACTIVITY_TAB.ELAST_TIME;
		SetGuildMemberInfoList();
		SetTabButton(lstTab[(int)eNowTab].gTab);
	}

	public void CloseThisTab()
	{
		SetActive(false);
	}

	/// <summary>
	/// Joins each activity record to its member record by lUserNo, so the result can be shorter
	/// than the activity list.
	/// </summary>
	void	SetGuildMemberInfoList()
	{
		List<BrivaFen.SMemberActivity> lstGuildMemberList = MonoSingleton<Info_Manager>.instance.Guild.GetGuildActivityList();
		lstGuildMemberInfo.Clear();

		for( int i = 0; i < lstGuildMemberList.Count; i++ )
		{
			SGUILD_MEMBERINFO sUserInfo = new SGUILD_MEMBERINFO();
			sUserInfo.sActivityInfo = lstGuildMemberList[i];
			sUserInfo.sTotalInfo = MonoSingleton<Info_Manager>.instance.Guild.GetGuildMember(sUserInfo.sActivityInfo.lUserNo);

			// A member lookup that comes back with lUserNo 0 is skipped.
			if( sUserInfo.sTotalInfo.lUserNo != 0 )
			{
				lstGuildMemberInfo.Add(sUserInfo);
			}
		}
	}

	void	SortMemberList()
	{
		// Every tab sorts in descending order: the comparer returns 1 when front is smaller, so
		// login times 100 and 200 end up as 200, 100. List.Sort is not stable, so ties may land in
		// any order.
		lstGuildMemberInfo.Sort((SGUILD_MEMBERINFO _front, SGUILD_MEMBERINFO _back) =>
		{	
			switch(eNowTab)
			{
				case EGUILD_ACTIVITY_TAB.EDONATE_COUNT :
					if( _front.sTotalInfo.iTotal_Donate_TryCnt < _back.sTotalInfo.iTotal_Donate_TryCnt )
					{
						return 1;
					}
					else if ( _front.sTotalInfo.iTotal_Donate_TryCnt > _back.sTotalInfo.iTotal_Donate_TryCnt )
					{
						return -1;
					}
					else
					{
						return 0;
					}
				case EGUILD_ACTIVITY_TAB.ELAST_TIME :
					if( _front.sTotalInfo.lLogin_Time < _back.sTotalInfo.lLogin_Time )
					{
						return 1;
					}
					else if ( _front.sTotalInfo.lLogin_Time > _back.sTotalInfo.lLogin_Time )
					{
						return -1;
					}
					else
					{
						return 0;
					}
				case EGUILD_ACTIVITY_TAB.EPOINT_TOTAL :
					if( _front.sTotalInfo.lSum_MyDonate < _back.sTotalInfo.lSum_MyDonate )
					{
						return 1;
					}
					else if ( _front.sTotalInfo.lSum_MyDonate > _back.sTotalInfo.lSum_MyDonate )
					{
						return -1;
					}
					else
					{
						return 0;
					}
				// The weekly sort reads the activity record's lDonate, while the total sort reads
				// the member record's lSum_MyDonate.
				case EGUILD_ACTIVITY_TAB.EPOINT_WEEKLY :
					if( _front.sActivityInfo.lDonate < _back.sActivityInfo.lDonate )
					{
						return 1;
					}
					else if ( _front.sActivityInfo.lDonate > _back.sActivityInfo.lDonate )
					{
						return -1;
					}
					else
					{
						return 0;
					}
			}
			return 0;
		});
	}

	void	SetMemberScroll()
	{
		// On the first call the prefab's GameObject is cached and hidden; each item is switched on
		// in the callback instead.
		if( _goPrefab == null )
		{
			_goPrefab = Guild_MemeberInfo_Prefab.gameObject;
			_goPrefab.SetActive(false);
		}
		// Init runs only while the scroll holds no items; later calls pass only the new count to
		// RefreshItem.
		if( Scroll_MemberActivity.GetListCount() == 0 )
		{
			Scroll_MemberActivity.Init(_goPrefab, lstGuildMemberInfo.Count , delegate(UIListItem _item,int _iIndex)
			{
				//	Setting Member Info
				if( lstGuildMemberInfo.Count > _iIndex )
				{
					_item.Target.SetActive(true);

					UI_Guild_MemberInfo	itemInfo = _item.Target.GetComponent<UI_Guild_MemberInfo>();
					itemInfo.SetMemberInfo(lstGuildMemberInfo[_iIndex]);
				}
			});
		}
		else 
		{
			Scroll_MemberActivity.RefreshItem(lstGuildMemberInfo.Count);
		}
	}

	/// <summary>
	/// A GameObject that matches no tab dims every tab and leaves eNowTab as it was, so the list is
	/// re-sorted by the previous tab.
	/// </summary>
	public void	SetTabButton(GameObject _TabObject)
	{
		for( int i = 0; i < (int)EGUILD_ACTIVITY_TAB.END; i++)
		{
			if( _TabObject == lstTab[i].gTab )
			{
				eNowTab = (EGUILD_ACTIVITY_TAB)i;
				lstTab[i].sWidget.alpha = 1f;
				lstTab[i].gSelected.SetActive(true);
			}
			else
			{
				// Unselected tabs drop to 0.7 alpha and hide their selected marker.
				lstTab[i].sWidget.alpha = 0.7f;
				lstTab[i].gSelected.SetActive(false);
			}
		}
		SortMemberList();
		SetMemberScroll();
	}
}
