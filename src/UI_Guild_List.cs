/*
 * Pages through the guild list in a recycled scroll. The guild info caches each page. When paging,
 * a cached page is drawn at once and a missing page is requested from the server, and that branch
 * does not redraw here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BrivaFen;

/// <summary> UI_Guild_List.csfileの作成を開始 (" << ") </summary>
public class UI_Guild_List : CachingMonoBehaviour
{
	[SerializeField]
	private UILabel Label_Page;
    [SerializeField]
    private UIDraggablePanel2 Scroll_GuildList;
    [SerializeField]
    private UI_Guild_ListItem Guild_ListItem_Prefab;

    private GameObject _goPrefab;

    int iCurPage = 0;

    List<SGuild> lstGuild = new List<SGuild>();

	protected override void OnDestroy()
	{
		Label_Page = null;
		Scroll_GuildList = null;
		Guild_ListItem_Prefab = null;
		_goPrefab = null;
		Util.ListDeleteAll(lstGuild);

		base.OnDestroy();
	}

	public void OpenGuildListTab(int iPage = 0)
    {
        // Opening always resets to the first page.
        iCurPage = 0;
        SetGuildListScroll(iCurPage);
        SetActive(true);

    }

    public void SetGuildListScroll(int iPage)
    {
        // The template item is taken once and hidden so it never appears itself; the callback
        // activates each built row.
        if (_goPrefab==null)
        {
            _goPrefab = Guild_ListItem_Prefab.gameObject;
            _goPrefab.SetActive(false);
        }

        iCurPage = iPage;
        // The page label is 1-based: iCurPage 0 shows "1".
        Label_Page.text = (iCurPage + 1).ToString();

        lstGuild = Info_Manager.instance.Guild.GetGuildList(iCurPage);

        // A page with no cached list empties the scroll.
        if (lstGuild == null)
        {
            Scroll_GuildList.RemoveAll();
            return;
        }

        if (Scroll_GuildList.GetListCount() == 0)
        {
            Scroll_GuildList.Init(_goPrefab, lstGuild.Count, (_item, _iIndex) =>
            {
                if ((int)_iIndex < lstGuild.Count)
                {
                    _item.Target.SetActive(true);

                    var itemList = _item.Target.GetComponent<UI_Guild_ListItem>();
                    itemList.SetGuildListItem(lstGuild[(int)_iIndex]);
                }
            });
        }
        else
        {
            Scroll_GuildList.RefreshItem(lstGuild.Count);
        }
    }

    public void OnClickPagePrev()
    {
        if (iCurPage > 0)
        {
            iCurPage--;
            Send_Req_Guild_List();
        }
    }

    /// <summary>
    /// There is no upper bound here; a page past the end leads to a server request, and iCurPage
    /// has already advanced.
    /// </summary>
    public void OnClickPageNext()
    {
        iCurPage++;
        Send_Req_Guild_List();
    }

    private void Send_Req_Guild_List()
    {
        // Only a missing page is requested; SetGuildListScroll is not called in that branch.
        if (Info_Manager.instance.Guild.GetGuildList(iCurPage) == null)
        {
            Singleton<NetManager_GS>.instance.Send_Req_Guild_List(iCurPage);
        }
        else
        {
            SetGuildListScroll(iCurPage);
        }
    }
}	// UI_Guild_List.csfileの終了 (" >> ")
