/*
 * Shows one short localized hint above a card or skill button: either a guide message on how to
 * summon or use a skill, or a "don't" message such as not enough mana or cost. The public
 * GuideOpen_ and DontMsg_ methods compute a position. OpenTooltip then moves the object, shows the
 * matching label and schedules ivk_CloseTooltip after 1 second for don't messages or 1.5 seconds
 * for guide messages. Init must run first to cache whether the map is in arena mode, where no
 * message opens. _trGuideMsgLinked stops a guide message from reopening until it closes or a don't
 * message replaces it.
 */
using UnityEngine;
using System;

//---------------------------------------------------------------
public class UI_InGameUI_GuideTooltip : CachingMonoBehaviour
{
    /// <summary>
    /// Pairs a root object with its label; SetLabel activates the root before writing the text, so
    /// showing a message needs no separate SetActive call.
    /// </summary>
    [Serializable]
    private struct MSG_LABEL_OBJ
    {
        [SerializeField] private GameObject root;
        [SerializeField] private UILabel label;

        //--------------------------------------
        public void CleanUp()
        {
            root = null;
            label = null;
        }

        public void SetActive(bool bActive)
        {
            root.SetActive(bActive);
        }

        public void SetLabel(string strMsg)
        {
            SetActive(true);
            label.text = strMsg;
        }
    }

    private enum E_MSG_TYPE
    {
        DontMsg,
        GuideMsg
    }

    private enum E_TEXT_TYPE
    {
        NotEnoughMana,
        NotEnoughCost,
        CannotSummon, 
        CannotUseSkill,
        CannotUseSpell,
        SummonByTouch,
        UseSkillByTouch,

        COUNT
    }

    [SerializeField] private MSG_LABEL_OBJ _guideMsg;
    [SerializeField] private MSG_LABEL_OBJ _dontMsg;

    /// <summary>
    /// Set by the first guide message and cleared on close or by any don't message; while it is
    /// non-null, every further guide message is ignored.
    /// </summary>
    private Transform _trGuideMsgLinked;

    private bool _isArenaMode;

    /// <summary>
    /// Indexed by (int)E_TEXT_TYPE, so entries must stay in the enum's order; each entry is a key
    /// looked up in the string table, not the shown text itself.
    /// </summary>
    private string[] _aryText = new string[]
    {
        "InGame2",  //마나가 부족합니다
        "InGame3",  //코스트가 부족합니다.
        "InGame19", //쿨이 차지 않아 사용할 수 없습니다.
        "InGame20", //마나가 충분하지 않거나 Member Only입니다
        "InGame21", //현재 코스트가 충분하지 않습니다.
        "InGame5",  //이 버튼을 눌러 소환할 수 있습니다.
        "InGame6",  //이 버튼을 눌러서 사용할 수 있습니다.
    };

    //-----------------------------------------------------------
    public void Init()
    {
        _isArenaMode = MonoSingleton<Info_Manager>.instance.Map.Check_ArenaMode(true);
        
        SetActive(false);
    }

    protected override void OnDestroy()
    {
        _guideMsg.CleanUp();
        _dontMsg.CleanUp();

        _trGuideMsgLinked = null;

        base.OnDestroy();
    }

    /// <summary>
    /// Both message labels are hidden on every active-state change, so after OpenTooltip toggles
    /// the object only the label it sets afterwards is visible.
    /// </summary>
    public override void SetActive(bool bActive)
    {
        base.SetActive(bActive);

        _guideMsg.SetActive(false);
        _dontMsg.SetActive(false);
    }

    /// <summary>
    /// Returns an empty string when the value is not below the number of enum members; otherwise
    /// the key at that index is looked up in the string table.
    /// </summary>
    private string GetMsgString(E_TEXT_TYPE txtType)
    {
        int type   = (int)txtType;
        int len    = Enum.GetValues(typeof(E_TEXT_TYPE)).Length;
        string msg = string.Empty;

        if (type < len)
        {
            msg = MonoSingleton<Info_Manager>.instance.String.GetString(_aryText[type]);
        }
        
        return msg;
    }

    public void GuideOpen_Summon(Transform trCardSkill)
    {
        GuideMsg_SummonByTouch(trCardSkill);
    }

    public void GuideOpen_UseSkill(int targetCharPID, Transform trCardSkill)
    {
        GuideMsg_UseSkillByTouch(targetCharPID, trCardSkill);
    }

