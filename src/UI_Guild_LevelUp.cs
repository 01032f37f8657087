/*
 * Popup that previews the guild's next lobby level and sends the level-up request. SetLevelUpInfo
 * reads the master data for the current level + 1 to fill the before and after labels, the
 * required points and the member cap. OnClickLevelUp checks the level cap and the donated points
 * before it sends.
 */
using UnityEngine;
using System;
using BrivaFen;

/// <summary> UI_Guild_LevelUp.csfileの作成を開始 (" << ") </summary>
public class UI_Guild_LevelUp : CachingMonoBehaviour
{
    [SerializeField]
    private UILabel Label_PrevLevel;
    [SerializeField]
    private UILabel Label_NowLevel;
    [SerializeField]
    private UILabel Label_NeedGuildPoint;
    [SerializeField]
    private UILabel Label_BuildingEffect;
    [SerializeField]
    private UILabel Label_NextLevel;

	protected override void OnDestroy()
	{
		Label_PrevLevel = null;
		Label_NowLevel = null;
		Label_NeedGuildPoint = null;
		Label_BuildingEffect = null;
		Label_NextLevel = null;

		base.OnDestroy();
	}

	public void OpenGuildLevelUp()
    {
        // The labels are filled before the popup becomes visible.
        SetLevelUpInfo();
        SetActive(true);
    }

    public void CloseGuildLevelUp()
    {
        SetActive(false);
    }

    public void SetLevelUpInfo()
    {
        SMyGuild mySGuild = Info_Manager.instance.Guild.GetMyGuildInfo();
        // This is the entry for the next level, not the current one: at level 3 it is level 4's
        // entry, whose iNeedPoint and iMaxMember are displayed.
        Info_Guild.Master_GuildLevel mGuildLevel = Info_Manager.instance.Guild.GetGuildInfo_Level(mySGuild.sGuild.byLobby_Level+1);
        string ChangeLevel = Info_String.FormatLevelString(mySGuild.sGuild.byLobby_Level + 1);

        Label_PrevLevel.text = Info_String.FormatLevelString(mySGuild.sGuild.byLobby_Level);
        Label_NowLevel.text = ChangeLevel;
        Label_NeedGuildPoint.text = mGuildLevel.iNeedPoint.ToString();
        Label_NextLevel.text = string.Format("{0} {1}", ChangeLevel, Info_Manager.instance.String.GetString("Guild50"));
		Info_Manager.instance.String.SetLabel(Label_BuildingEffect, string.Format(Info_Manager.instance.String.GetString("Toast66"), mGuildLevel.iMaxMember));
    }

    public void OnClickLevelUp()
    {
        SMyGuild mySGuild = Info_Manager.instance.Guild.GetMyGuildInfo();
        Info_Guild.Master_GuildLevel mGuildLevel = Info_Manager.instance.Guild.GetGuildInfo_Level(mySGuild.sGuild.byLobby_Level + 1);

        // The cap check comes first, so at max level the point check is never reached.
        if(Info_Manager.instance.Guild.GetGuildMaxLevel() <= mySGuild.sGuild.byLobby_Level)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast65", 0.5f);
            return;
        }

        // Example: needing 500 points with 400 donated shows the shortage toast and sends nothing.
        // After a request, refreshing the popup is left to Recv_Rpy_Guild_Levelup.
        if(mySGuild.lGuildDonate < mGuildLevel.iNeedPoint)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast62", 0.5f);
            return;
        }

        Singleton<NetManager_GS>.instance.Send_Req_Guild_Levelup((byte)EGUILD_LEVEL_TYPE.EGUILD_LEVEL_TYPE_LOBBY);
    }
}	// UI_Guild_LevelUp.csfileの終了 (" >> ")
