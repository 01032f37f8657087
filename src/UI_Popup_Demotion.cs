/*
 * Opens the demotion popup. Open shows it and fills the tier sprite, the tier name and a message
 * from the player's current ArenaTear, using the matching arena reward entry.
 */
using UnityEngine;

public class UI_Popup_Demotion : CachingMonoBehaviour
{
    [SerializeField]
    private UILabel _Label_TearName = null;
    [SerializeField]
    private UISprite _Sprite_Tear = null;
    [SerializeField]
    private UILabel _Label_Demotion = null;

    protected override void OnDestroy()
    {
        _Label_TearName = null;
        _Sprite_Tear = null;
        _Label_Demotion = null;
        base.OnDestroy();
    }

    public void Open()
    {
        this.SetActive(true);

        byte tear = Info_Manager.instance.Arena.ArenaTear;
        Info_Manager.instance.Reward.SetTearImg(_Sprite_Tear, tear);
        // ArenaTear is 1-based, so tier 1 reads element 0 of the reward list.
        Info_Reward.SArenaReward reward = Info_Manager.instance.Reward.ListArenaRewardData[tear - 1];
        _Label_TearName.text = reward.TearName;
        // The tier name is put in front of the localized "Arena39" text.
        _Label_Demotion.text = string.Format(reward.TearName + Info_Manager.instance.String.GetString("Arena39"));
    }

    public void Close()
    {
        SetActive(false);
    }
}
