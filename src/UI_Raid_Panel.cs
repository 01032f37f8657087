/*
 * Shows the current raid: the boss preview, name, description and skill list, the player's damage,
 * rank and remaining tries, and a countdown to the raid reset. OpenPanel asks the server for the
 * player's raid info. Each activation calls Refresh, which reloads the stage data for the current
 * raid PID and redraws everything from the shared raid info. The panel is the skill list's data
 * source, drawing cells through SetCellData with the boss loaded in SetBossData. Buttons open the
 * deck setup for the raid stage or buy a try reset with diamonds.
 */
using UnityEngine;

public class UI_Raid_Panel : PanelBase, IScrollCellDataLinker
{
    [SerializeField]
    private UILabel Label_InitTime      = null;
    [SerializeField]
    private UILabel Label_Rank          = null;
    [SerializeField]
    private UILabel Label_Damage        = null;
    [SerializeField]
    private UILabel Label_TryAmount     = null;
    [SerializeField]
    private UILabel Label_BossName      = null;
    [SerializeField]
    private UILabel Label_BossDes       = null;

    [SerializeField]
    private UITexture Tex_BG            = null;

    // Boss Character
    [SerializeField]
    private Transform charPosTR         = null;
    [SerializeField]
    private GameObject charPosGO        = null;

    [SerializeField]
    private GameObject buyTryGO         = null;

    // Skill List,
    
    [SerializeField]
    private UIScrollPanel SkillList     = null;

    /// <summary>
    /// Created in Awake on charPosGO and closed in CloseEvent.
    /// </summary>
    private CharUI previewBoss          = null;


    // Timer
    private LocalRefeatingTimeWork localTimer = null;
    private TimeWork initTimer = null;

    // Data
    private Info_Map.Master_Stage   stageData   = null;
    private Info_Char.Master_Char   bossChar    = null;

    #region MonoBehaviour

    override protected void OnDestroy()
    {
        base.OnDestroy();

        Label_InitTime      = null;
        Label_Rank          = null;
        Label_Damage        = null;
        Label_TryAmount     = null;
        Label_BossName      = null;
        Label_BossDes       = null;

        Tex_BG              = null;

        charPosTR           = null;
        charPosGO           = null;

        buyTryGO            = null;

        previewBoss         = null;

        localTimer.Dispose();
        localTimer          = null;

        SkillList           = null;
    }

    override protected void Awake()
    {
        base.Awake();

        previewBoss = CharUI.Create(charPosGO);                     // Boss Character

        localTimer = new LocalRefeatingTimeWork(this);
        SkillList.InitScrollPanel(this);
    }

    override protected void CloseEvent()
    {
        if (previewBoss != null)
        {
            previewBoss.Close();
        }
    }

    /// <summary>
    /// The raid info request is sent on every open, while Refresh runs separately on activation
    /// from the values the raid info already holds.
    /// </summary>
    public override void OpenPanel(bool _bOnReturn = false)
    {
        base.OpenPanel(_bOnReturn);

        Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Raid_MyInfo();
        // send Info_Message
    }

    override protected void ActiveEvent()
    {
        base.ActiveEvent();

        Refresh();
    }

    override public void Refresh()
    {

        int iRaidId = MonoSingleton<Info_Manager>.instance.Raid.iCurRaidPID;

        stageData = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(Info_Map.EGAME_MODE_TYPE.RAID, iRaidId);

        SetResetLocalTimer();
        SetBossData();
        SetUserData();
        previewBoss.SetMotion(SpriteAniName.E_TYPE.Social);
    }
    public override void ESCCloseEvent()
    {
        base.ESCCloseEvent();
    }

    void OnDisable()
    {
        localTimer.OffRefeating();
    }
    #endregion

    /// <summary>
    /// The countdown work is created and registered with SetResetTime only once. Later refreshes
    /// just load the new remaining time, and repetition restarts if OnDisable stopped it.
    /// </summary>
    void SetResetLocalTimer()
    {
        if(initTimer == null)
        {
            initTimer = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, MonoSingleton<Info_Manager>.instance.Raid.lReset_RemainTime);
            localTimer.InsertWork(SetResetTime, initTimer);
        }
        else
        {
            initTimer.SetTimeValue(MonoSingleton<Info_Manager>.instance.Raid.lReset_RemainTime);
        }

