/*
 * Shows one step of a cumulative reward event as a box with a threshold label, and forwards clicks
 * to the cumulative reward tab. Init stores the step index and looks up two shaders. SetStep
 * stores the event PID, type and reward, and shows the arrow toward a following step. It then
 * writes the label and applies the reward state fetched from the event info. OnClickStep hands the
 * stored reward to the tab's info panel and marks this index as selected, and SetSelected toggles
 * the highlight.
 */
using BrivaFen;
using UnityEngine;

public class UI_Accure_Step : CachingMonoBehaviour
{
    [SerializeField]
    private GameObject gNext_Arrow;
    [SerializeField]
    private UITexture Tex_Box_Open;
    [SerializeField]
    private UISprite Sprite_Box_Close;
    [SerializeField]
    private UISprite Sprite_Background;
    [SerializeField]
    private UISprite Sprite_ValueBack;
    [SerializeField]
    private UISprite Sprite_On;
    [SerializeField]
    private UILabel Label_Value;

    /// <summary>
    /// Looked up once in Init, guarded by shader_gray being null. SetState assigns them to the open
    /// box texture, so Init must run before a step is set to ON or RECEIVED.
    /// </summary>
    Shader shader_normal;
    Shader shader_gray;

    /// <summary>
    /// Raw reward state stored by SetStep and exposed through byState.
    /// </summary>
    byte m_state;
    public byte byState { get { return m_state; } }
    int iEventPID;
    int iStepIndex;

    EEVENT_TYPE mEventType;
    SEvent_Reward sRewardInfo;

    public void Init(int iIndex)
    {
        this.iStepIndex = iIndex;

        if (shader_gray == null)
        {
            shader_gray = UnityEngine.Shader.Find("SR/Transparent Gray");
            shader_normal = UnityEngine.Shader.Find("Unlit/Transparent Colored");
        }
    }

    protected override void OnDestroy()
    {
        gNext_Arrow = null;
        Tex_Box_Open = null;
        Sprite_Box_Close = null;
        Sprite_Background = null;
        Sprite_ValueBack = null;
        Sprite_On = null;
        Label_Value = null;
        shader_normal = null;
        shader_gray = null;

        base.OnDestroy();
    }
    public void SetStep(int ieventPID, EEVENT_TYPE type, SEvent_Reward _rewardInfo, bool _bExistNextStep)
    {
        this.iEventPID = ieventPID;
        this.mEventType = type;
        this.sRewardInfo = _rewardInfo;

        // The arrow is shown only when the caller says a further step follows.
        gNext_Arrow.SetActive(_bExistNextStep);

        SetValueLabel(_rewardInfo);

        m_state = MonoSingleton<Info_Manager>.instance.Event.GetEventRewardState(_rewardInfo);
        SetState((Info_Event.EEVENT_REWARD_STATE)m_state);
    }

    public override void SetActive(bool _bActive)
    {
        base.SetActive(_bActive);
    }

    public void SetPosition(Vector3 _vec)
    {
        this.cachingTR.localPosition = _vec;
    }

    /// <summary>
    /// NONE shows the closed box. ON and RECEIVED show the open texture, and RECEIVED also uses the
    /// grey shader with dimmed tints. Any other value leaves the widgets unchanged.
    /// </summary>
    public void SetState(Info_Event.EEVENT_REWARD_STATE state)
    {
        switch (state)
        {
            case Info_Event.EEVENT_REWARD_STATE.NONE:
                Sprite_Box_Close.enabled = true;
                Tex_Box_Open.enabled = false;

                Sprite_Background.color = Color.white;
                Sprite_ValueBack.color = Color.white;
                Label_Value.color = Color.white;
                break;

            case Info_Event.EEVENT_REWARD_STATE.ON:
                Sprite_Box_Close.enabled = false;
                Tex_Box_Open.enabled = true;

                Tex_Box_Open.shader = shader_normal;
                Tex_Box_Open.color = Color.white;

                Sprite_Background.color = Color.white;
                Sprite_ValueBack.color = Color.white;
                Label_Value.color = Color.white;

                break;

            case Info_Event.EEVENT_REWARD_STATE.RECEIVED:
                Sprite_Box_Close.enabled = false;
                Tex_Box_Open.enabled = true;

                Tex_Box_Open.shader = shader_gray;
				Tex_Box_Open.color = new Color32(140, 140, 140, 255);

				Sprite_Background.color = new Color32(130, 130, 130, 255);
				Sprite_ValueBack.color = new Color32(130, 130, 130, 255);
				Label_Value.color = new Color32(155, 146, 123, 255);

                break;
        }
    }

    /// <summary>
    /// Reads mEventType, so SetStep stores the type before calling it. SUM_CHARGE shows the raw
    /// iSubType, SUM_CONNECT_TIME inserts it into a localised format, and any other type leaves the
    /// label empty.
    /// </summary>
    private void SetValueLabel(BrivaFen.SEvent_Reward _rewardInfo)
    {
        var value = string.Empty;

        switch (mEventType)
        {
            case EEVENT_TYPE.SUM_CHARGE:
                value = _rewardInfo.iSubType.ToString();
                break;

            case EEVENT_TYPE.SUM_CONNECT_TIME:
                value = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Event13"), _rewardInfo.iSubType);
                break;
        }

        Label_Value.text = value;
    }

    /// <summary>
    /// The reward info is handed to the tab before the selected step changes.
    /// </summary>
    public void OnClickStep()
    {
        UI_Event_Accure sAccure = PanelManager.instance.Event.m_AccureReward_Tab;
        sAccure.RewardInfo.SetAccureRewardInfo(iEventPID, sRewardInfo);

        sAccure.SetSelectedStep(iStepIndex);
    }

    public void SetSelected(bool bOn)
    {
        Sprite_On.enabled = bOn;
    }

    /// <summary>
    /// True only when the type stored by SetStep equals the given type.
    /// </summary>
    public bool CheckEventType(EEVENT_TYPE type)
    {
        return (mEventType == type);
    }
}
