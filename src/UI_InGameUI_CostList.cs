/*
 * Builds and updates a fixed row of MAX_COST cost pips. Init creates them from left to right.
 * SetCost then marks each pip as filled, empty or hidden from the current and maximum cost,
 * playing the add effect only on newly gained pips.
 */
using UnityEngine;

public class UI_InGameUI_CostList : CachingMonoBehaviour
{
    public const int MAX_COST = 10;
    [SerializeField]
    private int _gapCostX = 4;

    [SerializeField]
    private UI_InGameUI_Cost _prefabCost = null;
    [SerializeField]
    private UI_InGameUI_CostEfx _uiCostEfx = null;
    private UI_InGameUI_Cost[] _uiCosts = null;
    private int _costStrideX;
    private int _prevCost = 0;

    public void Init(Transform trUiMgr)
    {
        _prevCost = 0;

        Transform trParent = cachingTR;
        _prefabCost.SetActive(false);
        _uiCosts = new UI_InGameUI_Cost[MAX_COST];
        // With a width of 24 and a gap of 4 the stride is 28, so the pips sit at x = 0, 28, … 252.
        _costStrideX = _prefabCost.width + _gapCostX;
        float posX = 0.0f;
        for (int i = 0; i < MAX_COST; ++i)
        {
            UI_InGameUI_Cost uiCost = UI_InGameUI_Cost.Create(_prefabCost, trUiMgr, trParent, posX);
            _uiCosts[i] = uiCost;

            posX += _costStrideX;
        }

        _uiCostEfx.Init();
    }

    protected override void OnDestroy()
    {
        _uiCosts = null;

        _uiCostEfx = null;

        base.OnDestroy();
    }

    public override void SetActive(bool bActive)
    {
        base.SetActive(bActive);

        if (_uiCostEfx != null)
        {
            _uiCostEfx.SetActive(bActive);
        }
    }

    public void SetVisibleEffect(bool bVisible)
    {
        if (_uiCostEfx != null)
        {
            _uiCostEfx.SetActive(bVisible);
        }

        if (_uiCosts != null)
        {
            for (int i = 0; i < MAX_COST; ++i)
            {
                _uiCosts[i].SetVisibleEffect(bVisible);
            }
        }
    }

    public void SetCost(int iCurCost, int iMaxCost, bool bVisibleMainUI)
    {
        for (int i = 0, icntArr = _uiCosts.Length; i < icntArr; ++i)
        {
            if (i < iCurCost)
            {
                // The add effect marks pips gained since the last call: going from 3 to 5 plays it
                // on pips 3 and 4 only.
                bool bShowAddEfx = _prevCost < iCurCost && _prevCost <= i;
                _uiCosts[i].SetVisible(bVisibleMainUI, bShowAddEfx);
            }
            else if (i < iMaxCost && i >= iCurCost)
            {
                _uiCosts[i].SetVisibleAsEmpty();
            }
            else
            {
                // Pips past the maximum are hidden; a cost above MAX_COST is cut off at the array
                // length.
                _uiCosts[i].SetActive(false);
            }
        }
        _prevCost = iCurCost;
    }

    public void ShowUseEffect(int iSummonCost, int iUseCost)
    {
        int iCntEfx = 0;
        // Walks down from the pip just below iSummonCost, counts only pips that were active, and
        // stops after iUseCost of them. An iSummonCost above MAX_COST indexes past the array. An
        // iUseCost of 0 never matches, so every active pip below iSummonCost plays.
        for (int i = iSummonCost - 1; 0 <= i; --i)
        {
            if (_uiCosts[i].ShowUseEffect() == true)
            {
                ++iCntEfx;
                if (iCntEfx == iUseCost) break;
            }
        }
    }

    public void ClearUseEffect()
    {
        int iCntArr = _uiCosts.Length;
        for (int i = iCntArr - 1; 0 <= i; --i)
        {
            _uiCosts[i].ClearUseEffect();
        }
    }
}
