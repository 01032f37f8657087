/*
 * Lists the raid's recommended deck entries in a scroll panel, one UI_RecommendDeck_Icon per entry
 * of Info_Raid.lst_RecommendRaidDeck. OpenRecommendDeck activates the object and sizes the panel
 * to that list, and SetCellData fills each cell by index.
 */
using UnityEngine;

public class UI_RecommendDeck : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField] UIScrollPanel scrollPanel;
	void Awake()
	{
		scrollPanel.InitScrollPanel( this );
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		scrollPanel.OnClosePanel();
		scrollPanel = null;
	}

	public override void SetActive(bool bActive)
	{
		// Deactivating also closes the scroll panel before the base SetActive runs.
		if(bActive == false)
		{
			scrollPanel.OnClosePanel();
		}
		base.SetActive(bActive);
	}

	public void OpenRecommendDeck()
	{
		SetActive(true);
		Info_Raid raidinfo = Info_Manager.instance.Raid;
		scrollPanel.SetData( raidinfo.lst_RecommendRaidDeck.Count, -1, true );
	}

	public void CloseRecommendDeck()
	{
		SetActive(false);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
        if( uiCell == null )
			return;

		UI_RecommendDeck_Icon icon = uiCell as UI_RecommendDeck_Icon;
		Info_Raid raidinfo = Info_Manager.instance.Raid;
		if(raidinfo.lst_RecommendRaidDeck.Count > idxItem)
		{
			icon.SetDeckIcon( raidinfo.lst_RecommendRaidDeck[idxItem] );
		}
	}
}
