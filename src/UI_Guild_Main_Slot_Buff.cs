/*
 * Shows one guild buff in a scroll cell: its icon, its name, "level / max", and reset and level-up
 * buttons. The buttons stay usable only for a guild master and only within the level range.
 * SetBuff must run first, because every other method reads the stored buff and the master flag it
 * saves. Clicks send requests through Info_Guild, and a reset first asks for confirmation with the
 * points it returns shown in red.
 */
using UnityEngine;

public class UI_Guild_Main_Slot_Buff : UIScrollCell
{
    [SerializeField]
    private UISprite Sprite_Icon;
    [SerializeField]
    private Transform BuffTooltipAnchor;
    [SerializeField]
    private UILabel Label_Name;
    [SerializeField]
    private UILabel Label_Level;
    [SerializeField]
    private UIButton Button_LevelReset;
    [SerializeField]
    private UIButton Button_LevelUp;

    [SerializeField]
    GameObject btn_twTargetReset;

    [SerializeField]
    GameObject btn_twTargetUP;

    /// <summary>
    /// Set by SetBuff. The tooltip, the button state and both click handlers read this reference.
    /// </summary>
    private Info_Guild.PlayerGuildBuff _myGuildBuffRef;
    private bool _isGuildMaster = false;

    protected override void OnDestroy()
    {
        this.Sprite_Icon = null;
        this.BuffTooltipAnchor = null;
        this.Label_Name = null;
        this.Label_Level = null;
        this.Button_LevelReset = null;
        this.Button_LevelUp = null;
        this._myGuildBuffRef = null;
        base.OnDestroy();
    }

    public void SetBuff(Info_Guild.PlayerGuildBuff buff)
    {
        this._myGuildBuffRef = buff;
        // Master status is read once here and not re-checked, so a later rank change needs another
        // SetBuff.
        this._isGuildMaster = MonoSingleton<Info_Manager>.instance.Guild.IsGuildMaster();

        IconUtil.SetGuildBuffIcon(Sprite_Icon, _myGuildBuffRef.masterBuff);

        Label_Name.text = _myGuildBuffRef.GetName();
        RefreshLevel();

        // For masters, RefreshLevel has already set the button states, so this call sets them
        // again. Non-masters get both buttons disabled.
        if (_isGuildMaster)
        {
            RefreshMasterButtonState();
        }
        else
        {
            Button_LevelReset.SetState(UIButtonColor.State.Disabled, immediate: true);
            Button_LevelUp.SetState(UIButtonColor.State.Disabled, immediate: true);
        }

        // A disabled button loses its tween target. RefreshMasterButtonState puts the target back
        // before setting state, so the button can show its colours again when re-enabled.
        if (Button_LevelReset.state == UIButtonColor.State.Disabled)
        {
            Button_LevelReset.tweenTarget = null;
        }

        if (Button_LevelUp.state == UIButtonColor.State.Disabled)
        {
            Button_LevelUp.tweenTarget = null;
        }
    }

    private void RefreshLevel()
    {
        string currentLevelString = Info_String.FormatLevelString(_myGuildBuffRef.iLevel);
        Label_Level.text = (string.Format("{0} / {1}", currentLevelString, _myGuildBuffRef.iMaxLevel));

        if(_isGuildMaster)
        {
            RefreshMasterButtonState();

            if (Button_LevelReset.state == UIButtonColor.State.Disabled)
            {
                Button_LevelReset.tweenTarget = null;
            }

            if (Button_LevelUp.state == UIButtonColor.State.Disabled)
            {
                Button_LevelUp.tweenTarget = null;
            }
        }
    }
    /// <summary>
    /// Example: level 0 of 5 disables reset and enables level-up, and level 5 of 5 does the
    /// reverse. The tween targets are restored first so SetState applies to them.
    /// </summary>
    private void RefreshMasterButtonState()
    {
        bool isResetable = _myGuildBuffRef.iLevel > 0;
        bool isLevelUpable = _myGuildBuffRef.iLevel < _myGuildBuffRef.iMaxLevel;

        Button_LevelReset.tweenTarget = btn_twTargetReset;
        Button_LevelUp.tweenTarget = btn_twTargetUP;

        Button_LevelReset.SetState(isResetable ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, immediate: true);
        Button_LevelUp.SetState(isLevelUpable ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, immediate: true);

        Button_LevelReset.isEnabled = isResetable;
        Button_LevelUp.isEnabled = isLevelUpable;
    }

    public void SetTooltip(UI_Guild_Buff_Tooltip uiBuffTooltip)
    {
        uiBuffTooltip.OpenTooltip(_myGuildBuffRef, BuffTooltipAnchor);
    }

    /// <summary>
    /// Non-masters get toast Guild86. Masters get an OK/Cancel box from format string Guild90, with
    /// the buff name as {0} and the returned points as {1}.
    /// </summary>
    public void OnClickLevelReset()
    {
        if (!_isGuildMaster)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Guild86");
            return;
        }

        string strMsg = MonoSingleton<Info_Manager>.instance.String.GetString("Guild90");
        int returnPoint = _myGuildBuffRef.CalcReturnBuffPointIfLevelReset(); 
        // The points are wrapped in colour tags, so 12 becomes "[FF0000]12[FFFFFF]": red, then
        // back to white.
        string szRed = string.Format("[FF0000]{0}[FFFFFF]", returnPoint);
        string strMsg2 = string.Format(strMsg, _myGuildBuffRef.GetName(), szRed);
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContentWithNoStringConv(
            UI_MsgBoxManager.EBUTTON_TYPE.OKCANCLE, strMsg2, delegate ()
        {
            // The buff is read when OK is pressed, not when the box opened, so the request uses
            // whatever buff the cell holds at that time.
            Info_Guild.PlayerGuildBuff myGuildBuff = this._myGuildBuffRef;
            Info_Guild guildInfo = MonoSingleton<Info_Manager>.instance.Guild;

            guildInfo.Send_Req_Guild_Manage_Buff_Reset(myGuildBuff.iPID);
        }
        );
    }

    public void OnClickLevelUp()
    {
        if (!_isGuildMaster)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Guild86");
            return;
        }

        // A level-up request is sent only while the guild has more than zero usable buff points.
        // Otherwise toast Guild91 is shown.
        int myBuffPoint = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildUsableGuildBuffPoint();

        if (myBuffPoint > 0)
        {
            Info_Guild.PlayerGuildBuff myGuildBuff = this._myGuildBuffRef;
            Info_Guild guildInfo = MonoSingleton<Info_Manager>.instance.Guild;

            guildInfo.Send_Req_Guild_Manage_Buff_LevelUp(myGuildBuff.iPID);
        }
        else
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Guild91");
        }
    }
}
