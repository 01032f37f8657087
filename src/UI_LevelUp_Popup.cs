/*
 * A single popup hosts seven result panels (card enhance, user level, card evolution, rank, VIP,
 * spell evolution, spell enhance) and shows one at a time. OpenLevelUpPopup records the chosen
 * type, deactivates the other panels, sets the title text and background height, places the title
 * and its effect from that height, registers with the popup manager and activates the popup. The
 * title label stays hidden until EndEffect runs after the delayed title effect. The Set/Recv/Open
 * methods pass data to one panel, and ClosePopup uses the type stored at open to close that same
 * panel.
 */
using UnityEngine;

/// <summary>
/// 5044	레벨업 팝업 하나로
/// 5554	레벨업 팝업
/// 레벨업 강화 진화 통합
/// </summary>
public class UI_LevelUp_Popup : PopupBase {

    public enum ELEVELUP_TYPE : byte
    {
        ENHANCE = 0,
        USERUP,
        EVOLUTION,
        RANK,
        VIP,
        SPELL_EVOLUTION,
        SPELL_ENHANCE,
        END
    }

    /// <summary>
    /// Background heights in pixels for SetDimensions; the user, rank, VIP and spell evolution
    /// cases use literal heights instead.
    /// </summary>
    private enum EPOPUP_SIZE
    {
        SMALL = 380,
        MIDDLE = 440,
        BIG = 480
    }

    [SerializeField] Transform      _efxRoot;
    [SerializeField] NcEffectEventCatcher _efxTitle;

    [SerializeField] UILabel   Label_Title;
    [SerializeField] UISprite Sprite_Background;

    [SerializeField] UI_LevelUp_Enhance_Popup _Enhance;
    [SerializeField] UI_LevelUp_Evolution_Popup _Evolution;
    [SerializeField] UI_LevelUp_User_Popup _User;
    [SerializeField] UI_LevelUp_Rank_Popup _Rank;
    [SerializeField] UI_LevelUp_VIP_Popup _VIP;
    [SerializeField] UI_LevelUp_Spell_Evolution _SpellEvolution;
    [SerializeField] UI_LevelUp_Spell_Enhance _SpellEnhance;

    /// <summary>
    /// Written by OpenLevelUpPopup and read by ClosePopup, so the panel that gets CloseThisContent
    /// is the one chosen at the most recent open.
    /// </summary>
    ELEVELUP_TYPE eNowType;

    /// <summary>
    /// Every panel runs InitObject once, and then the popup is hidden so that it only appears
    /// through OpenLevelUpPopup.
    /// </summary>
    void Awake()
    {
        _Enhance.InitObject();
        _Evolution.InitObject();
        _User.InitObject();
        _Rank.InitObject();
        _VIP.InitObject();
        _SpellEvolution.InitObject();
        _SpellEnhance.InitObject();

        SetActive(false);
    }

    /// <summary>
    /// References are cleared before the base teardown runs.
    /// </summary>
    protected override void OnDestroy()
    {
        _efxRoot = null;
        _efxTitle = null;

        Label_Title = null;
        Sprite_Background = null;

        _Enhance = null;
        _Evolution = null;
        _User = null;
        _Rank = null;
        _VIP = null;
        _SpellEvolution = null;
        _SpellEnhance = null;

        base.OnDestroy();
    }

    /// <summary>
    /// The title effect is turned off whenever the popup is hidden, so the next open starts with it
    /// inactive; PlayEffect turns it back on.
    /// </summary>
    void OnDisable()
    {
        if (_efxTitle != null)
        {
            _efxTitle.SetActive(false);
        }
    }

    public void OpenLevelUpPopup(ELEVELUP_TYPE _type)
    {
        this.eNowType = _type;

        // Each case deactivates only the six other panels and leaves the selected panel's active
        // state as it is. A type with no case, such as END, changes no panel, title or size.
        switch (this.eNowType)
        {
        case ELEVELUP_TYPE.USERUP:
            _Enhance.SetActive(false);
            _Evolution.SetActive(false);
            _Rank.SetActive(false);
            _VIP.SetActive(false);
            _SpellEvolution.SetActive(false);
            _SpellEnhance.SetActive(false);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Title, "Popup19");	// 레벨 업!..
            this.Sprite_Background.SetDimensions(592, 328);
            break;

        case ELEVELUP_TYPE.ENHANCE:
            _Evolution.SetActive(false);
            _User.SetActive(false);
            _Rank.SetActive(false);
            _VIP.SetActive(false);
            _SpellEvolution.SetActive(false);
            _SpellEnhance.SetActive(false);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Title, "Popup20");	// 강화 성공!

