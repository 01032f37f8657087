/*
 * Builds the top bar of currency counters and the summoner info block. Each UI_TopIconBase finds
 * its icon, label and TweenCount at Awake, picks a sprite for its eTopType, and stays inactive
 * until SetTopPosition gives it a slot. SetTopInfo reads the current value for its type and
 * formats the label. PlayChangeAni tweens the count from an old value to a new one, then rereads
 * the live value. The UI_TopInfo singleton holds the icons in lstTopInfo: SetTopSlot places them
 * per panel and toggles the side buttons, UpdateAllTop and UpdateTop refresh values, and
 * SummonerUI fills the VIP, level, name, icon and experience widgets.
 */
using System.Collections.Generic;

using static SR_Global;

using UnityEngine;

//===============================================================================
//
// [class UI_TopIconBase]                   UI상단에 표시될 아이템베이스 구조체를 정의해둔 클래스
//
//===============================================================================
public class UI_TopIconBase : CachingMonoBehaviour
{
    protected Transform trans_ThisTop;                                             // 상단의 메인 오브젝트 트랜스폼
    public UI_TopInfo.ETOPINFO_TYPE eTopType;                                      // 이 상단의 타입.
    /// <summary>
    /// Read once in Awake and copied into tw_Count.ignoreTimeScale, so changing it afterwards has
    /// no effect on the tween.
    /// </summary>
    public bool bUnscaledTime;                                                     // true면 TimeScale 적용 하지 않아요
    
    UISprite Sprite_Icon;
    UILabel  Label_Value;                                                          // 상단에 밸류 표시될 라벨
    TweenCount tw_Count;                                                   // 대망의 숫자 증감 애니매이션.

    /// <summary>
    /// iValue is the number shown on the label and is written only by SetTopInfo; iPrevValue and
    /// iNowValue keep the endpoints of the last PlayChangeAni.
    /// </summary>
    int iValue;
    int iPrevValue;
    int iNowValue;

    //--------------------------------------------------------------------------
    // 호출 위치 : void Awake()
    // 역할 : 가장 기본적인 초기화 과정.
    //--------------------------------------------------------------------------
    protected virtual void Awake()
    {
        trans_ThisTop = transform;
        // The object needs children named "Label_Value" (with UILabel and TweenCount) and
        // "Sprite_Icon" (with UISprite), or the GetComponent chains below fail.
        var trans_Child = trans_ThisTop.FindChild("Label_Value");
        Sprite_Icon = trans_ThisTop.FindChild("Sprite_Icon").GetComponent<UISprite>();
        Label_Value = trans_Child.GetComponent<UILabel>();
        tw_Count = trans_Child.GetComponent<TweenCount>();
        // Once the count tween finishes, EndChagneAni rewinds it and rewrites the label from live
        // data.
        tw_Count.SetOnFinished(new EventDelegate.Callback(EndChagneAni));
        tw_Count.ignoreTimeScale = bUnscaledTime;
        
        SetTopIcon();
        // Icons start inactive; only SetTopPosition with a real slot shows them.
        SetActive(false);
    }

    protected override void OnDestroy()
    {
        trans_ThisTop = null;

        Sprite_Icon = null;
        Label_Value = null;
        base.OnDestroy();
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// For END or any type outside the four cases, iValue keeps its previous value, and SetLabel
    /// has no matching case either, so the label is left as it was.
    /// </summary>
    public virtual void SetTopInfo()
    {
        if (null == Label_Value)
        {
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "UI_TopInfo.cs::SetTopInfo() :: Label_Value null\n");
            return;
        }

        switch (eTopType)
        {
            case UI_TopInfo.ETOPINFO_TYPE.EGOLD:
                iValue = MonoSingleton<Info_Manager>.instance.User.sUser.Gold;
                break;
            case UI_TopInfo.ETOPINFO_TYPE.EDIA:
                iValue = MonoSingleton<Info_Manager>.instance.User.sUser.Dia;
                break;
            case UI_TopInfo.ETOPINFO_TYPE.ESTAMINA:
                iValue = MonoSingleton<Info_Manager>.instance.User.sUser.Stamina;
                break;
            case UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY:
                iValue = MonoSingleton<Info_Manager>.instance.Arena.ArenaCount;
                break;
        }

        SetLabel();
    }

    /// <summary>
    /// Gold and diamonds go through the money formatter. Stamina and arena show "value/max", and
    /// the bracketed hex code is NGUI color markup applied to the slash and maximum.
    /// </summary>
    private void SetLabel()
    {
        if (null == Label_Value)
        {
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "UI_TopInfo.cs::SetTopInfo() :: Label_Value null\n");
            return;
        }

