/*
 * A persistent singleton builds three dialog views (normal, bubble, explain) and an effect overlay
 * from template children on first use, then shows one view at a time from Info_Dialog template
 * data. Each Open method initialises if needed, rejects null or zero-PID data, sets the
 * GameManager camera mask, hides other active views, fills the chosen box and stores an optional
 * click callback. The bubble and effect-only modes also start a coroutine that moves the bubble
 * and effect after a target transform every frame. OnClickDialog runs the stored callback or
 * closes everything, and ClearDialogManager disposes the views so the next Open rebuilds them.
 */
using static Info_Dialog;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogManager : MonoSingleton<DialogManager> {
    /// <summary>
    /// Base for one on-screen dialog view. Subclass constructors call DefaultObjectInit to cache
    /// the root and its child widgets. SetDialogBox then fills them, calling one layout hook after
    /// each widget is set.
    /// </summary>
    public abstract class DialogSystem {
        protected Transform trans_Root;
        protected Transform trans_TexChar;
        protected GameObject go_Name;
        protected UILabel Label_Text;
        protected UILabel Label_Name;
        protected UITexture Tex_Char;
        /// <summary>
        /// Subclasses use this as an index into two-element position arrays and as a mirror factor,
        /// so only the values 0 and 1 map to a layout.
        /// </summary>
        protected EDIALOG_DIRECTION _mDirection;

        /// <summary>
        /// Only NORMAL, BUBBLE_BUTTON and EXPLAIN build a view. Other types such as BUBBLE_CLICK or
        /// EFFECT_ONLY return null, and InitDialogSystem only asks for the three handled types.
        /// </summary>
        public static DialogSystem CreateDialog(Transform trans, EDIALOG_TYPE type)
        {
            switch (type)
            {
                case EDIALOG_TYPE.NORMAL: return new NormalDialog(trans);
                case EDIALOG_TYPE.BUBBLE_BUTTON: return new BubbleDialog(trans);
                case EDIALOG_TYPE.EXPLAIN: return new ExplainDialog(trans);
                default: return null;
            }
        }

        /// <summary>
        /// Reports false once Dispose has cleared the root, so CheckOtherDialog skips disposed
        /// views instead of touching them.
        /// </summary>
        public bool activeSelf
        {
            get
            {
                if (trans_Root != null)
                {
                    return trans_Root.gameObject.activeSelf;
                }
                return false;
            }
        }
        public Transform trDialog {
            get { return trans_Root; }
        }
        public abstract void DefaultObjectInit(Transform trans);

        protected DialogSystem()
        {
        }

        /// <summary>
        /// Only drops the cached references and leaves the instantiated GameObjects as they are.
        /// After this, SetActive has no root to act on.
        /// </summary>
        public void Dispose()
        {
            trans_Root = null;
            trans_TexChar = null;
            go_Name = null;
            Label_Text = null;
            Label_Name = null;
            Tex_Char = null;
        }

        /// <summary>
        /// The direction is stored before the setters run because every layout hook they call reads
        /// _mDirection.
        /// </summary>
        public void SetDialogBox(EDIALOG_DIRECTION direction, string nameStrID, string dialogStrID, Texture texChar)
        {
            _mDirection = direction;
            SetCharTexture(texChar);
            SetName(nameStrID);
            SetDialog(dialogStrID);
        }

        public void SetActive(bool bActive)
        {
            trans_Root.gameObject.SetActive(bActive);
        }

        /// <summary>
        /// A null texture is logged and the previous texture stays, but the layout hook still runs
        /// so the portrait is repositioned for the new direction.
        /// </summary>
        void SetCharTexture(Texture texChar)
        {
            if (texChar == null)
            {
                Debug.LogError("DialogManager Error : CharTexture method failed. input texture is null.");                
            }
            else
            {
                Tex_Char.mainTexture = texChar;
            }

            SetCharTextureState();
        }

        void SetName(string name)
        {
            Label_Name.text = name;
            SetNameLabelState();
        }

        void SetDialog(string strText)
        {
            Label_Text.text = strText;
            SetDialogLabelState();
        }

        protected abstract void SetCharTextureState();
        protected abstract void SetNameLabelState();
        protected abstract void SetDialogLabelState();

    }

    /// <summary>
    /// Plain dialog whose text, name box and portrait are direct children of the root.
    /// </summary>
    private class NormalDialog : DialogSystem{

        /// <summary>
        /// Portrait positions by direction: index 0 puts it on the left, index 1 on the right, both
        /// at the same height.
        /// </summary>
        Vector3[] arrVec = new Vector3[2] { new Vector3(-405.0f, 50.0f), new Vector3(405.0f, 50.0f) };

        public NormalDialog(Transform trans)
        {
            DefaultObjectInit(trans);
        }

        public override void DefaultObjectInit(Transform trans)
        {
            trans_Root = trans;

            Label_Text = trans_Root.FindChild("Label_Text").GetComponent<UILabel>();
            Label_Name = trans_Root.FindChild("Name_Box/Label_Name").GetComponent<UILabel>();
            Tex_Char = trans_Root.FindChild("Tex_Char").GetComponent<UITexture>();
            go_Name = trans_Root.FindChild("Name_Box").gameObject;

            trans_TexChar = Tex_Char.transform;
        }

        protected override void SetCharTextureState()
        {
            trans_TexChar.localPosition = arrVec[(int)_mDirection];
            // The x scale is 1 - 2 * direction, so direction 0 gives 1 and direction 1 gives -1,
            // which mirrors the portrait to face the other way.
            trans_TexChar.localScale = new Vector3((1 - (int)(byte)_mDirection * 2),1,1);
        }

        protected override void SetDialogLabelState()
        {
        }

        protected override void SetNameLabelState()
        {
            // The whole name box is hidden when the name text is empty, so a dialog with no
            // speaker shows no empty frame.
            go_Name.SetActive(Label_Name.text != string.Empty);
        }
    }

    /// <summary>
    /// Speech bubble placed next to a target object. Its widgets sit under "Contents", its root
    /// BoxCollider is toggled between button and click modes, and its half size is used to keep it
    /// beside the target.
    /// </summary>
    private class BubbleDialog : DialogSystem
    {
        const float fPaddingX = 20.0f;
        const float fPaddingY = 20.0f;

        float fHalfRectW;
        float fHalfRectH;

        BoxCollider box_Default;

        /// <summary>
        /// Offsets by direction: the portrait goes to one side and the text and name go to the
        /// opposite side, mirrored between index 0 and 1.
        /// </summary>
        Vector3[] arrTextureVec = new Vector3[2] { new Vector3(-178.0f, 0), new Vector3(178.0f, 0) };
        Vector3[] arrDialogVec = new Vector3[2] { new Vector3(113.0f, 40.0f), new Vector3(-113.0f, 40.0f) };
        Vector3[] arrNameVec = new Vector3[2] { new Vector3(134.0f, 75.0f), new Vector3(-134.0f, 75.0f) };

        public BubbleDialog(Transform trans)
        {
            DefaultObjectInit(trans);
        }

        public override void DefaultObjectInit(Transform trans)
        {
            trans_Root = trans;
            box_Default = trans_Root.GetComponent<BoxCollider>();

            Transform tr = trans_Root.FindChild("Contents");
            Label_Text = tr.FindChild("Label_Text").GetComponent<UILabel>();
            Label_Name = tr.FindChild("Name_Box/Label_Name").GetComponent<UILabel>();
            Tex_Char = tr.FindChild("Tex_Char").GetComponent<UITexture>();
            go_Name = tr.FindChild("Name_Box").gameObject;

            trans_TexChar = Tex_Char.transform;

            UIWidget uiRect = tr.GetComponent<UIWidget>();
            // The half sizes are read once here, so later changes to the Contents widget size do
            // not affect SetBubbleDialogPos.
            fHalfRectW = (uiRect.width / 2);
            fHalfRectH = (uiRect.height / 2);
        }

        protected override void SetCharTextureState()
        {
            trans_TexChar.localPosition = arrTextureVec[(int)_mDirection];
            trans_TexChar.localScale = new Vector3((1 - (int)_mDirection * 2), 1, 1);
        }

        protected override void SetDialogLabelState()
        {
            Label_Text.transform.localPosition = arrDialogVec[(int)_mDirection];
        }

        protected override void SetNameLabelState()
        {
            go_Name.transform.localPosition = arrNameVec[(int)_mDirection];
            go_Name.SetActive(Label_Name.text != string.Empty);
        }

        /// <summary>
        /// Snaps the root to the target's world position, reads that point in parent-local space
        /// and adds 20 on each axis. It then pushes the bubble inward on both axes by its half size
        /// minus half the target size. Example: local x 100 → 120 after padding, half width 150,
        /// target width 40 gives 120 - 150 + 20 = -10, so the bubble moves left. Local y 200 → 220,
        /// half height 100, target height 60 gives 220 - 100 - 30 = 90, so it moves below.
        /// </summary>
        public void SetBubbleDialogPos(Vector3 pivotWorldPos, Vector2 pivotObjectSize)
        {
            trans_Root.position = pivotWorldPos;
            Vector3 localPos = trans_Root.localPosition;
            localPos = new Vector3(localPos.x + fPaddingX, localPos.y + fPaddingY);

            // A padded local x of 50 or more counts as the right side, so the bubble shifts left.
            // Otherwise it shifts right.
            if (localPos.x >= 50)
            {
                localPos = new Vector3((localPos.x - fHalfRectW + (pivotObjectSize.x / 2f)), localPos.y);
            }
            else
            {
                localPos = new Vector3((localPos.x + fHalfRectW - (pivotObjectSize.x / 2f)), localPos.y);
            }

            // The vertical test uses a strict "greater than 50", so a padded y of exactly 50
            // places the bubble above the target.
            if (localPos.y > 50)
            {
                localPos = new Vector3(localPos.x , (localPos.y - fHalfRectH - (pivotObjectSize.y / 2f)));
            }
            else
            {
                localPos = new Vector3(localPos.x, (localPos.y + fHalfRectH + (pivotObjectSize.y / 2f)));
            }
            trans_Root.localPosition = localPos;
        }

        /// <summary>
        /// Button mode turns the root collider off and click mode turns it on, which decides
        /// whether the bubble itself receives clicks.
        /// </summary>
        public void SetBox(bool bOn)
        {
            box_Default.enabled = bOn;
        }
    }

    /// <summary>
    /// Explain view with no direction-dependent layout: all three hooks are empty, so only the
    /// texture and text contents change.
    /// </summary>
    private class ExplainDialog : DialogSystem
    {
        public ExplainDialog(Transform trans)
        {
            DefaultObjectInit(trans);
        }

        public override void DefaultObjectInit(Transform trans)
        {
            trans_Root = trans;

            Transform tr = trans_Root.FindChild("Contents");
            Label_Text = tr.FindChild("Label_Text").GetComponent<UILabel>();
            Label_Name = tr.FindChild("Name_Box/Label_Name").GetComponent<UILabel>();
            Tex_Char = tr.FindChild("Tex_Char").GetComponent<UITexture>();
            go_Name = tr.FindChild("Name_Box").gameObject;

            trans_TexChar = Tex_Char.transform;
        }

        protected override void SetCharTextureState()
        {
        }

        protected override void SetDialogLabelState()
        {
        }

        protected override void SetNameLabelState()
        {
        }
    }

    /// <summary>
    /// Pointer effect overlay with five child effects under one parent. The parent starts hidden,
    /// and OnEffect shows it, positions it and enables the children that match the requested type.
    /// </summary>
    public class DialogEffect
    {
        Transform trParent;
        GameObject goParent;  
        GameObject goCircle;
        GameObject goFinger;
        GameObject goDrag;
        GameObject goCost;
        GameObject goAttribute;

        public DialogEffect(Transform trans)
        {
            trParent = trans;
            goParent = trParent.gameObject;
            goCircle = trParent.FindChild("efx_ui_touch_circle").gameObject;
            goFinger = trParent.FindChild("ui_aniFinger").gameObject;
            goDrag = trParent.FindChild("ui_drag_Finger").gameObject;
            goCost = trParent.FindChild("efx_ui_turto_Costbar").gameObject;
            goAttribute = trParent.FindChild("efx_Attribute").gameObject;
            goParent.SetActive(false);

        }
        public void Dispose()
        {
            trParent = null;
            goParent = null;
            goCircle = null;
            goFinger = null;
            goDrag = null;
            goCost = null;
            goAttribute = null;
        }

        /// <summary>
        /// The parent is shown and positioned before the switch. An effect type with no case leaves
        /// the children in whatever state the previous call left them.
        /// </summary>
        public void OnEffect(EEFFECT_TYPE effect, Vector3 worldPos, Vector3 vec_center)
        {
            goParent.SetActive(true);
            SetPosition(worldPos, vec_center);

            switch (effect)
            {
                case EEFFECT_TYPE.CIRCLE :
                    goCircle.SetActive(true);
                    goFinger.SetActive(false);
                    goDrag.SetActive(false);
                    goCost.SetActive(false);
                    goAttribute.SetActive(false);
                    break;
                case EEFFECT_TYPE.DRAG_FINGER:
                    goCircle.SetActive(false);
                    goFinger.SetActive(false);
                    goDrag.SetActive(true);
                    goCost.SetActive(false);
                    goAttribute.SetActive(false);
                    break;
                case EEFFECT_TYPE.FINGER:
                    goCircle.SetActive(false);
                    goFinger.SetActive(true);
                    goDrag.SetActive(false);
                    goCost.SetActive(false);
                    goAttribute.SetActive(false);
                    break;
                case EEFFECT_TYPE.FINGER_AND_CIRCLE:
                    goCircle.SetActive(true);
                    goFinger.SetActive(true);
                    goDrag.SetActive(false);
                    goCost.SetActive(false);
                    goAttribute.SetActive(false);
                    break;
                case EEFFECT_TYPE.COST :
                    goCost.SetActive(true);
                    goCircle.SetActive(false);
                    goFinger.SetActive(false);
                    goDrag.SetActive(false);
                    goAttribute.SetActive(false);
                    break;
                // ATTRIBUTE replaces the placement done by SetPosition above.
                case EEFFECT_TYPE.ATTRIBUTE:
                    if (worldPos == Vector3.zero) // worldpos가 0이면 튜토리얼 상단에 고정
                    {
                        trParent.localPosition = new Vector3( -215.0f, 40.0f); // 하드코딩 부분임
                    }
                    else
                    {
                        // Setting the world position here discards the collider-centre offset that
                        // SetPosition added.
                        trParent.position = worldPos;
                    }
                    goCost.SetActive(false);
                    goCircle.SetActive(false);
                    goFinger.SetActive(false);
                    goDrag.SetActive(false);
                    goAttribute.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// Guards against calls after Dispose, when the parent reference is gone.
        /// </summary>
        public void OffEffect()
        {
            if (goParent == null)
            {
                Debug.LogError("DialogManager Error : Effect parent is null!!! WTF!");
                return;
            }
            goParent.SetActive(false);
        }

        public bool ActiveState()
        {
            return goParent.activeSelf;
        }

        /// <summary>
        /// Sets the world position first, then adds the centre offset in parent-local space.
        /// Example: a target collider centred at (0, 30, 0) lifts the effect 30 local units above
        /// the target's pivot.
        /// </summary>
        public void SetPosition(Vector3 pos, Vector3 center)
        {
            trParent.position = pos;
            trParent.localPosition += center;
        }
    }

    public delegate void onClickDialog();

    /// <summary>
    /// Records the data type of the most recent open that passed its type check. OnEffectOnly
    /// records it without a check.
    /// </summary>
    EDIALOG_TYPE _lastOpenDialogType;

    private DialogEffect effectController;
    private GameObject goDefaultDialog;
    private GameObject goBubbleDialog;
    private GameObject goExplainDialog;
    private GameObject goDialogPrarent;
    private GameObject goEffect;
    private Transform trDialogParent;

    /// <summary>
    /// One view per type. BUBBLE_CLICK has no entry of its own and uses the BUBBLE_BUTTON view.
    /// </summary>
    private Dictionary<EDIALOG_TYPE, DialogSystem> dialogSystem = new Dictionary<EDIALOG_TYPE, DialogSystem>();

    /// <summary>
    /// Called by OnClickDialog in place of closing. Bubble-button and effect-only opens clear it so
    /// a click closes the dialog.
    /// </summary>
    onClickDialog clickNormalDialogEvent;

    /// <summary>
    /// Set by every successful open and cleared only by CloseDialog; it is exposed through
    /// ActiveState.
    /// </summary>
    bool dialogActive;

    /// <summary>
    /// False for a null or empty dictionary. After ClearDialogManager empties it, the next Open
    /// call rebuilds the dialogs.
    /// </summary>
    bool bInit { get { return (dialogSystem != null && dialogSystem.Count > 0); } }

    /// <summary>
    /// Caches the template children that InitDialogSystem clones. DontDestroyOnLoad keeps the
    /// manager alive across scene loads, while the clones are parented under each scene's UIAnchor.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(cachingTR.gameObject);
        goDefaultDialog = cachingTR.FindChild("default_Dialog").gameObject;
        goBubbleDialog = cachingTR.FindChild("bubble_Dialog").gameObject;
        goExplainDialog = cachingTR.FindChild("explain_Dialog").gameObject;
        goDialogPrarent = cachingTR.FindChild("Dialog").gameObject;
        goEffect = cachingTR.FindChild("Effect").gameObject;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ClearDialogDic();
        goDefaultDialog = null;
        goBubbleDialog = null;
        trDialogParent = null;
        goExplainDialog = null;
        clickNormalDialogEvent = null;
    }

    /// <summary>
    /// Disposes each non-null view before handing the dictionary to Util.DicDeleteAll.
    /// </summary>
    void ClearDialogDic()
    {
		if (dialogSystem != null) {
            foreach (KeyValuePair<EDIALOG_TYPE, DialogSystem> kvp in dialogSystem)
            {
                if (kvp.Value == null)
                {
                    continue;
                }
                kvp.Value.Dispose();
            }           
            Util.DicDeleteAll(ref dialogSystem);
        }
    }

    /// <summary>
    /// Drops the effect controller, disposes the views and stops any following coroutine. Once
    /// bInit reads false, the next Open builds a fresh set of instances.
    /// </summary>
    public void ClearDialogManager()
    {
        if (effectController != null)
        {
            effectController.Dispose();
            effectController = null;
        }

        ClearDialogDic();
        StopAllCoroutines();
    }

    /// <summary>
    /// Needs a UIAnchor in the scene, since the result of FindObjectOfType is dereferenced without
    /// a check. Clones the parent, the three dialogs and the effect under it and puts each root on
    /// layer 9.
    /// </summary>
    public void InitDialogSystem()
    {
        dialogSystem = new Dictionary<EDIALOG_TYPE, DialogSystem>();

        UIAnchor target = FindObjectOfType<UIAnchor>();
        Transform anchor = target.transform;

        // DialogParent
        GameObject instance = Instantiate(goDialogPrarent) as GameObject;
        trDialogParent = instance.transform;
        // The parent is assigned before the local position and scale are reset, because those
        // local values are relative to the new parent.
        trDialogParent.parent = anchor;
        trDialogParent.localPosition = Vector3.zero;
        trDialogParent.localScale = Vector3.one;

        // Setting layer only changes this GameObject, not its children.
        instance.layer = 9;
        instance.SetActive(true);

        // Normal Dialog
        Transform trNormal = Instantiate(goDefaultDialog).transform;
        trNormal.parent = trDialogParent;
        trNormal.localPosition = Vector3.zero;
        trNormal.localScale = Vector3.one;
        
        trNormal.gameObject.layer = 9;

        dialogSystem.Add(EDIALOG_TYPE.NORMAL,DialogSystem.CreateDialog(trNormal,EDIALOG_TYPE.NORMAL));

        // Bubble_Button Dialog
        Transform trBubble = Instantiate(goBubbleDialog).transform;
        trBubble.parent = trDialogParent;
        trBubble.localPosition = Vector3.zero; 
        trBubble.localScale = Vector3.one;

        trBubble.gameObject.layer = 9;

        dialogSystem.Add( EDIALOG_TYPE.BUBBLE_BUTTON , DialogSystem.CreateDialog(trBubble,EDIALOG_TYPE.BUBBLE_BUTTON));
        
        // Explain Dialog
        Transform trExplain = Instantiate(goExplainDialog).transform;
        trExplain.parent = trDialogParent;
        trExplain.localPosition = Vector3.zero; 
        trExplain.localScale = Vector3.one;

        trExplain.gameObject.layer = 9;

        dialogSystem.Add(EDIALOG_TYPE.EXPLAIN, DialogSystem.CreateDialog(trExplain, EDIALOG_TYPE.EXPLAIN));

        Transform trEffect = Instantiate(goEffect).transform;
        trEffect.parent = trDialogParent;
        trEffect.localPosition = Vector3.zero;
        trEffect.localScale = Vector3.one;

        trEffect.gameObject.layer = 9;
        // The DialogEffect constructor looks up its five children and hides the effect root, so no
        // effect shows until OnEffect runs.
        effectController = new DialogEffect(trEffect);

        Debug.Log("DialogManager : Complete Dialog Data Init");
    }

    #region Dialog

    /// <summary>
    /// Runs init, the data check, the picking mask, hiding other views and turning off the effect
    /// before the type check. So a template of the wrong type returns false after other dialogs are
    /// already hidden.
    /// </summary>
    public bool OpenNormalDialog(Info_Dialog.DialogTemplateData data,onClickDialog _event)
    {
        if (bInit == false)
            InitDialogSystem();

        Debug.Log("DialogManager : Opened NormalDialog");

        if (data == null || data._iPID == 0)
            return false;

        MonoSingleton<GameManager>.instance.SetPickingMask();

        CheckOtherDialog(EDIALOG_TYPE.NORMAL);

        effectController.OffEffect();

        if (data._type != EDIALOG_TYPE.NORMAL)
        {
            Debug.LogError(string.Format("DialogManager Error : this TemplatePID({0}) type is not normal.", data._iPID));
            return false;
        }
        _lastOpenDialogType = data._type;

        dialogSystem[data._type].SetDialogBox(data._direction, data.GetName(), data.GetText(), data.LoadFullTexture());
        clickNormalDialogEvent = null;
        clickNormalDialogEvent = _event;
        dialogSystem[data._type].SetActive(true);

        dialogActive = true;

        // Stops a following coroutine left by an earlier bubble or effect-only open, so it no
        // longer moves the now hidden bubble or effect.
        StopAllCoroutines()
            ;
        return true;

    }

    /// <summary>
    /// Button-style bubble with no callback: the collider is turned off and a click closes it. The
    /// position is computed before the contents are set, and a coroutine keeps the bubble and
    /// effect on the target.
    /// </summary>
    public bool OpenBubbleDialog_Button(Info_Dialog.DialogTemplateData data, Transform transObject,Vector2 pivotObjectsize)
    {
        clickNormalDialogEvent = null;

        if (bInit == false)
            InitDialogSystem();

        Debug.Log("DialogManager : Opened BubbleDialog");

        if (data == null || data._iPID == 0)
            return false;

        if (data._PickingCamera)
        {
            MonoSingleton<GameManager>.instance.SetPickingMask();
        }
        else
        {
            MonoSingleton<GameManager>.instance.SetDefaultMask();
        }

        CheckOtherDialog(EDIALOG_TYPE.BUBBLE_BUTTON);

        if (data._type != EDIALOG_TYPE.BUBBLE_BUTTON)
        {
            Debug.LogError(string.Format("DialogManager Error : this TemplatePID({0}) type is not bubble.", data._iPID));
            return false;
        }
        _lastOpenDialogType = data._type;

        // The BUBBLE_BUTTON entry is the BubbleDialog that CreateDialog built, which
        // SetBubbleDialogPos and SetBox need.
        BubbleDialog bubbleDialog = (BubbleDialog)dialogSystem[data._type];
        bubbleDialog.SetBubbleDialogPos(transObject.position, pivotObjectsize);
        bubbleDialog.SetDialogBox(data._direction, data.GetName(), data.GetText(), data.LoadSmallTexture());
        bubbleDialog.SetActive(true);
        bubbleDialog.SetBox(false);

        Vector3 vec_center = GetCenterVector(transObject);
        effectController.OnEffect(data._Effect, transObject.position,vec_center);

        dialogActive = true;
        StopAllCoroutines();
        StartCoroutine(FallowingObject(transObject, bubbleDialog,pivotObjectsize));
        return true;
    }

    /// <summary>
    /// Shows only the effect at a target. No dictionary key is EFFECT_ONLY, so CheckOtherDialog
    /// hides every active view, and the data type is not checked.
    /// </summary>
    public bool OnEffectOnly(Info_Dialog.DialogTemplateData data, Transform trans)
    {
        clickNormalDialogEvent = null;

        if (bInit == false)
            InitDialogSystem();

        Debug.Log("DialogManager : Opened Effect Only Dialog");

        if (data == null || data._iPID == 0)
            return false;

        if (data._PickingCamera)
        {
            MonoSingleton<GameManager>.instance.SetPickingMask();
        }
        else
        {
            MonoSingleton<GameManager>.instance.SetDefaultMask();
        }

        CheckOtherDialog(EDIALOG_TYPE.EFFECT_ONLY);

        _lastOpenDialogType = data._type;

        Vector3 vec_center = GetCenterVector(trans);
        effectController.OnEffect(data._Effect, trans.position, vec_center);

        dialogActive = true;
        StopAllCoroutines();
        StartCoroutine(FallowingObject(trans));
        return true;
    }

    /// <summary>
    /// The effect goes to the given world position with no centre offset. No coroutine is started,
    /// so the effect stays where it was placed.
    /// </summary>
    public bool OpenExplainDialog(Info_Dialog.DialogTemplateData data, Vector3 pivotWorldPos, onClickDialog clickevent)
    {
        if (bInit == false)
            InitDialogSystem();

        Debug.Log("DialogManager : Opened BubbleDialog");

        if (data == null || data._iPID == 0)
            return false;

        MonoSingleton<GameManager>.instance.SetPickingMask();
        
        CheckOtherDialog(EDIALOG_TYPE.EXPLAIN);

        if (data._type != EDIALOG_TYPE.EXPLAIN)
        {
            Debug.LogError(string.Format("DialogManager Error : this TemplatePID({0}) type is not bubble.", data._iPID));
            return false;
        }
        _lastOpenDialogType = data._type;

        DialogSystem explainDialog = dialogSystem[data._type];

        dialogSystem[data._type].SetDialogBox(data._direction, data.GetName(), data.GetText(), data.LoadSmallTexture());
        
        explainDialog.SetActive(true);

        effectController.OnEffect(data._Effect, pivotWorldPos, Vector3.zero);

        clickNormalDialogEvent = null;
        clickNormalDialogEvent = clickevent;
        dialogActive = true;
        StopAllCoroutines();

        return true;
    }

    /// <summary>
    /// BUBBLE_CLICK data reuses the BUBBLE_BUTTON view with its collider turned on and the click
    /// callback stored.
    /// </summary>
    public bool OpenBubbleDialog_Click(Info_Dialog.DialogTemplateData data, Transform transObject,Vector2 pivotObjectsize, onClickDialog _event)
    {
        if (bInit == false)
            InitDialogSystem();

        Debug.Log("DialogManager : Opened BubbleDialog");

        if (data == null || data._iPID == 0)
            return false;

        if (data._PickingCamera)
        {
            MonoSingleton<GameManager>.instance.SetPickingMask();
        }
        else
        {
            MonoSingleton<GameManager>.instance.SetDefaultMask();
        }

        CheckOtherDialog(EDIALOG_TYPE.BUBBLE_CLICK);

        if (data._type != EDIALOG_TYPE.BUBBLE_CLICK)
        {
            Debug.LogError(string.Format("DialogManager Error : this TemplatePID({0}) type is not bubble.", data._iPID));
            return false;
        }
        _lastOpenDialogType = data._type;

        BubbleDialog bubbleDialog = (BubbleDialog)dialogSystem[EDIALOG_TYPE.BUBBLE_BUTTON];

        bubbleDialog.SetBubbleDialogPos(transObject.position, pivotObjectsize);
        bubbleDialog.SetDialogBox(data._direction, data.GetName(), data.GetText(), data.LoadSmallTexture());
        bubbleDialog.SetBox(true);
        bubbleDialog.SetActive(true);

        Vector3 vec_center = GetCenterVector(transObject);
        effectController.OnEffect(data._Effect,transObject.position, vec_center);

        clickNormalDialogEvent = null;
        clickNormalDialogEvent = _event;
        dialogActive = true;

        StopAllCoroutines();
        StartCoroutine(FallowingObject(transObject, bubbleDialog, pivotObjectsize));
        return true;
    }

    /// <summary>
    /// BUBBLE_CLICK is mapped to BUBBLE_BUTTON so the shared view being opened is not hidden. Every
    /// other active view is turned off.
    /// </summary>
    void CheckOtherDialog(EDIALOG_TYPE openedDialog)
    {
        if (openedDialog == EDIALOG_TYPE.BUBBLE_CLICK)
            openedDialog = EDIALOG_TYPE.BUBBLE_BUTTON;

        foreach (KeyValuePair<EDIALOG_TYPE, DialogSystem> kvp in dialogSystem)
        {
            if (kvp.Value.activeSelf)
            {
                if (kvp.Key != openedDialog)
                {
                    kvp.Value.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The mask is reset even before initialisation. Views and the effect are only touched when the
    /// dictionary holds entries.
    /// </summary>
    public void CloseDialog()
    {
        MonoSingleton<GameManager>.instance.SetDefaultMask();

        if (bInit == true)
        {
            foreach (KeyValuePair<EDIALOG_TYPE, DialogSystem> kvp in dialogSystem)
            {
                kvp.Value.SetActive(false);
            }

            if (effectController != null)
            {
                effectController.OffEffect();
            }
        }

        StopAllCoroutines();
        dialogActive = false;
    }

    /// <summary>
    /// With a callback set, the views stay visible and dialogActive stays true unless the callback
    /// itself closes them. Following stops either way.
    /// </summary>
    public void OnClickDialog()
    {
        StopAllCoroutines();

        if (clickNormalDialogEvent == null) {
            CloseDialog ();
        } 
        else {
            clickNormalDialogEvent ();
        }
    }

    #endregion

    // Use from outside
    public bool ActiveState()
    {
        return dialogActive;
    }

    /// <summary>
    /// Loops once per frame until StopAllCoroutines. The collider centre is read once at start, and
    /// the bubble's half size is applied on each pass.
    /// </summary>
    IEnumerator FallowingObject(Transform goTarget, BubbleDialog goMoveObjace, Vector2 size)
    {
        Vector3 vec_center = GetCenterVector(goTarget);
        while (true)
        {
            goMoveObjace.SetBubbleDialogPos(goTarget.position, size);
            effectController.SetPosition(goTarget.position, vec_center);
            yield return null;
        }
    }

    IEnumerator FallowingObject(Transform goTarget)
    {
        Vector3 vec_center = GetCenterVector(goTarget);
        while (true)
        {
            effectController.SetPosition(goTarget.position, vec_center);
            yield return null;
        }
    }

    /// <summary>
    /// Returns the target's BoxCollider centre, or zero when it has none, for use as a local offset
    /// by DialogEffect.SetPosition.
    /// </summary>
    Vector3 GetCenterVector(Transform trans)
    {
        Vector3 vCenter = Vector3.zero;
        BoxCollider box = trans.GetComponent<BoxCollider>();
        if (box != null)
        {
            vCenter = box.center;
        }
        return vCenter;
    }
}
