/*
 * Guild members tab. It builds a sorted copy of all guild members, shows the notice and the member
 * count against the lobby level's cap, and feeds the rows to the scroll. The list is rebuilt on
 * every open and Refresh and cleared on close. That way the base Refresh compares the panel
 * against freshly gathered data.
 */
using UnityEngine;
using System.Collections.Generic;
using BrivaFen;

public class UI_Guild_Main_Tab_Members : UI_Guild_Main_Tab
{
	#region Private Variables - Serialized
	[SerializeField]	UILabel				Label_Notice;
	[SerializeField]	UILabel				Label_GuildMember;
	#endregion

	#region Members & Optimizations
	public		struct SGuildMemberItem
	{
		public			SGuildMember		sMemberInfo;
	}
	/// <summary>
	/// The index order here is the row order in the scroll.
	/// </summary>
	List<SGuildMemberItem>	lstGuildMemeber = new List<SGuildMemberItem>();		// 길드원 스크롤 관련 리스트
	#endregion



	#region UI_Guild_Main_Tab
	protected override void OnDestroy()
	{
		Label_Notice = null;	Label_GuildMember = null;

		Util.ListDeleteAll(lstGuildMemeber);
		lstGuildMemeber = null;

		base.OnDestroy();
	}

	protected override int getScrollDataCount()
	{
		return (lstGuildMemeber == null ? 0 : lstGuildMemeber.Count);
	}

	protected override void onOpenTab()
	{
		RefreshGuildInfo();
		_uiScrollPanel.SetData(lstGuildMemeber.Count, -1, false);
	}

	protected override void onCloseTab()
	{
		// Cleared so the count is 0 until the tab is opened again.
		lstGuildMemeber.Clear();
	}

	protected override void setSlotData(UIScrollCell uiCell, int idxItem)
	{
		UI_Guild_Main_Slot_Member ui = uiCell as UI_Guild_Main_Slot_Member;
		if (ui == null)
		{
			return;
		}

		if (idxItem >= 0 && idxItem < lstGuildMemeber.Count)
		{
			ui.SetMemberInfo(lstGuildMemeber[idxItem]);
		}
	}

	public override void Refresh()
	{
		RefreshGuildInfo();
		base.Refresh();
	}

	public override void RefreshNotice()
	{
		SMyGuild guildInfo = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
		Label_Notice.text = guildInfo.sGuild.strGuildNotice;
	}
	#endregion

	void RefreshGuildInfo()
	{
		SMyGuild guildInfo = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();

		/**
		*	Info Setting
		*/
		Info_Guild.Master_GuildLevel sGuildLvInfo = MonoSingleton<Info_Manager>.instance.Guild.GetGuildInfo_Level(guildInfo.sGuild.byLobby_Level);

		RefreshNotice();			// Notice
		GatherGuildMembers();		// 길드원 명단 정렬하기
		// For example, 12 members under a cap of 20 shows "… : 12/20"; the "Guild19+" part goes
		// through SetLabel's string handling.
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_GuildMember, string.Format("Guild19+ : {0}/{1}", lstGuildMemeber.Count, sGuildLvInfo.iMaxMember));
	}

	void GatherGuildMembers()
	{
		lstGuildMemeber.Clear();

		List<SGuildMember> GuildMemberInfoList = MonoSingleton<Info_Manager>.instance.Guild.GetGuildMemberListAll();
		// A null list leaves the members empty with a count of 0.
		if (GuildMemberInfoList == null)
		{
			return;
		}

		for (int i = 0; i < GuildMemberInfoList.Count; ++i)
		{
			SGuildMemberItem sMemberInfo = new SGuildMemberItem();
			sMemberInfo.sMemberInfo = GuildMemberInfoList[i];
			lstGuildMemeber.Add(sMemberInfo);
		}

		// 정렬
		lstGuildMemeber.Sort(delegate(SGuildMemberItem a, SGuildMemberItem b)
		{
			if (a.sMemberInfo.byMemberType == b.sMemberInfo.byMemberType)
			{
				if (a.sMemberInfo.byUserLevel > b.sMemberInfo.byUserLevel)
					return -1;
				else if (a.sMemberInfo.byUserLevel < b.sMemberInfo.byUserLevel)
					return 1;
				return 0;
			}

			byte byCompareType = 1;		// 마스터
			if (a.sMemberInfo.byMemberType == byCompareType)
				return -1;
			else if (b.sMemberInfo.byMemberType == byCompareType)
				return 1;

			return 0;
		});
	}
}