        switch (eTopType)
        {
            case UI_TopInfo.ETOPINFO_TYPE.EGOLD:
                Util.SetLabelTextAsSortOfMoney(Label_Value, iValue);
                break;
            case UI_TopInfo.ETOPINFO_TYPE.EDIA:
                Util.SetLabelTextAsSortOfMoney(Label_Value, iValue);
                break;
            case UI_TopInfo.ETOPINFO_TYPE.ESTAMINA:
                int lv = MonoSingleton<Info_Manager>.instance.User.GetLevel();
                // Maximum stamina is 60 at level 1 or below and level plus 60 above that. Level 2
                // gives 62 and level 10 gives 70. PlayChangeAni uses the same formula for the
                // tween.
                Label_Value.text = string.Format("{0}[BA8F5D]/{1}", iValue, lv > 1 ? lv + 60 : 60);
                break;
            case UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY:
                Label_Value.text = string.Format("{0}[BA8F5D]/{1}"
                    , iValue, (byte)5);
                break;
        }
    }

    protected void SetTopIcon()
    {
        switch (eTopType)
        {
            case UI_TopInfo.ETOPINFO_TYPE.EGOLD:
                Sprite_Icon.spriteName = "icon_common_coin_gold";
                // Each icon sprite gets its own pixel size; the arena icon is much larger than the
                // three currency icons.
                Sprite_Icon.GetComponent<UIWidget>().SetDimensions(40, 36);
                break;
            case UI_TopInfo.ETOPINFO_TYPE.EDIA:
                Sprite_Icon.spriteName = "icon_common_diamond";
                Sprite_Icon.GetComponent<UIWidget>().SetDimensions(36, 33);
                break;
            case UI_TopInfo.ETOPINFO_TYPE.ESTAMINA:
                Sprite_Icon.spriteName = "icon_common_stamina";
                Sprite_Icon.GetComponent<UIWidget>().SetDimensions(39, 38);
                break;
            case UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY:
                Sprite_Icon.spriteName = "icon_deckselect_mercenary";
                Sprite_Icon.GetComponent<UIWidget>().SetDimensions(82, 63);
                break;
        }
    }
    
    /// <summary>
    /// All slots share y = 320 and differ only in x (-187, 23, 247, left to right). END or any
    /// other value deactivates the icon.
    /// </summary>
    public void SetTopPosition(UI_TopInfo.ESLOT _eSlot)
    {
        switch (_eSlot)
        {
            case UI_TopInfo.ESLOT.ONE:
                trans_ThisTop.localPosition = new Vector3(-187f, 320f);
                SetActive(true);
                break;
            case UI_TopInfo.ESLOT.TWO:
                trans_ThisTop.localPosition = new Vector3(23f, 320f);
                SetActive(true);
                break;
            case UI_TopInfo.ESLOT.THREE:
                trans_ThisTop.localPosition = new Vector3(247f, 320f);
                SetActive(true);
                break;
            default:
                SetActive(false);
                break;
        }
    }

    /// <summary>
    /// The tween counts from the previous value to the new one, and fixedValue carries the per-type
    /// maximum (stamina formula, 5 for arena, 0 otherwise). The label ends on the live value from
    /// SetTopInfo, not on _iNowValue.
    /// </summary>
    public void PlayChangeAni(int _iPrevValue, int _iNowValue)
    {
        iPrevValue = _iPrevValue;
        iNowValue = _iNowValue;
        tw_Count.from = iPrevValue;
        tw_Count.to = iNowValue;

        switch (eTopType)
        {
            case UI_TopInfo.ETOPINFO_TYPE.ESTAMINA:
                int lv = MonoSingleton<Info_Manager>.instance.User.GetLevel();
                // Must match the stamina maximum in SetLabel, or the tween and the static label
                // would show different totals.
                tw_Count.fixedValue = lv > 1 ? lv + 60 : 60;
                break;
            case UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY:
                tw_Count.fixedValue = 5;
                break;
            default:
                tw_Count.fixedValue = 0;
                break;
        }
        tw_Count.enabled = true;
        tw_Count.PlayForward();
    }

    private void EndChagneAni()
    {
        // Rewinding before SetTopInfo keeps the tween ready for the next PlayChangeAni, which sets
        // new from/to values and plays forward again.
        tw_Count.ResetToBeginning();
        
        SetTopInfo();
    }

    public UILabel GetValueLabel()
    {
        return Label_Value;
    }
}

public class UI_TopInfo : MonoSingleton<UI_TopInfo>
{
    /// <summary>
    /// END is the "no slot" value: SetTopPosition hides an icon that receives it.
    /// </summary>
    public enum ESLOT : byte
    {
        ONE,
        TWO,
        THREE,
        END
    }

    //     타입 변경시 UI_TopInfo 밑의 SetTopInfo 함수도 같이 변경해줘야 됨.
    public enum ETOPINFO_TYPE : byte
    {
        EGOLD,
        EDIA,
        ESTAMINA,
        EARENA_TRY,             // 아레나 도전횟수
        END
    }

