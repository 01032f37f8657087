/*
 * Tracks the running total of gold dropped in a battle and shows it on a label with a scale pulse.
 * Init must run first: it resets the labels and hides the item box and need-item check. It also
 * caches the gold label's TweenScale, hooks its finish callback, and hides the whole panel when
 * the map disallows item drops. Each AddGold adds to the sum, reformats the label and replays the
 * tween.
 */
using UnityEngine;

//---------------------------------------------------------------
public class UI_InGameUI_DropItemManager : CachingMonoBehaviour
{
    #region Editor_Param
    [SerializeField] private UILabel Label_Gold;
    [SerializeField] private UILabel Label_Item;
    [SerializeField] private Transform _posItemBox;
    [SerializeField] private UI_NeedItemCheck _uiNeedItemCheck;
    [SerializeField] private GameObject _dropItemBoxParent;
    #endregion

    private TweenScale tw_LabelGoldScale;

    private int _iDropGoldSum;

    //-----------------------------------------------------------
    protected override void OnDestroy()
    {
        _posItemBox = null;
        Label_Gold = null;
        Label_Item = null;
        _uiNeedItemCheck = null;
        _dropItemBoxParent = null;

        base.OnDestroy();
    }

    public void Init()
    {
        Label_Gold.text = _iDropGoldSum.ToString();

        _posItemBox.gameObject.SetActive(false);
        Label_Item.text = "0";

        tw_LabelGoldScale = Label_Gold.GetComponent<TweenScale>();
        tw_LabelGoldScale.enabled = false;
        tw_LabelGoldScale.SetOnFinished(new EventDelegate(EndGoldChagneAni));

        _uiNeedItemCheck.SetActive(false);
        if (!MonoSingleton<Info_Manager>.instance.Map.Check_InGameItemDropEnable())
        {
            SetActive(false);
        }
    }

    public void AddGold(int addgold)
    {
        _iDropGoldSum += addgold;
        Util.SetLabelTextAsSortOfMoney(Label_Gold, _iDropGoldSum);
        PlayGoldChangeAni();
    }

    public void PlayGoldChangeAni()
    {
        tw_LabelGoldScale.enabled = true;
    }

    /// <summary>
    /// Rewinding the tween when it finishes means the next PlayGoldChangeAni, which only enables
    /// it, plays the pulse from the start.
    /// </summary>
    private void EndGoldChagneAni()
    {
        tw_LabelGoldScale.ResetToBeginning();
    }
}
