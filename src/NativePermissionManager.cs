/*
 * Wraps the current Android activity to make permission and device-id calls into Java. Awake
 * fetches the activity once, and Init registers the permission list under a Unity object name. The
 * popup flow loops between opening app settings and rechecking permissions. Once every permission
 * is granted, login moves on to the terms check.
 */
using UnityEngine;

public class NativePermissionManager : MonoSingleton<NativePermissionManager>
{
    AndroidJavaObject jvo;
    string unityObjName;

    static UI_MsgBoxManager.MSGBOX_EVENT adm;

    static string UnityClassName = "com.unity3d.player.UnityPlayer";

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (jvo != null)
            jvo.Dispose();
        jvo = null;
    }

    protected override void Awake()
    {
        base.Awake();
        if (jvo == null)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jvo = jc.GetStatic<AndroidJavaObject>("currentActivity"); // activity is UnityPlayerActivity
                // Init hands this name to the Java side.
                unityObjName = "GlobalManager";
            }
        }
    }

    /// <summary>
    /// Android 권한 목록 초기화 메소드
    /// </summary>
    public void Init()
    {
        jvo.Call("PermissionListInit", unityObjName);
    }

    // 제조사에서 해당 폰에 부여하는 IMEI
    // IMEI 얻을 수 없는 폰일 경우 android_id 로 사용을 권장함
    public string GetUUID()
    {
        // Falls back to the Android assigned id only when the IMEI call returns null. An empty
        // string is returned as is.
        string str = jvo.Call<string>("GetIMEI");
        if (str == null)
            str = jvo.Call<string>("GetAndroidAssignedID");
        return str;
    }
    public string GetIMEI()
    {
        return jvo.Call<string>("GetIMEI");
    }

    // 안드로이드에서 제공해주는 android_id
    public string GetAndroidAssignedID()
    {
        return jvo.Call<string>("GetAndroidAssignedID");
    }

    public bool IsAllPermissionGranted()
    {
        // Two Java calls are made each time. Permissions count as granted when the checked count
        // equals the maximum, for example 3 of 3.
        return jvo.Call<int>("PermissionMaxCount") == jvo.Call<int>("CheckPermissionCount");
    }

    public void RequestPermissions()
    {
        jvo.Call("RequestPermissions");
    }

    // 퍼미션 관련 팝업창에 쓰이는 매서드
    public void PermissionCancelPopup()
    {
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg("NetworkMsg407", "Popup8", "Popup24",delegate 
        { 
            GameManager.ApplicationQuit(true); 
        }
        ,delegate 
        { 
            jvo.Call("OpenAppInfo");
            // Rechecks one second after app settings open. If permissions are still missing, this
            // popup opens again.
            Invoke("AppInfoButtonFunc",1f);
        });
    }

    
    public void PermissionGrantedComplete()
    {
        // Does nothing while any permission is still missing.
        if (IsAllPermissionGranted())
        {
            MonoSingleton<Scene_Login>.instance.TermsCheck();
        }
    }

    public void AppInfoButtonFunc()
    {
        if (IsAllPermissionGranted())
        {
            MonoSingleton<Scene_Login>.instance.TermsCheck();
        }
        else
        {
            PermissionCancelPopup();
        }
    }
}