    [SerializeField]
    private GameObject TopInfoRoot;
    [SerializeField]
	private GameObject Button_MoreGame;
    [SerializeField]
    private GameObject Button_GooglePlayGame;

    [SerializeField]
    private GameObject TopLeft;
    [SerializeField]
    private SummonerUI _uiSummoner;

    [SerializeField]
    private List<UI_TopIconBase> lstTopInfo = new List<UI_TopIconBase>();

    [System.Serializable]
    private struct SummonerUI
    {
        [SerializeField]
        private UILabel Label_VIP;
        [SerializeField]
        private UILabel Label_Level;
        [SerializeField]
        private UILabel Label_Name;
        [SerializeField]
        private UISlider Slider_Exp;
        [SerializeField]
        private UILabel Label_ExpRatio;
        [SerializeField]
        private UITexture Tex_Icon;
        [SerializeField]
        private UITexture Tex_Frame;

        public void Release()
        {
            Label_VIP = null;
            Label_Level = null;
            Label_Name = null;
            Slider_Exp = null;
            Label_ExpRatio = null;
            Tex_Icon = null;
            Tex_Frame = null;
        }

        public void SetUserInfo()
        {
            Info_User uInfo = MonoSingleton<Info_Manager>.instance.User;

            // All data comes from the Info_Manager user record at call time; nothing is cached in
            // the struct.
            IconUtil.SetCharIconWithFrame(Tex_Icon, uInfo.sUser.iCharIcon_PID, Tex_Frame, uInfo.sUser.iFrameIcon_PID);
            Label_VIP.text = string.Format("VIP\n{0}", uInfo.sUser.byVIPGrade);

            int level = uInfo.GetLevel();
            Label_Level.text = Info_String.FormatLevelString(level);
            Label_Name.text = uInfo.sUser.strNickName;

            float expRatio = uInfo.GetExpRatio();
            Slider_Exp.value = expRatio;
            // P0 multiplies by 100 and rounds to a whole percent, so a ratio of 0.456 shows as 46
            // with the current culture's percent sign and spacing.
            Label_ExpRatio.text = string.Format("{0:P0}", expRatio);
        }
    }

    protected override void OnDestroy()
    {
        TopInfoRoot = null;
        Util.ListDeleteAll(lstTopInfo);
        Button_MoreGame = null;
        Button_GooglePlayGame = null;
        TopLeft = null;

        _uiSummoner.Release();

        base.OnDestroy();
    }

    //--------------------------------------------------------------------------
    // 호출 위치 :   아이템 획득이나 사용으로 인해 값 등록시
    // 역할 :       현재 화상의 상단 재화들 갱신
    //--------------------------------------------------------------------------
    public void UpdateAllTop()
    {
        // The summoner block is refreshed even when every icon is hidden.
        SetUserInfo();

        // 보여지는 UI에 대해 갱신
        for (int i = 0; i < lstTopInfo.Count; ++i)
        {
            // Hidden icons and icons whose label is missing are skipped. An icon placed in a slot
            // later must get SetTopInfo from another path, such as UpdateTop or a following
            // UpdateAllTop.
            if (lstTopInfo[i].gameObject.activeSelf && null != lstTopInfo[i].GetValueLabel())
                lstTopInfo[i].SetTopInfo();
        }
    }

    /// <summary>
    /// 개별 재화에 대한 UI 갱신
    /// </summary>
    /// <param name="_type">갱신할 항목에 대한 enum type</param>
    public void UpdateTop(ETOPINFO_TYPE _type)
    {
        // A matching entry must exist: FindIndex returns -1 when none does, and indexing with -1
        // throws.
        int index = lstTopInfo.FindIndex(item => { return (item.eTopType == _type); });
        lstTopInfo[index].SetTopInfo();
    }

