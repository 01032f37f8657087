/*
 * Controls one test tower tab. On enable it locks and grays the tab when the player's level is
 * below floor 1's required level. On click it applies the same level check before asking the
 * manager to select the tower.
 */
using UnityEngine;

public class UI_TestTower_Tab : MonoBehaviour 
{
    [SerializeField] UI_TestTower_Manager script_Manager;
    [SerializeField] Info_Map.EGAME_MODE_TYPE eTowerType;

    [SerializeField] UISprite sp_Background;
    [SerializeField] UILabel lb_Name;

    [SerializeField] GameObject goLock;

    void OnDestroy()
    {
        script_Manager = null;
        sp_Background  = null;
        lb_Name        = null;

        goLock         = null;
    }

    void OnEnable()
    {
        SetData();
    }

    public void OnClickTower()
    {
        Info_Map.Master_Stage stageInfoRef = null;
        MonoSingleton<Info_Manager>.instance.Map.GetTestTowerStage(eTowerType, 1, out stageInfoRef);

        // A blocked click shows the level-limit toast with the required level and does not switch
        // towers.
        if (stageInfoRef.byRequire_Level > MonoSingleton<Info_Manager>.instance.User.GetLevel())
        {
            MonoSingleton<UI_PopupManager>.instance.OpenLevelLimitToastMsg(stageInfoRef.byRequire_Level);
            return;
        }

        script_Manager.SelectTower(eTowerType);
    }

    public void SetData()
    {
        // Types outside the two test tower modes only hide the lock and keep the current
        // background.
        if ((byte)eTowerType > (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER2 || (byte)eTowerType < (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER1)
        {
            goLock.SetActive(false);
            return;
        }

        Info_Map.Master_Stage stageInfoRef = null;
        // Floor 1's stage must exist for this type, since its required level is read without a
        // null check.
        MonoSingleton<Info_Manager>.instance.Map.GetTestTowerStage(eTowerType, 1, out stageInfoRef);

        bool bActiveByLevel = (stageInfoRef.byRequire_Level > MonoSingleton<Info_Manager>.instance.User.GetLevel());
        bool bLock = false;
        Color col = Color.white;

        if (bActiveByLevel)
        {
            // Locked tabs tint the background light gray; unlocked ones set it back to white.
            col = new Color32(200, 200, 200, 255);
            bLock = true;
        }

        goLock.SetActive(bLock);
        sp_Background.color = col;
    }
}
