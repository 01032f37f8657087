/*
 * Lays out up to five mail reward slots in a row centred on x = 0. Awake builds the slot pool from
 * the serialized prefab and measures the stride. SetRewardItem drops empty rewards, places the
 * rest from left to right and hides the unused slots.
 */
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;

public class UI_Mail_RewardItemList : CachingMonoBehaviour
{
    private const int MAX_APPEND_ITEM = 5;

    #region Members
    [SerializeField]
    private UI_Mail_RewardItem _prefab = null;

    private List<UI_Mail_RewardItem> _lstSlot = default;


    [SerializeField]
    private int _itemGap = 10;

    private int _iItemWidth = 0;
    /// <summary>
    /// The stride is the item width plus the gap; half a stride is the extra offset that centres an
    /// even count.
    /// </summary>
    private int _iStrideX = 0;
    private int _iHalfStrideX = 0;

    #endregion //Members

    #region MonoBehaviour

    private void Awake()
    {
        if (_prefab != null)
        {
            _iItemWidth = _prefab.Width;

            _iStrideX = _iItemWidth + _itemGap;
            _iHalfStrideX = _iStrideX >> 1;

            _lstSlot = new List<UI_Mail_RewardItem>();

			_prefab.SetActive(false);
			// The prefab instance itself becomes slot 0, and four clones parented under this
			// transform complete the five slots.
			_lstSlot.Add(_prefab);

			Transform trParent = cachingTR;
			UI_Mail_RewardItem item;
            for (int i = 1; i < MAX_APPEND_ITEM; i++)
            {
				item = Instantiate<UI_Mail_RewardItem>(_prefab);
				item.SetParent(trParent, false);

				_lstSlot.Add(item);
			}
		}
    }

    protected override void OnDestroy()
    {
        _prefab = null;
        
        if (_lstSlot != null)
        {
            _lstSlot.Clear();
            _lstSlot = null;
        }
        base.OnDestroy();
    }

    #endregion //MonoBehaviour
    #region Public

    public void SetRewardItem(List<SAppendItem> lstItem)
    {
        if (_lstSlot == null)
            return;

        List<SAppendItem> lstNewItem = new List<SAppendItem>();

        int iCount2 = lstItem.Count;
        SAppendItem item;
        for (int i = 0; i < iCount2; i++)
        {
            item = lstItem[i];
            // A reward is skipped when neither its ID nor its quantity is positive; rewards beyond
            // the fifth are dropped by the Min below.
            if (0 < item.iAdd_PID || 0 < item.iAdd_Qty)
            {
                lstNewItem.Add(item);
            }
        }

        int iSlotCount = _lstSlot.Count;
        int iPrepareCount = UnityEngine.Mathf.Min(lstNewItem.Count, iSlotCount);

        int iStartX = 0;
        // Example: width 80 and the default gap 10 give a stride of 90. Three items start at -90
        // (positions -90, 0, 90). Four items start at -45 - 90 = -135 (positions -135, -45, 45,
        // 135). A single item stays at 0.
        if (1 < iPrepareCount)
        {
            int iSlotCountHarf = iPrepareCount;

            if ((iPrepareCount & 1) == 0)
            {
                iStartX -= _iHalfStrideX;
                iSlotCountHarf--;
            }

            if (0 < iSlotCountHarf)
                iStartX -= (iSlotCountHarf >> 1) * _iStrideX;
        }

        for (int i = 0; i < iPrepareCount; i++)
        {
            _lstSlot[i].SetRewardIcon(lstNewItem[i], iStartX);
            iStartX += _iStrideX;
        }

        for (int i = iPrepareCount; i < iSlotCount; i++)
            _lstSlot[i].SetActive(false);
    }

	#endregion //PubliC
}