    //--------------------------------------------------------------------------
    // 역할 :       화면에 맞게 상단바를 정렬해줌.
    //--------------------------------------------------------------------------
    public void SetTopSlot(PanelManager.EPANEL _panel)
    {
        bool bActiveTop = true;
		bool bActiveGoogle = false;
        bool bGooglePlayGame = false;
        bool bTopLeft = false;
        switch(_panel)
        {
            case PanelManager.EPANEL.HOME:
                lstTopInfo[0].SetTopPosition(ESLOT.TWO);
                lstTopInfo[1].SetTopPosition(ESLOT.THREE);
                lstTopInfo[2].SetTopPosition(ESLOT.ONE);
                lstTopInfo[3].SetTopPosition(ESLOT.END);

                bTopLeft = true;
                bActiveGoogle = true;
                // On HOME, the games button appears only when the user is not flagged bIsCBT; the
                // more-games button and TopLeft appear on HOME regardless.
                if (MonoSingleton<Info_Manager>.instance.User.bIsCBT)
                {
                    bGooglePlayGame = false;
                }
                else
                {
                    bGooglePlayGame = true;
                }
                break;
            case PanelManager.EPANEL.GUILD:
            case PanelManager.EPANEL.MARKET:
            case PanelManager.EPANEL.ADVENTURE_ENTER:
            case PanelManager.EPANEL.DAILY_DUNGEON:
            case PanelManager.EPANEL.CHAOSTOWER:
            case PanelManager.EPANEL.CHEST:
            case PanelManager.EPANEL.TESTTOWER:
            case PanelManager.EPANEL.EVENT:
            case PanelManager.EPANEL.RAID:
                lstTopInfo[0].SetTopPosition(ESLOT.TWO);
                lstTopInfo[1].SetTopPosition(ESLOT.THREE);
                lstTopInfo[2].SetTopPosition(ESLOT.ONE);
                lstTopInfo[3].SetTopPosition(ESLOT.END);
                break;
            case PanelManager.EPANEL.EXPLORE:
                lstTopInfo[0].SetTopPosition(ESLOT.TWO);
                lstTopInfo[1].SetTopPosition(ESLOT.THREE);
                lstTopInfo[2].SetTopPosition(ESLOT.ONE);
                lstTopInfo[3].SetTopPosition(ESLOT.END);
                break;
            case PanelManager.EPANEL.ARENA:
                lstTopInfo[0].SetTopPosition(ESLOT.TWO);
                lstTopInfo[1].SetTopPosition(ESLOT.THREE);
                lstTopInfo[3].SetTopPosition(ESLOT.ONE);
                lstTopInfo[2].SetTopPosition(ESLOT.END);
                break;
            case PanelManager.EPANEL.FRIEND:
            case PanelManager.EPANEL.RANK:
            case PanelManager.EPANEL.SUMMONBATTLE:
            case PanelManager.EPANEL.DECKSETTING:
                bActiveTop = false;
                lstTopInfo[0].SetTopPosition(ESLOT.END);
                lstTopInfo[1].SetTopPosition(ESLOT.END);
                lstTopInfo[2].SetTopPosition(ESLOT.END);
                lstTopInfo[3].SetTopPosition(ESLOT.END);
                break;
            case PanelManager.EPANEL.SPELLBOOK:
                lstTopInfo[0].SetTopPosition(ESLOT.TWO);
                lstTopInfo[1].SetTopPosition(ESLOT.THREE);
                lstTopInfo[2].SetTopPosition(ESLOT.ONE);
                lstTopInfo[3].SetTopPosition(ESLOT.END);
                break;
            case PanelManager.EPANEL.UNIT:
                {
                    // In UNIT, the card-info view shows the usual three icons, and the card-list
                    // view hides them and the root. With neither view active, the positions are
                    // left unchanged and the root stays visible.
                    var forcastPanel = MonoSingleton<PanelManager>.instance.Unit;
                    if (forcastPanel.activeCardInfo)
                    {
                        lstTopInfo[0].SetTopPosition(ESLOT.TWO);
                        lstTopInfo[1].SetTopPosition(ESLOT.THREE);
                        lstTopInfo[2].SetTopPosition(ESLOT.ONE);
                        lstTopInfo[3].SetTopPosition(ESLOT.END);
                    }
                    else if (forcastPanel.activeCardList)
                    {
                        bActiveTop = false;
                        lstTopInfo[0].SetTopPosition(ESLOT.END);
                        lstTopInfo[1].SetTopPosition(ESLOT.END);
                        lstTopInfo[2].SetTopPosition(ESLOT.END);
                        lstTopInfo[3].SetTopPosition(ESLOT.END);
                    }
                }
                break;
        }

        // These four flags are applied after the switch, so every case only sets flags and icon
        // slots.
        TopInfoRoot.SetActive(bActiveTop);
        Button_MoreGame.SetActive(bActiveGoogle);
        Button_GooglePlayGame.SetActive(bGooglePlayGame);
        TopLeft.SetActive(bTopLeft);
    }

    public void SetUserInfo()
    {
        _uiSummoner.SetUserInfo();
    }

    public UI_TopIconBase GetTopScript(ETOPINFO_TYPE _type)
    {
        // Direct index by enum value, unlike UpdateTop's search; END or a short list throws out of
        // range.
        return lstTopInfo[(byte)_type];
    }

    /////////////////////////////////////////////////////////////
 
    public void OnClickVIP()
    {
        MonoSingleton<UI_PopupManager>.instance.Popup_CashShop.OpenVipBenefit();
    }

	public void OnClickMoreGame()
	{
		// Reports an in-app activity event before opening the more-games view.
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.LinkMoreGame);
		GameManager.OpenMoreGame();
	}
}
