/*
 * Permission notice popup: OpenPermission shows it, and the Next button asks
 * NativePermissionManager for permissions, then closes it; the other overrides only defer to
 * PopupBase.
 */
using UnityEngine;
using DG.Tweening;

public class UI_Permission_Popup : PopupBase
{
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    public void OpenPermission()
    {
        SetActive(true);
    }

    public override bool CheckActive()
    {
        return base.CheckActive();
    }

    public override void ClosePopup()
    {
        base.ClosePopup();
    }

    public void OnClickNext()
    {
		MonoSingleton<NativePermissionManager>.instance.RequestPermissions();
        ClosePopup();
    }
}
