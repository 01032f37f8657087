/*
 * Keeps values produced during builds or at runtime in a ScriptableObject reached through a lazily
 * filled static instance. The instance comes from a Resources asset named "BuildData" when one
 * exists, and otherwise from a fresh in-memory object. SetGoogleGCM changes the stored string only
 * when the new value differs.
 */
using UnityEngine;

//빌드혹은 런타임중에만 생성되는 변수들을 저장하는 용도로 쓰자

public class BuildData : ScriptableObject {
    private const string BuildDataSettingsAssetName = "BuildData";
    private const string BuildDataSettingsPath = "Data/Resources";
    private const string BuildDataSettingsAssetExtension = ".asset";

    /// <summary>
    /// Cached result of the instance getter; OnDestroy resets it to null so the next access loads
    /// or creates it again.
    /// </summary>
    private static BuildData _instance;
    public static BuildData instance {
        get {
            if (_instance == null) {
                _instance = Resources.Load(BuildDataSettingsAssetName) as BuildData;
                if (_instance == null) {
                    _instance = ScriptableObject.CreateInstance<BuildData>();
                }
            }
            return _instance;
        }
    }

    void OnDestroy() {
        _instance = null;
    }
    #region BuildData Property

    [SerializeField]
    private string google_gcm_value = "0";

    public string GOOGLE_GCM_VALUE 
    { 
        get
        {
            return google_gcm_value;
        }
    }

    /// <summary>
    /// 굳이 제너레이트override변수로 할 필요는 없는듯하다..
    /// </summary>
    /// <param name="value"></param>
    public void SetGoogleGCM(string value) {
        // Equal values return early, so DirtyEditor is reached only on a real change.
        if (GOOGLE_GCM_VALUE != value) {
            google_gcm_value = value;
            DirtyEditor();
        }
    }
    #endregion
    private static void DirtyEditor()
    {
    }
}