        if(localTimer.IsOnRefeating() == false)
        {
            localTimer.OnRefeating();
        }
    }

    /// <summary>
    /// Called by the repeating timer. Once the countdown ends, it asks the server for fresh raid
    /// info, and the label keeps showing the formatted time.
    /// </summary>
    void SetResetTime(TimeWork work)
    {
        if (work.IsEnd() == true)
        {
            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Raid_MyInfo();
        }
        Label_InitTime.text = work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS);
    }

    void SetBossData()
    {
        previewBoss.SetChar(stageData.iBossPID, true, 2, SpriteAniName.E_TYPE.Social_Idle);

        Label_BossName.text = MonoSingleton<Info_Manager>.instance.String.GetString(stageData.StageNameKey);
        Label_BossDes.text = MonoSingleton<Info_Manager>.instance.String.GetString(stageData.StageDescKey);

        bossChar    = MonoSingleton<Info_Manager>.instance.Char.GetCharData(stageData.iBossPID);

        // The skill list gets one cell per boss skill, and SetCellData fills each cell by its
        // index.
        SkillList.SetData(bossChar.UnitSkillPIDs.Count);

        // For example, attribute type 2 loads "Icon/SummonerSelect/summoner_bg_2".
        string strResoucePostFix = "Icon/SummonerSelect";
        string strBGPath = string.Format("{0}/{1}", strResoucePostFix, "summoner_bg_" + (int)bossChar.CardType.AttrType);
        Tex_BG.mainTexture = SR_Global.Resource_Load_Texture2D(strBGPath);
    }

    public void SetUserData()
    {
        var raid = MonoSingleton<Info_Manager>.instance.Raid;

        Label_Damage.text   = raid.iMyRaidDamage.ToString();
        Label_Rank.text     = raid.lMyRaidRank.ToString();
        Label_TryAmount.text = raid.byRaidChallengeCnt.ToString();

        // The buy-tries button shows only once no tries are left.
        buyTryGO.SetActive(raid.byRaidChallengeCnt == 0);
    }
    #region IScrollCellDataLinker
    /// <summary>
    /// Indexes past the boss's skill count are ignored. Each cell is cast to UI_Raid_SkillIcon, and
    /// the cast throws for any other cell type.
    /// </summary>
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        if (uiCell != null && bossChar.UnitSkillPIDs.Count > idxItem)
        {
            UI_Raid_SkillIcon cell = (UI_Raid_SkillIcon)uiCell;

            cell.SetSkillIcon(bossChar.UnitSkillPIDs[idxItem]);
        }
    }
    #endregion


    // Button 
    
    public void OnClickMarket()
    {
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Info13", 0.5f);
    }

    // Synthesize And Change Deck
    public void OnClickDeck()
    {
        // With no tries left, a toast is shown instead of opening the deck setup.
        if(MonoSingleton<Info_Manager>.instance.Raid.byRaidChallengeCnt == 0)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg39", 0.5f);
            return;
        }

		UI_DeckSetting.OpenDeck(Info_Map.EGAME_MODE_TYPE.RAID, stageData.iPID);
    }

    /// <summary>
    /// The cost comes from the first tier of the raid try reset VIP entry, and without enough
    /// diamonds the buy-diamond prompt opens. Otherwise a yes/no box shows remaining uses over the
    /// maximum and the localized price, so 2 of 5 used gives "3/5" on its first line. The use count
    /// is read when the box opens, and the callback checks that value.
    /// </summary>
    public void OnClickBuyResetCount()
    {
       Info_Manager instance = MonoSingleton<Info_Manager>.instance;

       int iCurCash = instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_RAID_TRY, 0);      // vip_kind & 1

       if (iCurCash > instance.User.sUser.Dia)
       {
           MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(UI_MsgBoxManager.EBOX_TYPE.YES_NO);
           return;
       }
       else
       {
           int iMax = instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_RAID_TRY);
           int iNowCount = (int)instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_RAID_TRY);

           string strMsg = MonoSingleton<Info_Manager>.instance.String.GetString("Raid_Aka8&" + iCurCash.ToString());
           string strFinalMsg =  (iMax - iNowCount) + "/" + iMax + "\n" + strMsg;

           MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.YES_NO, strFinalMsg,
               delegate ()
               {
                   // On yes, a toast replaces the request when every use is already spent.
                   if (iNowCount >= iMax)
                   {
					   MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast13", 0.5f);
                       return;
                   }
                   Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_VIP((byte)Info_VIP.EVIP_TYPE.RESET_RAID_TRY, 0);
               });
       }
    }
}
