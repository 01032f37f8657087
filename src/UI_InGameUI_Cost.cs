/*
 * Drives one cost pip in the in-game cost bar: a sprite that switches between a filled image and a
 * background image, plus on, add and use effect objects. Create instantiates the prefab, and Init
 * places it at the given x, records its position in UI space and leaves it hidden. SetVisible
 * shows a filled pip, SetVisibleAsEmpty shows the background image, and ShowUseEffect restarts the
 * use effect.
 */
using UnityEngine;

public class UI_InGameUI_Cost : CachingMonoBehaviour
{
    private Vector3 _posUI = Vector3.zero;
    private const string c_spriteName_CostOn = "icon_ingame_cost";
    private const string c_spriteName_CostOff = "icon_ingame_costbackground";

    [SerializeField]
    private UISprite _uiCostSprite = null;
    [SerializeField]
    private GameObject _goCostOnEfx = null;
    [SerializeField]
    private GameObject _goCostAddEfx = null;
    [SerializeField]
    private GameObject _goCostUseEfx = null;

    /// <summary>
    /// Falls back to 24 when no sprite is assigned, so the cost list's spacing is still defined.
    /// </summary>
    public int width { get { return _uiCostSprite == null ? 24 : _uiCostSprite.width; } }
    public Vector3 posUI { get { return _posUI; } }

    public static UI_InGameUI_Cost Create(
        UI_InGameUI_Cost prefab,
        Transform trUiMgr,
        Transform trParent,
        float posX)
    {
        UI_InGameUI_Cost insCost = UnityEngine.Object.Instantiate(prefab) as UI_InGameUI_Cost;
        insCost.Init(trUiMgr, trParent, posX);
        return insCost;
    }

    public void Init(Transform trUiMgr, Transform trParent, float posX)
    {
        SetParent(trParent, posX, 0.0f, 0.0f);

        _posUI = Util.CalcPosUI(trUiMgr, cachingTR);

        SetActive(false);
    }

    public override void SetActive(bool bActive)
    {
        // Hiding the pip also switches off every effect, so no effect is still on when the pip is
        // shown again.
        if (bActive == false)
        {
            _goCostOnEfx.SetActive(false);
            _goCostAddEfx.SetActive(false);
            _goCostUseEfx.SetActive(false);
        }
        base.SetActive(bActive);
    }

    public void SetVisible(bool bVisibleMainUI, bool bShowAddEfx)
    {
        SetActive(true);
        _uiCostSprite.spriteName = c_spriteName_CostOn;
        if (bVisibleMainUI)
        {
            _goCostOnEfx.SetActive(true);
            // The add effect plays only when the main UI is visible, on top of the on effect.
            if (bShowAddEfx) _goCostAddEfx.SetActive(true);
        }
    }

    public void SetVisibleAsEmpty()
    {
        _uiCostSprite.cachedGameObject.SetActive(true);
        _uiCostSprite.spriteName = c_spriteName_CostOff;
    }

    public bool ShowUseEffect()
    {
        // Only an active pip plays the effect, and the returned flag lets the cost list count how
        // many did. Switching the use effect off and back on restarts it.
        bool bAndTestResult = activeSelf;
        if (bAndTestResult == true)
        {
            _goCostOnEfx.SetActive(false);
            _goCostAddEfx.SetActive(false);
            _goCostUseEfx.SetActive(false);
            _goCostUseEfx.SetActive(true);
        }

        return bAndTestResult;
    }

    public void SetVisibleEffect(bool bVisible)
    {
        if (bVisible == false)
        {
            _goCostOnEfx.SetActive(false);
            _goCostAddEfx.SetActive(false);
            _goCostUseEfx.SetActive(false);
        }
    }

    public void ClearUseEffect()
    {
        _goCostUseEfx.SetActive(false);
    }
}
