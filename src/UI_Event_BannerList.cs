/*
 * Lists current events as banners in a scroll panel, and registers itself as the panel's cell data
 * linker in Awake. OpenBannerListTab takes the event list from the owning UI_Event_Panel, preloads
 * banner textures for as many events as the panel can show at once, then sets the cell count.
 * SetCellData then gives each cell its SEvent by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;

public class UI_Event_BannerList : CachingMonoBehaviour, IScrollCellDataLinker
{
	public enum EBANNER_TYPE : byte
	{
		ATTENDANCE,
		CARD,

		/// <summary>
		/// END marks an event type with no banner layout.
		/// </summary>
		END,
	};

	#region Remote
	[SerializeField]
	private UI_Event_Panel				Event;
	#endregion

	#region Local
	[SerializeField]
	private UIScrollPanel				scroll_Event;

	#endregion



	#region Function
	private void Awake()
	{
		scroll_Event.InitScrollPanel(this);
	}

	protected override void OnDestroy()
	{
		scroll_Event = null;
        base.OnDestroy();
	}



	#region Public Method
	public void OpenBannerListTab()
	{
		// 여기에서 스크롤을 초기화 시킵니다. 스크롤 갯수, 스크롤 초기화
		lstShowEvent = Event.GetEventData();
		SetActive(true);

        int i = 0;
        // For example, 10 events with 4 visible cells preload only the first 4 banners.
        int max = scroll_Event.visibleCellMaxCount;
        var linker = scroll_Event.asyncTextureLinker;

        foreach (var elem in lstShowEvent)
        {
            if (i >= max)
                break;

            linker.PreloadEventBanner(elem.byEventType);
            ++i;
        }
        // The cell count is set after the preloads are started.
        scroll_Event.SetData(lstShowEvent.Count);
    }

	public void CloseTab()
	{
        scroll_Event.OnClosePanel();
        SetActive(false);
	}
	#endregion

	#region Private Method
	/// <summary>
	/// Starts empty and is replaced on every open.
	/// </summary>
	private List<SEvent> lstShowEvent = new List<SEvent>();
	#endregion
	#endregion


	#region Interface Method
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Event_Banner targetObject = uiCell as UI_Event_Banner;

		if (targetObject == null)
		{
			return;
		}

		// Indexes outside the current list leave the cell unchanged.
		if (lstShowEvent != null && idxItem >= 0 && idxItem < lstShowEvent.Count)
		{
			targetObject.SetEventBanner(lstShowEvent[idxItem]);
		}
	}
	#endregion
}
