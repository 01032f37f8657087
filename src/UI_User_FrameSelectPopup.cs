/// <summary>
/// On opening, stacks an owned-frame group and then a not-owned group in the scroll panel. It then
/// scrolls so that the top of the first group meets the top of the view.
/// </summary>
public class UI_User_FrameSelectPopup : UI_User_SelectPopup
{
    public UI_User_FrameSelectPopup()
    {
    }

    override protected void onOpenPopup()
    {
        _uiScrollView.movement = UIScrollView.Movement.Vertical;
        UnityEngine.Transform panelTransform = _uiScrollPanel.cachedTransform;

        UnityEngine.Vector3 startPos = UnityEngine.Vector3.zero;

        UnityEngine.Transform t = SetFrameSelectObject(true);
        t.parent = panelTransform;
        t.localPosition = startPos;
        t.localScale = UnityEngine.Vector3.one;
        // The cursor moves to the first group's bottom edge. Group heights come from the colliders
        // that SetFrameList has just resized.
        startPos -= new UnityEngine.Vector3(0, t.GetComponent<UnityEngine.BoxCollider>().size.y / 2);

        t = SetFrameSelectObject(false);
        t.parent = panelTransform;
        t.localScale = UnityEngine.Vector3.one;
        // The second group's centre sits half its height below the cursor. With heights 300 and
        // 150, it lands at y -225.
        startPos = new UnityEngine.Vector3(0, startPos.y - t.GetComponent<UnityEngine.BoxCollider>().size.y / 2);
        t.localPosition = startPos;

        // Half the view height minus half the first group's height. For a view of 800 and a group
        // of 300, the panel moves up 250 and the clip moves down 250. The visible area stays put,
        // and the group's top edge lands on the view's top edge.
        float setSize = _uiScrollPanel.GetViewSize().y / 2 - panelTransform.GetChild(0).GetComponent<UnityEngine.BoxCollider>().size.y / 2;
        panelTransform.localPosition = new UnityEngine.Vector3(0, setSize);
        _uiScrollPanel.clipOffset = new UnityEngine.Vector2(0, -setSize);
    }

    UnityEngine.Transform SetFrameSelectObject(bool bHave)
    {
        UI_User_FrameSelect script = doInst<UI_User_FrameSelect>();
        System.Collections.Generic.List<int> lstFrame = MonoSingleton<Info_Manager>.instance.User.GetCharFrameList(bHave);

        script.SetFrameList(lstFrame, bHave);

        return script.cachingTR;
    }
}
