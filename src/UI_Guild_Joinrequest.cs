/*
 * Shows a guild's pending join requests in a recycled scroll list, with the member and request
 * counts. Each call to OpenJoinRequestTab reloads the waiting list from the guild info and then
 * builds or refreshes the scroll.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BrivaFen;


/// <summary> UI_Guild_Joinrequest.csfileの作成を開始 (" << ") </summary>
public class UI_Guild_Joinrequest : CachingMonoBehaviour
{
    [SerializeField]
    private UILabel Label_GuildMember;
    [SerializeField]
    private UILabel Label_RequestCount;
    [SerializeField]
    private UIDraggablePanel2 Scroll_Request;
    [SerializeField]
    private GameObject gGuild_Request_Prefab;

    List<SGuildMember> lstJoinRequest = new List<SGuildMember>();

	protected override void OnDestroy()
	{
		Label_GuildMember = null;
		Label_RequestCount = null;
		Scroll_Request = null;
		gGuild_Request_Prefab = null;
		Util.ListDeleteAll(lstJoinRequest);

		base.OnDestroy();
	}

	public void OpenJoinRequestTab()
    {
        SetActive(true);

        // The field is replaced, not edited. The scroll callback reads the field, so rows that
        // already exist see the new list on refresh.
        lstJoinRequest = Info_Manager.instance.Guild.GetGuildMemberList((byte)EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_JOIN_WAIT);
        int iRequestCount = Info_Manager.instance.Guild.GetAllGuildMemberCount();

		Info_Guild.Master_GuildLevel masterInfo = Info_Manager.instance.Guild.GetGuildInfo_Level(Info_Manager.instance.Guild.GetMyGuildInfo().sGuild.byLobby_Level);
		int iMaxMember = masterInfo.iMaxMember;
		// Shows the current member count over the maximum for the guild's lobby level.
		Info_Manager.instance.String.SetLabel(Label_GuildMember, string.Format("{0}+ : {1}/{2}", "Guild19",iRequestCount,iMaxMember));
        Info_Manager.instance.String.SetLabel(Label_RequestCount, string.Format("{0}+ : {1}", "Guild45", lstJoinRequest.Count));

        SetRequestScroll();
    }

    public void CloseThisTab()
    {
        SetActive(false);
    }

    private void SetRequestScroll()
    {
        // An empty scroll is built once with Init, and later calls only use RefreshItem with the
        // new count. With zero requests and no rows yet, nothing is built.
        int count = Scroll_Request.GetListCount();

        if (count == 0)
        {
			if (0 == lstJoinRequest.Count)
				return;

			Scroll_Request.Init(gGuild_Request_Prefab, lstJoinRequest.Count, (_item, _iIndex) =>
            {
                // Skips indexes past the end of the list.
                if (_iIndex < lstJoinRequest.Count)
                {
                    var script = _item.Target.GetComponent<UI_Guild_MemberInfo>();
                    script.SetRequestInfo(lstJoinRequest[_iIndex]);
                }
            });
        }
        else
            Scroll_Request.RefreshItem(lstJoinRequest.Count);
    
	}
}	// UI_Guild_Joinrequest.csfileの終了 (" >> ")
