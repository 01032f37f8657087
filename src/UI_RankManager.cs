/*
 * Panel that shows one ranking list at a time in a scroll panel and highlights the tab of the
 * current type. OpenRank stores the type in the static eNowRank. It then either requests the list
 * from the game server, whose reply comes back through Recv_Rpy_Rank_List, or uses cached data at
 * once; both paths open the panel if needed and call Refresh. Refresh reads the list for eNowRank
 * and sizes the scroll, which then calls SetCellData for each cell it shows.
 */
using System.Collections.Generic;
using BrivaFen;
using UnityEngine;

public class UI_RankManager : PanelBase, IScrollCellDataLinker
{
	[SerializeField]
	private GameObject goArenaOn;

	[SerializeField]
	private GameObject goEvolutionOn;

	[SerializeField]
	private GameObject goGuildOn;

	[SerializeField]
	private GameObject goRaid_Person_On;

	[SerializeField]
	private GameObject goRaid_Guild_On;

	[SerializeField]
	private UIScrollPanel scrollRank;

	/// <summary>
	/// The field is static so that the static entry points and the panel instance share the current
	/// type.
	/// </summary>
	private static ERANK_TYPE eNowRank;

	private List<SRank> lstRank = new List<SRank>();

	protected override void Awake()
	{
		base.Awake();
		scrollRank.InitScrollPanel(this);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		goArenaOn = null;
		goEvolutionOn = null;
		goGuildOn = null;
		goRaid_Person_On = null;
		goRaid_Guild_On = null;
		scrollRank = null;
		base.OnDestroy();
	}

	public static void OpenRank(ERANK_TYPE rank)
	{
		eNowRank = rank;
		// With no cached list, opening waits for the server reply, which finishes it.
		if (!MonoSingleton<Info_Manager>.instance.Rank.IsContainedData(eNowRank))
		{
			Singleton<NetManager_GS>.instance.Send_Req_Rank_List((byte)rank);
			return;
		}
		if (!MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.RANK))
		{
			MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.RANK, bReturn: false);
		}
		MonoSingleton<PanelManager>.instance.Rank.Refresh();
	}

	public override void OpenPanel(bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);
	}

	public static void Recv_Rpy_Rank_List()
	{
		if (!MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.RANK))
		{
			MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.RANK, bReturn: false);
		}
		MonoSingleton<PanelManager>.instance.Rank.Refresh();
	}

	protected override void CloseEvent()
	{
		scrollRank.OnClosePanel();
		// Closing drops every cached list, so the next OpenRank asks the server again.
		MonoSingleton<Info_Manager>.instance.Rank.ClearAllRankList();
	}

	public override void Refresh()
	{
		goArenaOn.SetActive(eNowRank == ERANK_TYPE.ARENA);
		goEvolutionOn.SetActive(eNowRank == ERANK_TYPE.CARD_EVOLUTION);
		goGuildOn.SetActive(eNowRank == ERANK_TYPE.GUILD);
		goRaid_Person_On.SetActive(eNowRank == ERANK_TYPE.RAID);
		goRaid_Guild_On.SetActive(eNowRank == ERANK_TYPE.RAID_GUILD_DAMAGE);
		lstRank = MonoSingleton<Info_Manager>.instance.Rank.GetRankList(eNowRank);
		// Sets only the item count; the scroll fills cells through SetCellData.
		scrollRank.SetData(lstRank.Count, 0);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Rank uI_Rank = uiCell as UI_Rank;
		// An index past the end of the list leaves the cell unchanged.
		if (uI_Rank != null && lstRank.Count > idxItem)
		{
			uI_Rank.SetRankData(eNowRank, lstRank[idxItem]);
		}
	}

	/// <summary>
	/// The tab buttons go through OpenRank, so a type with no cached list is fetched first.
	/// </summary>
	public void OnArenaRank()
	{
		OpenRank(ERANK_TYPE.ARENA);
	}

	public void OnEvolutionRank()
	{
		OpenRank(ERANK_TYPE.CARD_EVOLUTION);
	}

	public void OnGuildRank()
	{
		OpenRank(ERANK_TYPE.GUILD);
	}

	public void OnRaidPersonRank()
	{
		OpenRank(ERANK_TYPE.RAID);
	}

	public void OnRaidGuildRank()
	{
		OpenRank(ERANK_TYPE.RAID_GUILD_DAMAGE);
	}
}
