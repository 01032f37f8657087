/*
 * Shows a reward box that, when played, hides its box sprite, starts the open effect and hands the
 * stored item list to a reward player. When the player finishes, the box resets to hidden and the
 * stored callback runs. Callers set the items and callback with SetRewardBox, show the box with
 * OnRewardBox, then call PlayRewardBox.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Explore_RewardBox : CachingMonoBehaviour
{
    [SerializeField] private UISprite Sprite_RewardBox;
    [SerializeField] private GameObject Efx_Item_Open;
    [SerializeField] private UI_RewardItem_Player RewardItemPlayer;

    public delegate void EndEvent();
    private EndEvent _eventMethod = null;
    private List<BrivaFen.SItem> _lstRewardItem = new List<BrivaFen.SItem>();

    void Awake()
    {
        InitRewardBox();
    }

    protected override void OnDestroy()
    {
        Sprite_RewardBox = null;
        Efx_Item_Open    = null;
        RewardItemPlayer = null;

        Util.ListDeleteAll(_lstRewardItem);
        _lstRewardItem = null;

        _eventMethod     = null;

        base.OnDestroy();
    }

    public void InitRewardBox()
    {
        SetActive(false);
        Efx_Item_Open.SetActive(false);

        Sprite_RewardBox.enabled = true;
    }

    public void OnRewardBox()
    {
        SetActive(true);        
    }

    public void SetRewardBox(List<BrivaFen.SItem> lstItem, EndEvent func)
    {
        _eventMethod = func;
        // Keeps the caller's list object itself, and OnDestroy later passes that same object to
        // Util.ListDeleteAll.
        _lstRewardItem = lstItem;
    }

    public void PlayRewardBox()
    {
        Sprite_RewardBox.enabled = false;
        Efx_Item_Open.SetActive(true);

        RewardItemPlayer.SetItemHUD(_lstRewardItem,
            () => {
                InitRewardBox();

                // Invoked with no null check, so SetRewardBox must have supplied a callback before
                // PlayRewardBox runs.
                _eventMethod();
            });
    }
}
