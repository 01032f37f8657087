/*
 * Runs the login scene. It loads the update and login panels and reads the bundled version file,
 * then plays the intro. After the intro it checks permissions, then terms, then asks the server to
 * check the version. The patch flow starts through StartPatch. It compares the client version with
 * the server's, waits for bundle predownload to be ready, asks the user about the download size
 * and waits for bundles and assets to initialise. PatchComplete then runs data setup and the auth
 * check. _ErrorStatus is shared between co_StartPatch and co_VersionCheck, and patch errors end in
 * a one-button popup whose status decides whether to open the store, retry or quit.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Security;

using BrivaFen;
using ObvaTro;

using LitJson;

public class Scene_Login : MonoSingleton<Scene_Login>
{
    [SerializeField]
    GameObject Panel_Intro;

    UI_Panel_Update _uiPanelUpdate;
    UI_Panel_LogInSetting _uiPanelLoginSetting;
    [SerializeField] UI_Term_Popup _termPopup;

    // 패치관련
    enum PATCH_STATUS
    {
        NORMAL = 0,              // 정상
        COMMON_ERROR,            // 일반 에러
        UPDATE_CLIENT,           // 클라이언트 업데이트 필요
        LOAD_VERSION_FAILED,     // 버전, apk 버전 로드실패
        CONNECT_FAILED,           // 서버와의 연결시도 실패
    }

    /// <summary>
    /// co_VersionCheck writes this, and co_StartPatch reads it after that coroutine finishes. It is
    /// reset to NORMAL at every patch start, including retries.
    /// </summary>
    PATCH_STATUS _ErrorStatus;

//--------------------------------------------------

    public static bool bLogining = false;

    protected override void Awake()
    {
        base.Awake();

        var uiManager = gameObject;

        // Both panels are loaded under this scene's own object.
        _uiPanelUpdate = UI_Panel_Update.LoadPanel(uiManager);
        _uiPanelLoginSetting = UI_Panel_LogInSetting.LoadPanel(uiManager);

        GameManager.instance.SetDefaultMask();
        // The intro stays hidden until Start has read the version info, then it is shown and
        // watched.
        Panel_Intro.SetActive(false);

        bLogining = false;
    }

    protected override void OnDestroy()
    {
        _termPopup = null;
        _uiPanelUpdate = null;
        _uiPanelLoginSetting = null;
        Panel_Intro = null;

        base.OnDestroy();
    }
    
    // Use this for initialization
    void Start()
    {
        // Version 파일 로드
        Init_VersionInfo();

        Panel_Intro.SetActive(true);
        
        var watcher = EffectAnimWatcher.Create(Panel_Intro);
        // onIntroPlayEnd runs when the intro animation ends, including when it is cancelled
        // because the object was disabled.
        watcher.CheckStart(onIntroPlayEnd);
    }

    void Init_VersionInfo()
    {
        TextAsset textVersion = Resources.Load<TextAsset>("Version");
        if (textVersion == null)
            Debug.LogError("Load Version File Failed!");
        // Both version keys must be present for the client version to be set. A value that does
        // not parse is passed on as 0.
        Dictionary<string, object> dicClientVersion = JsonMapper.ToObject<Dictionary<string, object>>(textVersion.text);
        object localversion = null, revision = null;
        if (dicClientVersion.TryGetValue("ClientVersion", out localversion)
            && dicClientVersion.TryGetValue("RevisionNumber", out revision))
        {
            int iClientVersion = 0, iRevisionNumber = 0;
            int.TryParse(localversion.ToString(), out iClientVersion);
            int.TryParse(revision.ToString(), out iRevisionNumber);

            GameManager.instance.Set_ClientVersion(iClientVersion, iRevisionNumber);
        }
    }

    void onIntroPlayEnd(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
    {
        Debug.Log("[Scene_Login] IntroPlayEnd");

        NativePermissionManager.instance.Init();
        // When any permission is missing, only the permission popup opens. TermsCheck is public,
        // so the flow can continue from outside this class.
        if(!NativePermissionManager.instance.IsAllPermissionGranted())
        {
            UI_PopupManager.instance.Permission_Popup.OpenPermission();
        }
        else
        {
            TermsCheck();
        }
    }

    public void TermsCheck()
    {
        // The terms popup opens only when the terms have not been accepted and the current
        // language is Korean. Otherwise the flow goes straight to the version check.
        if(!UI_Term_Popup.IsTermOk() && Info_Manager.instance.String.IsCurrLanguageKorean())
        {
            Debug.Log("[Scene_Login] OpenTermPopup");
            _termPopup.OpenTermPopup();
        }
        else
        {
            onVersionCheckFromServer();
        }
    }

    public void onVersionCheckFromServer()
    {
        // The server address is set first, so both the log line and the connect request use the
        // current address.
        DefAddr.instance.SetAddr();
        Debug.LogFormat("[Scene_Login] VersionCheck, ServerAddr: {0},{1}", DefAddr.instance.NET_GAME_SERVER_ADDR, DefAddr.instance.NET_GAME_SERVER_PORT.ToString());

        Debug.Log("[Scene_Login] Send_Req_AS_Login_Connect(CONNECT_VERSION_CHECK)");
        NetManager_AS.instance.Send_Req_AS_Login_Connect(EAS_CONNECT_TYPE.ECONNECT_VERSION_CHECK);
    }

    #region 업데이트 시작
    public void StartPatch()
    {
        StartCoroutine(co_StartPatch());
    }

    IEnumerator co_StartPatch()
    {
        Debug.Log("[Scene_Login] StartPatch");
        _ErrorStatus = PATCH_STATUS.NORMAL;
        // Sets up the panel and starts the download-count coroutine before any manager is cleared.
        _uiPanelUpdate.OnStartPatch();

        // download count 업데이트 루틴 추가
        StartCoroutine(co_UpdatePatchCount());
        yield return new WaitForSeconds(0.1f);

        // Clearing both managers before the bundle manager is set up again lets a retry from
        // ReconnectDownload start from a clean state.
        ObvaTro.BundleManager.ClearManager();
        ObvaTro.AssetManager.ClearManager();

        ObvaTro.BundleManager.InitManager();

        // Version 체크
        if (!ObvaTro.BundleSettings.Load().loadFromStreamingAssets)
        {
            yield return StartCoroutine(co_VersionCheck());

            // UPDATE_CLIENT is checked first so it gets its own store message. Any other
            // non-normal status gets the generic one.
            if (_ErrorStatus == PATCH_STATUS.UPDATE_CLIENT)
            {
                // 버전 업데이트 해야함
                PatchMessage_OneButton(PATCH_STATUS.UPDATE_CLIENT, "Patch2");
                yield break;
            }

            // 버전식 오류 확인
            if (_ErrorStatus != PATCH_STATUS.NORMAL)
            {
                PatchMessage_OneButton(_ErrorStatus, "Patch1");
                yield break;
            }
        }
        // Polls once per frame. On a bundle error PatchComplete shows its error popup and quits on
        // OK.
        while (!ObvaTro.BundleManager.isReadyPredownload)
        {
            if (ObvaTro.BundleManager.isError == true)
            {
                PatchComplete();
                yield break;
            }
            yield return null;
        }

        // Predownload is started only inside CheckUpdateSize, either directly or from a popup
        // button, while this coroutine keeps polling below.
        CheckUpdateSize(ObvaTro.BundleManager.Instance.totalPreloadSize);

        while (!ObvaTro.BundleManager.isInitialized)
        {
            if (ObvaTro.BundleManager.isError == true)
            {
                PatchComplete();
                yield break;
            }
            yield return null;
        }

        // Asset setup starts only after the bundle manager reports that it is initialised.
        ObvaTro.AssetManager.InitManager();
        while (!ObvaTro.AssetManager.isInitialized)
        {
            if (ObvaTro.AssetManager.isError == true)
            {
                PatchComplete();
                yield break;
            }
            yield return null;
        }
		
        PatchComplete();
    }

    // 버전 체크 시작
    IEnumerator co_VersionCheck()
    {
        // Leaves _ErrorStatus at NORMAL when the local file has no ClientVersion key or the server
        // version is not newer.
        TextAsset textVersion = Resources.Load<TextAsset>("Version");
        if (textVersion == null)
        {
            Debug.LogError("Load Version File Failed!");
            _ErrorStatus = PATCH_STATUS.LOAD_VERSION_FAILED;
            yield break;
        }
        Dictionary<string, object> dicClientVersion = JsonMapper.ToObject<Dictionary<string, object>>(textVersion.text);
        object localversion = null;
        if (dicClientVersion.TryGetValue("ClientVersion", out localversion))
        {
            string strServerVersionWWWUrl = ObvaTro.BundleManager.GetDownloadUrl("Version.txt");

            Dictionary<string, object> dicServerVersion = null;
            // The using block disposes the request when it exits, including through the yield
            // breaks inside it.
            using (WWW wwwReadVersion = new WWW(strServerVersionWWWUrl))
            {
                // 업데이트 파일 다운로드 완료까지 기다림
                yield return wwwReadVersion;

                // 서버에 파일 있는지 확인
                if (!string.IsNullOrEmpty(wwwReadVersion.error))
                {
                    _ErrorStatus = PATCH_STATUS.CONNECT_FAILED;
                    yield break;
                }

                if(string.IsNullOrEmpty(wwwReadVersion.text))
                {
                    _ErrorStatus = PATCH_STATUS.CONNECT_FAILED;
                    yield break;
                }

                try
                {
                    // A parse failure leaves dicServerVersion null with CONNECT_FAILED set, so the
                    // comparison below is skipped.
                    dicServerVersion = JsonMapper.ToObject<Dictionary<string, object>>(wwwReadVersion.text);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.Message);
                    _ErrorStatus = PATCH_STATUS.CONNECT_FAILED;
                }
            }

            // 버전확인
            if (dicServerVersion != null)
            {
                int iLocalVer, iServerVer;
                int.TryParse(localversion.ToString(), out iLocalVer);
                // A server file with no ClientVersion key counts as a failed connect. Text that does not
                // parse reads as version 0.
                object serverversion = null;
                if (!dicServerVersion.TryGetValue("ClientVersion", out serverversion) || serverversion == null)
                {
                    _ErrorStatus = PATCH_STATUS.CONNECT_FAILED;
                    yield break;
                }
                int.TryParse(serverversion.ToString(), out iServerVer);

                // 서버 버전이 높으면 업그레이드 하세요.
                if (iServerVer > iLocalVer)
                {
                    _ErrorStatus = PATCH_STATUS.UPDATE_CLIENT;
                }
            }
        }
    }

    void CheckUpdateSize(long updatesize)
    {
        // A size of zero or less starts predownload without asking the user.
        if (updatesize > 0)
        {
            NetworkReachability State = Util.CheckNetworkState();
            StringBuilder sb = new StringBuilder();
            // On mobile data the user sees a warning first and then the size confirmation.
            // Declining either one leads to the quit message.
            if (State == NetworkReachability.ReachableViaCarrierDataNetwork)        // 3G
            {
                UI_PopupManager.instance.MSGBOX.OpenTwoButtonNetworkMsg("Patch3", "Popup4", "Popup3", delegate ()    // 1. 아니요  2. 예
                {
                    // 아니요
                    // 게임 종료
                    PatchMessage_OneButton(PATCH_STATUS.COMMON_ERROR, "Patch6");
                    return;
                },
                delegate ()
                {	//  2. 예    
                    // 데이터 크기 취합
                    string str = Info_Manager.instance.String.GetString("Patch4");
                    // The Patch4 string is used as a format with the readable download size.
                    sb.AppendFormat(str, Util.ConvertByteToSize(updatesize));
                    UI_PopupManager.instance.MSGBOX.OpenTwoButtonNetworkMsg(sb.ToString(), "Popup2", "Popup1", delegate ()    // 1.아니요  2. 예
                    {
                        // 아니요
                        // 게임 종료
                        PatchMessage_OneButton(PATCH_STATUS.COMMON_ERROR, "Patch5");                              // 게임을 종료하시겠습니까?
                        return;
                    },
                    delegate ()
                    {	//  2. 예
                        ObvaTro.BundleManager.Instance.StartPredownload();
                        return;
                    });
                    return;
                });
            }
            else if (State == NetworkReachability.ReachableViaLocalAreaNetwork)               // WIFI 확인
            {
                string logFormat = Info_Manager.instance.String.GetString("Patch4");
                sb.AppendFormat(logFormat, Util.ConvertByteToSize(updatesize));
                Debug.Log("[Scene_Login] CheckUpdateSize: " + sb);
                UI_PopupManager.instance.MSGBOX.OpenTwoButtonNetworkMsg(sb.ToString(), "Popup2", "Popup1", delegate ()    // 1.아니요  2. 예
                {
                    // 아니요
                    // 게임 종료
                    PatchMessage_OneButton(PATCH_STATUS.COMMON_ERROR, "Patch5");                              // 게임을 종료하시겠습니까?
                    return;
                },
                delegate ()
                {	//  2. 예
                    ObvaTro.BundleManager.Instance.StartPredownload();
                    return;
                });
            }
            else
            {
                // 인터넷에 엑세스 할수 없는 상황임.
                PatchMessage_OneButton(PATCH_STATUS.CONNECT_FAILED, "Patch7");
            }
        }
        else
        {
            ObvaTro.BundleManager.Instance.StartPredownload();
        }
    }

    void PatchMessage_OneButton(PATCH_STATUS status, string errorMsg)
    {
        // The incoming text is a string key that is swapped for its localised text before it is
        // shown.
        errorMsg = Info_Manager.instance.String.GetString(errorMsg);
        Debug.Log(errorMsg);
        UnityEngine.Debug.LogFormat("[PatchMessage]: {0}", errorMsg);
        UI_PopupManager.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OK, UI_MsgBoxManager.EBUTTON_TYPE.EBUTTON_1000, errorMsg, delegate()
        {
            // On OK, UPDATE_CLIENT opens the store page and CONNECT_FAILED offers a retry.
            // COMMON_ERROR, LOAD_VERSION_FAILED and NORMAL all quit the app.
            switch (status)
            {
                case PATCH_STATUS.UPDATE_CLIENT:
                    Application.OpenURL("market://details?id=com.velrovo.rush");
                    break;
                case PATCH_STATUS.CONNECT_FAILED:
                    ReconnectDownload();
                    break;
                default:
                    GameManager.AppQuit();
                    break;
            }
            return;
        });
    }

    void ReconnectDownload()
    {
        string str = Info_Manager.instance.String.GetString("Patch12");
        UI_PopupManager.instance.MSGBOX.OpenTwoButtonNetworkMsg(str, "Popup2", "Popup1", delegate ()    // 1.아니요  2. 예
        {
            // 아니요
            GameManager.AppQuit();
            return;
        },
delegate ()
{	//  2. 예
    // Yes restarts the whole patch from the beginning, clearing the managers again. No quits the
    // app.
    StartCoroutine(co_StartPatch());
    return;
});
    }

    IEnumerator co_UpdatePatchCount()
    {
        int iPrevCount = 0;
        while (true)
        {
            // Reports progress only while a maximum count is known and the bundle manager is not
            // yet initialised.
            int maxCount = ObvaTro.BundleManager.Instance.maxPreloadCount;
            if (maxCount != 0 && !ObvaTro.BundleManager.isInitialized)
            {
                if (iPrevCount != ObvaTro.BundleManager.Instance.curPreloadCount)
                {
                    Debug.Log(string.Format("Scene_Login : Patch download count - {0}", ObvaTro.BundleManager.Instance.curPreloadCount));
                    iPrevCount = ObvaTro.BundleManager.Instance.curPreloadCount;
                }

                // PreloadRequest가 있는지 검사
                bool bExistDownLoadBundle = ObvaTro.BundleManager.Instance.listPreloadRequests != null && ObvaTro.BundleManager.Instance.listPreloadRequests.Count > 0;
                if (bExistDownLoadBundle)
                {
                    // Shows the progress of the first pending request along with the count. For
                    // example, a request at 0.4 with 3 of 10 done passes (0.4, 3, 10).
                    float fProgressValue = ObvaTro.BundleManager.Instance.listPreloadRequests[0].progress;
                    _uiPanelUpdate.SetPatchProgressValue(fProgressValue, ObvaTro.BundleManager.Instance.curPreloadCount, maxCount);
                }
                else
                {
                    // 업데이트할거 없을때 0/0(MAX)로 표시
                    if (ObvaTro.BundleManager.Instance.curPreloadCount >= maxCount && ObvaTro.BundleManager.Instance.listPreloadRequests == null)
                    {
                        _uiPanelUpdate.SetProgressValueMax();
                        Debug.Log("[Scene_Login] UpdatePatchCount End");
                        yield break;
                    }
                }
            }

            yield return null;
        }
    }

    // 패치 완료
    void PatchComplete()
    {
        // An error from either manager logs the asset manager's error text, shows the Toast83
        // message and quits on OK.
        if (ObvaTro.AssetManager.isError == true || ObvaTro.BundleManager.isError == true)
        {
            string errorMsg = ObvaTro.AssetManager.error;
            Debug.LogError(errorMsg);
            errorMsg = Info_Manager.instance.String.GetString("Toast83");
            UI_PopupManager.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OK, UI_MsgBoxManager.EBUTTON_TYPE.EBUTTON_1000, errorMsg, delegate ()
            {
                GameManager.AppQuit();
                return;
            });
            return;
        }
        SoundManager.instance.OnPatchComplete();

        StartCoroutine(co_DataSetting());
    }

    IEnumerator co_DataSetting()
    {
        StopCoroutine(co_UpdatePatchCount());
        // Waits for GameManager's data setup, passing this scene to it.
        yield return StartCoroutine(GameManager.instance.DataSetting(this));

        _uiPanelUpdate.SetActive(false);

        // Hides the update panel and waits for the end of the frame before starting the auth
        // check.
        yield return new WaitForEndOfFrame();

        _uiPanelLoginSetting.CheckAuth();
    }
    #endregion

    /// <summary>
    /// These public methods only pass the call on to the update or login panel.
    /// </summary>
    public void OpenSelectGameServerView()
    {
        Debug.Log("Scene_Title::OpenStartPanel");

        _uiPanelLoginSetting.OnOpenSelectGameServerView();
    }

    public void ChangeServer(Info_Channel.ChannelInfo serverInfo)
    {
        _uiPanelLoginSetting.ChangeServer(serverInfo);
    }

    public void SetDataInitProgressValueMax()
    {
        _uiPanelUpdate.SetProgressValueMax();
    }

    public void SetDataInitProgressValue(int iCurr, int iCount)
    {
        _uiPanelUpdate.SetDataInitProgressValue(iCurr, iCount);
    }

    public bool EscCloseEvent()
    {
        return _uiPanelLoginSetting.EscCloseEvent();
    }
}
