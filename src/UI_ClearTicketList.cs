/*
 * Popup that lists clear-ticket results. Create loads the popup prefab under a parent.
 * SetClearTicketList clones one UI_ClearTicket slot per result, gives each an even share of the
 * total exp and gold, and then Reposition stacks the slots downward from the panel's top.
 * OnClosePopup destroys the slots and resets the panel's position and clip offset so the next fill
 * starts fresh.
 */
using UnityEngine;

using System.Collections.Generic;
using BrivaFen;

public class UI_ClearTicketList : CachingMonoBehaviour
{
	[SerializeField]
	private UIPanel ClearTicketList;

	//전투결과 슬롯을 만들 프리팹
	[SerializeField]
	private GameObject _prefabClearTicket;

	private float _resultSlotSY = 150f;	//결과슬롯들의 기준이 된 상단 Y값

	//전투결과 슬롯을 관리하기 위한 용도의 오브젝트
	private List<UI_ClearTicket> _lstClearTicketReward = new List<UI_ClearTicket>();

	//static 생성 메서드.
	public static UI_ClearTicketList Create(GameObject goParent)
	{
		UI_ClearTicketList ui = null;
		GameObject rscClearTicketPopup = SR_Global.Resource_Load("Prefab/UI/Lobby/Popup/UIClearTicketPopup", true) as GameObject;
		GameObject instClearTicketPopup = NGUITools.AddChild(goParent, rscClearTicketPopup);
		ui = instClearTicketPopup.GetComponent<UI_ClearTicketList>();
		return ui;
	}

	private void Awake()
	{
		// The slot prefab is a disabled template. Each clone is activated by its own Init.
		_prefabClearTicket.SetActive(false);

		// The stacking origin is half the panel height, for example 300 for a 600-high panel.
		this._resultSlotSY = ClearTicketList.height * 0.5f;
	}

	protected override void OnDestroy()
	{
		ClearTicketList = null;
		_prefabClearTicket = null;

		_lstClearTicketReward.Clear();
		_lstClearTicketReward = null;

		base.OnDestroy();
	}

	public void SetClearTicketList(int cntClearTicket, int iGoldTotal, int iExpTotal, List<Info_Item.Item_ClearTicketResult> lstClearTicketResult)
	{
		//연출을 위한 리스트
		int count = lstClearTicketResult.Count;

		//경험치와 골드는 스테이지별 +(cntiGoldTotal / (cntClearTicket)) 증가된다.
		int iGoldPerStage = iGoldTotal / (cntClearTicket);
		int iExpPerStage = iExpTotal / (cntClearTicket);

		GameObject goSlotsParent = ClearTicketList.cachedGameObject;

		for (int i = 0; i < count; i++)
		{
			GameObject goSlot = NGUITools.AddChild(goSlotsParent, _prefabClearTicket);
			UI_ClearTicket uiClearTicket = goSlot.GetComponent<UI_ClearTicket>();

			// The index is 1-based, so only the last result matches count and gets the last-slot
			// display.
			uiClearTicket.Init(i + 1, count, iExpPerStage, iGoldPerStage, lstClearTicketResult[i]);

			_lstClearTicketReward.Add(uiClearTicket);
		}

        Reposition();
    }


    public void Reposition()
    {
        if(_lstClearTicketReward.Count > 0)
        {
            //슬롯의 시작 Y위치
            float fCurPos_Y = _resultSlotSY - _lstClearTicketReward[0].SlotHeight * 0.5f;

            //슬롯 오브젝트들에게 y값을 부여한다.
            /*
			 * 	SetPosition 내부에서 슬롯의 높이 더해줌
			 * */
            foreach (UI_ClearTicket lstIns in _lstClearTicketReward)
            {
                lstIns.SetPosition(ref fCurPos_Y);
            }
		}
    }

	private void DeleteAll()
	{
		if (_lstClearTicketReward == null)
			return;

		foreach(UI_ClearTicket ui in _lstClearTicketReward)
			Destroy(ui.cachingGO);

		// Emptied after destroying, so Reposition and the next fill never touch destroyed slots.
		_lstClearTicketReward.Clear();
	}

	public void OnClosePopup()
	{
		DeleteAll();

		//원위치로 되돌린다.
		ClearTicketList.cachedTransform.localPosition = Vector3.zero;
		ClearTicketList.clipOffset = Vector2.zero;
	}

}
