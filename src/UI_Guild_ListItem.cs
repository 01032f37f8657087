/*
 * One row of the guild list. It shows the master's icon and frame, the guild's level, name, notice
 * and join requirement, and its buff icons, and it sends a join request on click. The buff slots
 * are created once per row and reused as the scroll recycles the row for other guilds.
 */
using UnityEngine;
using System.Collections.Generic;
using BrivaFen;


/// <summary> UI_Guild_ListItem.csfileの作成を開始 (" << ") </summary>
public class UI_Guild_ListItem : cUIScrollListBase
{
	[SerializeField]
	private UITexture Tex_Icon;
	[SerializeField]
	private UITexture Tex_Frame;
    [SerializeField]
    private UILabel Label_GuildLevel;
    [SerializeField]
    private UILabel Label_GuildName;
    [SerializeField]
    private UILabel Label_GuildNotice;
    [SerializeField]
    private UILabel Label_Require;
    [SerializeField]
    private UILabel Label_RequireValue;

	[SerializeField] private FlexibleList2D _uiGuildBuffList;

	private SGuild sGuildInfo;
	/// <summary>
	/// Filled by onCreateBuffIcon as FlexibleList2D creates each slot.
	/// </summary>
	private System.Collections.Generic.List<UI_Guild_ListItem_BuffIcon> _lstBuffIcon = new System.Collections.Generic.List<UI_Guild_ListItem_BuffIcon>();

	private void OnDestroy()
	{
		Tex_Icon = null;
		Tex_Frame = null;
		Label_GuildLevel = null;
		Label_GuildName = null;
		Label_GuildNotice = null;
		Label_Require = null;
		Label_RequireValue = null;
		_uiGuildBuffList = null;

		_lstBuffIcon.Clear();
		_lstBuffIcon = null;
	}

	private void InitBuffIconList()
	{
		// A non-empty list means the slots already exist, so repeated SetGuildListItem calls
		// create no more.
		if (_lstBuffIcon.Count > 0) return;

		int buffCount = MonoSingleton<Info_Manager>.instance.Guild.GetGuildBuffCount();
		if (buffCount <= 0) return;

		_uiGuildBuffList.Create(buffCount, onCreateBuffIcon);
	}

	private void onCreateBuffIcon(int i, GameObject go)
	{
		UI_Guild_ListItem_BuffIcon script = go.GetComponent<UI_Guild_ListItem_BuffIcon>();
		_lstBuffIcon.Add(script);
	}

	public void SetGuildListItem(SGuild info)
    {
        sGuildInfo = info;

		IconUtil.SetCharIconWithFrame(Tex_Icon, sGuildInfo.iMaster_PID_CharIcon, Tex_Frame, sGuildInfo.iMaster_PID_FrameIcon);
        Label_GuildLevel.text = Info_String.FormatLevelString(sGuildInfo.byLobby_Level);
        Label_GuildName.text = sGuildInfo.strGuildName;
        Label_GuildNotice.text = sGuildInfo.strGuildNotice;
        Label_Require.text = Info_Manager.instance.Guild.GetGuildRequire(sGuildInfo.byJoinType);

		Info_Manager.instance.String.SetLabel(Label_RequireValue, string.Format("{0}+{1}", "Unit16", sGuildInfo.byJoinLimit_Level));

		InitBuffIconList();

		System.Collections.Generic.List<SGuild_Buff> lst = info.lst_GuildBuff;
		int utilSpriteCount = _lstBuffIcon.Count;
		int sGuildBuffCount = lst.Count;
		// Example: 4 slots and 2 buffs set slots 0–1 and hide slots 2–3; with 6 buffs, only the
		// first 4 are shown.
		int activeSpriteCount = Mathf.Min(utilSpriteCount, sGuildBuffCount);

		for (int i = 0; i < activeSpriteCount; ++i)
		{
			_lstBuffIcon[i].SetBuffIcon(lst[i]);
		}

		for (int i = activeSpriteCount; i < utilSpriteCount; ++i)
		{
			_lstBuffIcon[i].SetActive(false);
		}
	}

    public void OnClickRequest()
    {
        // Example: a limit of 30 with player level 25 shows a toast and sends no request; equal
        // levels pass.
        if (sGuildInfo.byJoinLimit_Level > Info_Manager.instance.User.GetLevel())
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast46", 0.5f);
            return;
        }

        Singleton<NetManager_GS>.instance.Send_Req_Guild_Join(sGuildInfo.lGuildNo);
    }
}	// UI_Guild_ListItem.csfileの終了 (" >> ")