            // The enhance panel's CheckSkillIcon result picks the height: false gives MIDDLE (440)
            // and true gives BIG (480).
            bool isDie = this._Enhance.CheckSkillIcon();
            if (false == isDie)
                this.Sprite_Background.SetDimensions(592, (int)EPOPUP_SIZE.MIDDLE);
            else
                this.Sprite_Background.SetDimensions(592, (int)EPOPUP_SIZE.BIG);
            break;
        case ELEVELUP_TYPE.EVOLUTION:
            _Enhance.SetActive(false);
            _User.SetActive(false);
            _Rank.SetActive(false);
            _VIP.SetActive(false);
            _SpellEvolution.SetActive(false);
            _SpellEnhance.SetActive(false);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Title, "Popup21");	// 진화 성공!
            this.Sprite_Background.SetDimensions(592, (int)EPOPUP_SIZE.MIDDLE);
            break;
        case ELEVELUP_TYPE.RANK:
            _Enhance.SetActive(false);
            _Evolution.SetActive(false);
            _User.SetActive(false);
            _VIP.SetActive(false);
            _SpellEvolution.SetActive(false);
            _SpellEnhance.SetActive(false);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Title, "Popup67");	// 계급 상승!
            this.Sprite_Background.SetDimensions(592, 328);
            break;
        case ELEVELUP_TYPE.VIP:
            _Enhance.SetActive(false);
            _Evolution.SetActive(false);
            _User.SetActive(false);
            _Rank.SetActive(false);
            _SpellEvolution.SetActive(false);
            _SpellEnhance.SetActive(false);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Title, "Popup23"); // VIP 상승!
            this.Sprite_Background.SetDimensions(592, 175);
            break;
        case ELEVELUP_TYPE.SPELL_EVOLUTION:
            _Enhance.SetActive(false);
            _Evolution.SetActive(false);
            _User.SetActive(false);
            _Rank.SetActive(false);
            _VIP.SetActive(false);
            _SpellEnhance.SetActive(false);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Title, "Popup21");	// 진화 성공!
            this.Sprite_Background.SetDimensions(592, 380);
            break;
        case ELEVELUP_TYPE.SPELL_ENHANCE:
            _Enhance.SetActive(false);
            _Evolution.SetActive(false);
            _User.SetActive(false);
            _Rank.SetActive(false);
            _VIP.SetActive(false);
            _SpellEvolution.SetActive(false);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Title, "NetworkMsg332"); //마도서를 강화하였습니다!
            this.Sprite_Background.SetDimensions(592, (int)EPOPUP_SIZE.MIDDLE);
            break;
        }

        // The title stays invisible while the effect plays; EndEffect turns it back on.
        Label_Title.enabled = false;

        // This must run after the switch because SetPosition reads the background height that the
        // switch has just set.
        SetPosition();
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
        this.gameObject.SetActive(true);

        // Uses a string-named Invoke, so renaming PlayEffect breaks this call without any compile
        // error; the title effect starts 0.3 seconds after the popup is shown.
        Invoke("PlayEffect", 0.3f);
    }

    void PlayEffect()
    {
        // The effect is played first and its object is activated afterwards if it is still
        // inactive, because OnDisable may have switched it off.
        _efxTitle.PlayEffect();
        if (_efxTitle.gameObject.activeSelf == false)
            _efxTitle.gameObject.SetActive(true);
    }

    /// <summary>
    /// This is the only place that re-enables the title label after OpenLevelUpPopup hides it.
    /// </summary>
    public void EndEffect()
    {
        Label_Title.enabled = true;
    }

    /// <summary>
    /// The title sits at half the background height, minus 50, plus 46 (half of 92). For example,
    /// height 440 gives 220 - 50 + 46 = 216, and the VIP height 175 gives 87 (integer division) - 4
    /// = 83.
    /// </summary>
    void SetPosition()
    {
        // 제목 위치 이동.
        Label_Title.transform.localPosition = new Vector3(0, (Sprite_Background.height / 2) - 50 + (92 / 2));

        // The effect root copies the title's position, so the effect plays where the title will
        // appear.
        _efxRoot.transform.localPosition = Label_Title.transform.localPosition;
    }

    public override void ClosePopup()
    {
        // The base close runs first, and then the panel matching eNowType is closed; END has no
        // case here.
        base.ClosePopup();

        switch (this.eNowType)
        {
        case ELEVELUP_TYPE.USERUP:
            _User.CloseThisContent();
            break;
        case ELEVELUP_TYPE.ENHANCE: 
            _Enhance.CloseThisContent();
            break;
        case ELEVELUP_TYPE.EVOLUTION: 
            _Evolution.CloseThisContent();
            break;
        case ELEVELUP_TYPE.RANK: 
            _Rank.CloseThisContent();
            break;
        case ELEVELUP_TYPE.VIP: 
            _VIP.CloseThisContent();
            break;
        case ELEVELUP_TYPE.SPELL_ENHANCE:
            _SpellEnhance.CloseThisContent();
            break;

        case ELEVELUP_TYPE.SPELL_EVOLUTION:
            _SpellEvolution.CloseThisContent();
            break;
        }
    }

    #region 진화 
    /// <summary>
    /// Only opens the popup; SetCardEvolutionInfo fills the evolution panel separately.
    /// </summary>
    public void OpenCardEvolutionPopup()
    {
        OpenLevelUpPopup(ELEVELUP_TYPE.EVOLUTION);
    }

    public void SetCardEvolutionInfo(PlayerMyCharInfo myChar, int prevBattlerPower, int prevSTR, int prevAGI, int prevINT)
    {
        // The prev* values are forwarded unchanged next to myChar, presumably so the panel can
        // compare them with the current values.
        this._Evolution.SetEvolutionInfo(myChar, prevBattlerPower, prevSTR, prevAGI, prevINT);
    }
    #endregion

    #region 강화

    //강화 팝업 오픈
    public void OpenCardEnhancePopup()
    {
        // Only opens the popup; SetCardEnhanceInfo fills the enhance panel separately.
        OpenLevelUpPopup(ELEVELUP_TYPE.ENHANCE);
    }

    //강화 팝업 정보 받기
    public void SetCardEnhanceInfo(PlayerMyCharInfo myChar, byte byPrevEnhance, int prevBattlerPower, int prevSTR, int prevAGI, int prevINT, System.Collections.Generic.List<BrivaFen.SItem> lstRefund)
    {
        // All arguments, including the refund item list, go to the enhance panel as they are.
        this._Enhance.SetEnhanceInfo(myChar, byPrevEnhance, prevBattlerPower, prevSTR, prevAGI, prevINT, lstRefund);
    }

    #endregion

    //마도서 진화 팝업
    public void OpenSpellEvolutionPopup(PlayerSpellInfo mySpellInfo)
    {
        // Hands the spell info to the spell evolution panel; this method does not call
        // OpenLevelUpPopup.
        this._SpellEvolution.OpenSpellEvolutionPopup(mySpellInfo);
    }
    public void OpenSpellBookEnhancePopup(PlayerSpellInfo mySpellInfo)
    {
        // Hands the spell info to the spell enhance panel; this method does not call
        // OpenLevelUpPopup.
        this._SpellEnhance.SetSpellBookEnhance(mySpellInfo);
    }

    //계급 상승 팝업
    public void OpenRankUpPopup()
    {
        Info_Reward _Reward = MonoSingleton<Info_Manager>.instance.Reward;

        // The user's iRankRewardDia is the lookup key for the arena first-achievement reward.
        int RankReward = MonoSingleton<Info_Manager>.instance.User.iRankRewardDia;

        Info_Reward.SArenaReward _RewardData;
        // One lookup supplies two records: the return value is the achievement entry and the out
        // parameter is the reward entry. Both are passed to the rank panel.
        Info_Reward.SArenaReward _AchieveData = _Reward.FindArenaFirstAchieve(RankReward, out _RewardData);

        this._Rank.SetRankupInfo(_AchieveData, _RewardData);
    }

    public void Recv_VIP_Changed(byte byPrevVIP, byte byCurrVIP)
    {
        // Both the previous and the current VIP level go to the VIP panel.
        this._VIP.SetVIPInfo(byPrevVIP, byCurrVIP);
    }
    public void Recv_UserLevelUp(UserLevelData prevLevelData, UserLevelData currLevelData)
    {
        // Both the previous and the current level data go to the user panel.
        this._User.SetLevelUp(prevLevelData, currLevelData);
    }
}
