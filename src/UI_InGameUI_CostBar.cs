/*
 * Shows the cost as a "current/max" label, for example "3/10", next to a remaining-card label and
 * a card-open-start effect. It forwards pip drawing and pip effects to its UI_InGameUI_CostList.
 * Init must run first because it builds the pips.
 */
using UnityEngine;

public class UI_InGameUI_CostBar : CachingMonoBehaviour
{
    [SerializeField]
    private UILabel _lblCost = null;
    [SerializeField]
    private UI_InGameUI_CostList _uiCostList = null;
    [SerializeField]
    private UILabel _lblRemainCardCount = null;
    [SerializeField]
    private GameObject _efxCardOpenStart = null;

    public void Init(Transform trUiMgr)
    {
        _uiCostList.Init(trUiMgr);
    }

    protected override void OnDestroy()
    {
        _uiCostList = null;
        _lblRemainCardCount = null;
        _efxCardOpenStart = null;

        base.OnDestroy();
    }

    public void SetVisibleEffect(bool bVisible)
    {
        _uiCostList.SetVisibleEffect(bVisible);
        // Hiding effects also stops the card-open-start effect; showing them leaves that effect as
        // it was.
        if (bVisible == false)
        {
            _efxCardOpenStart.SetActive(false);
        }
    }

    public void SetCost(int iCurCost, int iMaxCost, bool bVisibleMainUI)
    {
        SetCostLabel(string.Format("{0}/{1}", iCurCost, iMaxCost));
        _uiCostList.SetCost(iCurCost, iMaxCost, bVisibleMainUI);
    }

    public void SetCostLabel(string szLabel)
    {
        _lblCost.text = szLabel;
    }

    public void Show_CostUseEffect(int iSummonCost, int iUseCost)
    {
        _uiCostList.ShowUseEffect(iSummonCost, iUseCost);
    }

    public void Clear_CostUseEffect()
    {
        _uiCostList.ClearUseEffect();
    }

    public void SetRemainCardCount(int cntRemainCard)
    {
        _lblRemainCardCount.text = cntRemainCard.ToString();
    }

    public void ShowCardOpenStartEffect(bool bShow)
    {
        // Deactivating first makes a repeated show restart the effect rather than leave it
        // mid-play.
        _efxCardOpenStart.SetActive(false);
        if (bShow == true)
        {
            _efxCardOpenStart.SetActive(true);
        }
    }
}
