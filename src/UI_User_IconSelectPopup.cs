/// <summary>
/// On opening, creates one icon group for each category value from BASIC through SPECIAL.
/// Categories whose list is null or empty are skipped. The groups are stacked top to bottom by
/// their collider heights, and the panel is then scrolled so the first group's top meets the top of
/// the view.
/// </summary>
public class UI_User_IconSelectPopup : UI_User_SelectPopup
{
    public UI_User_IconSelectPopup()
    {
    }

    override protected void onOpenPopup()
    {
        _uiScrollView.movement = UIScrollView.Movement.Vertical;

        UnityEngine.Vector3 startPos = UnityEngine.Vector3.zero;

        // Every byte value between BASIC and SPECIAL is cast to a category and queried.
        for (byte i = (byte)BrivaFen.ECHAR_ICON_TYPE.BASIC; i <= (byte)BrivaFen.ECHAR_ICON_TYPE.SPECIAL; i++)
        {
            UnityEngine.Transform t = SetIconSelectObject(i);

            if (t != null)
            {
                // A zero cursor means no group has been placed yet. Later groups centre half their
                // height below the cursor and then move it to their bottom edge. With heights 300
                // and 450, the groups sit at y 0 and -375, and the cursor ends at -600.
                if (startPos == UnityEngine.Vector3.zero)
                {
                    t.localPosition = startPos;
                    startPos -= new UnityEngine.Vector3(0, t.GetComponent<UnityEngine.BoxCollider>().size.y / 2);
                }
                else
                {
                    startPos = new UnityEngine.Vector3(0, startPos.y - t.GetComponent<UnityEngine.BoxCollider>().size.y / 2);
                    t.localPosition = startPos;
                    startPos -= new UnityEngine.Vector3(0, t.GetComponent<UnityEngine.BoxCollider>().size.y / 2);
                }
            }
        }

        UnityEngine.Transform panelTransform = _uiScrollPanel.cachedTransform;

        // Aligns the top of the first child with the top of the view, in the same way as the frame
        // popup.
        float setSize = _uiScrollPanel.GetViewSize().y / 2 - panelTransform.GetChild(0).GetComponent<UnityEngine.BoxCollider>().size.y / 2;
        panelTransform.localPosition = new UnityEngine.Vector3(0, setSize);
        _uiScrollPanel.clipOffset = new UnityEngine.Vector2(0, -setSize);
    }

    /// <summary>
    /// Returns null when the category has no icons, so that the caller skips placing it.
    /// </summary>
    UnityEngine.Transform SetIconSelectObject(byte iconType)
    {
        UnityEngine.Transform Line = null;

        BrivaFen.ECHAR_ICON_TYPE icontype = (BrivaFen.ECHAR_ICON_TYPE)iconType;

        System.Collections.Generic.List<int> lstIcon = MonoSingleton<Info_Manager>.instance.User.GetCharIconList(icontype);

        if (lstIcon != null)
        {
            if (lstIcon.Count > 0)
            {
                UI_User_IconSelect script = doInst<UI_User_IconSelect>();
                script.SetIconSelect(lstIcon, icontype);

                Line = script.cachingTR;
            }
        }

        return Line;
    }
}