    /// <summary>
    /// Summoner characters get the caller's fixed x at y 150; others follow the card's local x at y
    /// 120. For example, a summoner's skill guide lands at (-500, 150), and a summoner's don't
    /// message at (-410, 150).
    /// </summary>
    private void calcPos(int iCharPID, Transform trCardSkill, float xIfSummoner, out float x, out float y)
    {
        // POS 설정
        if (Info_Char.IsSummonerPID(iCharPID))
        {
            x = xIfSummoner;
            y = 150f;
        }
        else
        {
            x = trCardSkill.localPosition.x;
            y = 120f;
        }
    }

    /// <summary>
    /// Check-and-claim: returns true when a guide is already linked; otherwise it records
    /// trCardSkill and returns false so the caller goes on to open it.
    /// </summary>
    private bool isGuideMsgAlreadyLinked(Transform trCardSkill)
    {
        if (_trGuideMsgLinked != null)
        {
            return true;
        }

        _trGuideMsgLinked = trCardSkill;
        return false;
    }

    private void GuideMsg_SummonByTouch(Transform trCardSkill)
    {
        if (_isArenaMode)
        {
            return;
        }

        if (isGuideMsgAlreadyLinked(trCardSkill))
        {
            return;
        }

        // Summon guides skip the summoner check and sit at the card's local x with y 100.
        float x = trCardSkill.localPosition.x;
        float y = 100f;
        
        OpenTooltip(E_MSG_TYPE.GuideMsg, E_TEXT_TYPE.SummonByTouch, x, y);
    }

    private void GuideMsg_UseSkillByTouch(int iCharPID, Transform trCardSkill)
    {
        if (_isArenaMode)
        {
            return;
        }

        if (isGuideMsgAlreadyLinked(trCardSkill))
        {
            return;
        }

        float x;
        float y;

        calcPos(iCharPID, trCardSkill, -500, out x, out y);

        OpenTooltip(E_MSG_TYPE.GuideMsg, E_TEXT_TYPE.UseSkillByTouch, x, y);
    }

    public void DontMsg_NotEnoughMana(int iCharPID, UI_InGameUI_CardSkill uiSkillCard)
    {
        showDontMsg(E_TEXT_TYPE.NotEnoughMana, iCharPID, uiSkillCard);
    }

    public void DontMsg_NotEnoughCost(float x, float y = 100f)
    {
        showDontMsg(E_TEXT_TYPE.NotEnoughCost, x, y);
    }

    public void DontMsg_CannotSummon(float x, float y = 100f)
    {
        showDontMsg(E_TEXT_TYPE.CannotSummon, x, y);
    }

    public void DontMsg_CannotUseSkill(int iCharPID, UI_InGameUI_CardSkill uiSkillCard)
    {
        showDontMsg(E_TEXT_TYPE.CannotUseSkill, iCharPID, uiSkillCard);
    }

    public void DontMsg_CannotUseSpell(float x, float y = 100f)
    {
        showDontMsg(E_TEXT_TYPE.CannotUseSpell, x, y);
    }

    private void showDontMsg(E_TEXT_TYPE type, int iCharPID, UI_InGameUI_CardSkill uiSkillCard)
    {
        if (_isArenaMode)
        {
            return;
        }

        float x;
        float y;

        calcPos(iCharPID, uiSkillCard.cachingTR, -410f, out x, out y);
        
        showDontMsg(type, x, y);
    }

    /// <summary>
    /// The public DontMsg_ methods that take coordinates call this overload directly, so it repeats
    /// the arena check.
    /// </summary>
    private void showDontMsg(E_TEXT_TYPE type, float x, float y)
    {
        if (_isArenaMode)
        {
            return;
        }

        // Clearing the link lets the next guide message open after a don't message.
        _trGuideMsgLinked = null;

        OpenTooltip(E_MSG_TYPE.DontMsg, type, x, y);
    }

    private void OpenTooltip(E_MSG_TYPE msgType, E_TEXT_TYPE txtType, float x, float y)
    {
        // Deactivating first runs the override that hides both labels; the object is then moved
        // and reset to unit scale before it is shown again.
        SetActive(false);

        cachingTR.localPosition = new Vector3(x, y, 0);
        cachingTR.localScale = Vector3.one;

        SetActive(true);

        float fVisibleTime = 1f;

        if (msgType == E_MSG_TYPE.DontMsg)
        {
            _dontMsg.SetLabel(GetMsgString(txtType));
        }
        else
        {
            _guideMsg.SetLabel(GetMsgString(txtType));
            fVisibleTime = 1.5f;
        }

        // Restarting the close timer gives the newest message its full visible time, so an earlier
        // timer cannot cut it short.
        CancelInvoke("ivk_CloseTooltip");
        Invoke("ivk_CloseTooltip", fVisibleTime);
    }

    private void ivk_CloseTooltip()
    {
        _trGuideMsgLinked = null;
        SetActive(false);
    }
}
