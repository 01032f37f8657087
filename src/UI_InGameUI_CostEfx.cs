/*
 * A component whose Init, OnDestroy and SetActive add nothing beyond the base class; the cost list
 * switches it along with its pips.
 */
using UnityEngine;

public class UI_InGameUI_CostEfx : CachingMonoBehaviour
{
    public void Init()
    {
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void SetActive(bool bActive)
    {
        if (bActive == false)
        {
        }
        base.SetActive(bActive);
    }
}
