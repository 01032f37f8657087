/*
 * Opens the promotion popup. Open shows it and fills the tier sprite, the tier name and a message
 * for the player's current ArenaTear. It has the same steps as the demotion popup and differs only
 * in the message key.
 */
using UnityEngine;

public class UI_Popup_Promotion : CachingMonoBehaviour
{
    [SerializeField]
    private UILabel _Label_TearName = null;
    [SerializeField]
    private UISprite _Sprite_Tear = null;
    [SerializeField]
    private UILabel _Label_Promotion = null;

    protected override void OnDestroy()
    {
        _Label_TearName = null;
        _Sprite_Tear = null;
        _Label_Promotion = null;
        base.OnDestroy();
    }

    public void Open()
    {
        this.SetActive(true);

        byte tear = Info_Manager.instance.Arena.ArenaTear;
        Info_Manager.instance.Reward.SetTearImg(_Sprite_Tear, tear);
        // ArenaTear is 1-based here as well, so tier 1 reads element 0.
        Info_Reward.SArenaReward reward = Info_Manager.instance.Reward.ListArenaRewardData[tear - 1];
        _Label_TearName.text = reward.TearName;
        // The tier name is put in front of the localized "Arena42" text.
        _Label_Promotion.text = string.Format(reward.TearName + Info_Manager.instance.String.GetString("Arena42"));
    }

    public void Close()
    {
        SetActive(false);
    }
}
