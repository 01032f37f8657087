/// <summary>
/// Base for the scrolling selection popups. OpenPopup activates the popup and lets the subclass
/// fill the scroll panel. ClosePopup destroys every child of the panel, resets the panel's position
/// and clip offset, and then deactivates the popup. doInst clones the hidden template prefab under
/// the scroll panel and returns the requested component from the clone.
/// </summary>
public class UI_User_SelectPopup : CachingMonoBehaviour
{
    [UnityEngine.SerializeField]
    protected UIPanel    _uiScrollPanel;
    [UnityEngine.SerializeField]
    protected UIScrollView    _uiScrollView;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject    _prefab;

    public UI_User_SelectPopup()
    {
    }

    void Awake()
    {
        // The template stays inactive so that it never shows; doInst activates each clone instead.
        _prefab.SetActive(false);
    }

    protected override void OnDestroy()
    {
        _uiScrollPanel = null;
        _uiScrollView = null;
        _prefab = null;

        base.OnDestroy();
    }

    virtual protected void onOpenPopup()
    {
    }

    public void OpenPopup()
    {
            SetActive(true);
            onOpenPopup();
    }

    virtual protected void onClosePopup()
    {
    }

    public void ClosePopup()
    {
        UnityEngine.Transform panelTransform = _uiScrollPanel.transform;

        // Destroy takes effect at the end of the frame, so childCount does not shrink during the
        // loop and every index stays valid.
        for (int i = 0; i < panelTransform.childCount; ++i)
        {
            UnityEngine.Object.Destroy(panelTransform.GetChild(i).gameObject);
        }

        // Reset so that the next onOpenPopup computes its scroll offset starting from zero.
        panelTransform.localPosition = UnityEngine.Vector3.zero;
        _uiScrollPanel.clipOffset = UnityEngine.Vector2.zero;

        onClosePopup();
        SetActive(false);
    }

    protected T doInst<T>() where T : UnityEngine.MonoBehaviour
    {
        UnityEngine.GameObject obj;

        obj = NGUITools.AddChild(_uiScrollPanel.cachedGameObject, _prefab);
        obj.SetActive(true);

        // GetComponent returns null when the prefab lacks a component of type T.
        return obj.GetComponent<T>();
    }

    public void OnButtonClickClosePopup()
    {
        ClosePopup();
    }
}
