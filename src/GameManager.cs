/*
 * Acts as the app-wide coordinator that persists across scene loads. The first instance survives
 * and sets up the loading indicator, the in-game manager object and the layer controller, while
 * any later instance destroys itself. Scene loads decide which manager singletons are loaded or
 * unloaded, and DataSetting runs login-time data setup before the other managers' Init calls.
 * Escape presses pass through a chain of guards to popups, scene handlers or the quit box.
 * Network-error, logout, restart and quit flows share LogOutAndRestart and ApplicationQuit, and
 * the nested LayerController keeps UICamera's event mask in step with a list of active layers.
 */
using BrivaFen;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GameManager : MonoSingleton<GameManager> {
    public enum eScene_Type : int
    {
        START = 0x0,
        TITLE = 0x1,
        LOGIN = 0x2,
        PROLOGUE = 0x3,
        NICKNAME = 0x4,
        LOBBY = 0x5,
        LOADING = 0x6,
        GAME = 0x7,
    }

    /// <summary>
    /// END is one past the last cached layer: CachingLayerMaskValue stops at the literal 10, which
    /// equals END, so END itself never gets a mask entry.
    /// </summary>
    public enum eLAYER : byte
    {
        Default = 0x0,
        MainUI = 0x8,
        PickingUI = 0x9,
        END = 0xa,
    }

    /// <summary>
    /// Tracks which layers are active in lstUseLayer and keeps
    /// UICamera.eventHandler.eventReceiverMask equal to the sum of their cached masks; every mask
    /// change goes through this class so the list and the mask stay in step.
    /// </summary>
    public class LayerController
    {
        private List<GameManager.eLAYER> lstUseLayer;

        private Dictionary<GameManager.eLAYER, int> dicLayerMaskValue;

        public LayerController()
        {
            this.lstUseLayer = new List<GameManager.eLAYER>();
            this.CachingLayerMaskValue();
        }

        public void Dispose()
        {
            Util.ListDeleteAll<GameManager.eLAYER>(this.lstUseLayer);
            Util.DicDeleteAll<GameManager.eLAYER, int>(ref this.dicLayerMaskValue);
        }

        /// <summary>
        /// Caches one entry for every enum value from 0 to 9, using the value's ToString as the
        /// Unity layer name; for example, if MainUI resolves to layer 8, its mask is 1 &lt;&lt; 8 =
        /// 256.
        /// </summary>
        private void CachingLayerMaskValue()
        {
            this.dicLayerMaskValue = new Dictionary<GameManager.eLAYER, int>();
            GameManager.eLAYER eLAYER = GameManager.eLAYER.Default;
            while ((int)eLAYER < 10)
            {
                this.dicLayerMaskValue.Add(eLAYER, 1 << LayerMask.NameToLayer(eLAYER.ToString()));
                eLAYER += 1;
            }
        }

        /// <summary>
        /// Any layer without a cached entry, such as END, logs an error and falls back to the
        /// Default mask instead of throwing.
        /// </summary>
        public int GetMaskFromLayer(GameManager.eLAYER layer)
        {
            if (this.dicLayerMaskValue.ContainsKey(layer))
            {
                return this.dicLayerMaskValue[layer];
            }
            Debug.LogError(string.Format("LayerController Error : Do not have this layer({0})", layer.ToString()));
            return this.dicLayerMaskValue[GameManager.eLAYER.Default];
        }

        /// <summary>
        /// Replaces the whole receiver mask rather than adding to it, so the tracked list is reset
        /// to hold only this layer.
        /// </summary>
        public void SetEventMask(GameManager.eLAYER layer)
        {
            UICamera.eventHandler.eventReceiverMask = this.GetMaskFromLayer(layer);
            this.lstUseLayer.Clear();
            this.lstUseLayer.Add(layer);
        }

        /// <summary>
        /// Empty or null input leaves the current mask untouched; otherwise the first layer resets
        /// the mask and each later one is added, so with MainUI at 256 and PickingUI at 512 the
        /// result would be 768.
        /// </summary>
        public void SetEventMask(params GameManager.eLAYER[] layers)
        {
            if (layers == null || layers.Length == 0)
            {
                return;
            }
            this.SetEventMask(layers[0]);
            if (layers.Length > 1)
            {
                for (int i = 1; i < layers.Length; i++)
                {
                    this.AddEventMask(layers[i]);
                }
            }
        }

        /// <summary>
        /// The IsUseLayer guard matters because the mask is combined by addition: adding the same
        /// layer twice would carry into other bits instead of leaving the mask unchanged.
        /// </summary>
        public void AddEventMask(GameManager.eLAYER layer)
        {
            if (!this.IsUseLayer(layer))
            {
                this.lstUseLayer.Add(layer);
                UICamera eventHandler = UICamera.eventHandler;
                // The eventHandler is read into a local first, so the += updates the field on that
                // shared camera handler.
                eventHandler.eventReceiverMask += this.GetMaskFromLayer(layer);
                return;
            }
            Debug.LogError(string.Format("LayerController Error : Are already using the corresponding layer({0}).", layer));
        }

        /// <summary>
        /// Subtraction is only done for a layer in the list, which keeps the mask from going below
        /// the sum of the still-active layers.
        /// </summary>
        public void PopEventMask(GameManager.eLAYER layer)
        {
            if (this.IsUseLayer(layer))
            {
                this.lstUseLayer.Remove(layer);
                UICamera eventHandler = UICamera.eventHandler;
                eventHandler.eventReceiverMask -= this.GetMaskFromLayer(layer);
                return;
            }
            Debug.LogError(string.Format("LayerController Error : not using Layer({0})", layer));
        }

        public bool IsUseLayer(GameManager.eLAYER layer)
        {
            return this.lstUseLayer.FindIndex((GameManager.eLAYER item) => item == layer) != -1;
        }
    }

    /// <summary>
    /// Counts GameManager instances ever created; only the instance that brings it to 1 is kept, so
    /// it is never decremented.
    /// </summary>
    public static int CREATECOUNT;

	private GameManager.LayerController layerController;

	private GameObject LoadingIndicator;

	private GameObject _InGameManager;

	private int iClientVersion;

	private int iRevisionNum;

	private bool NetIndicatorActive;

	private static float endtime;

	private static float stProfileTime;

	public static AndroidJavaObject plugin = null;

	/// <summary>
	/// Falls back to the current Android activity when plugin has not been set yet, and turns any
	/// failure in the Java call into an empty string so callers never see an exception.
	/// </summary>
	public static string GetXignCodeCookie(string seed)
	{
		try
		{
			if (GameManager.plugin == null)
			{
				AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				GameManager.plugin = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
			}
			return plugin.Call<string>("GetCookie", new object[]
			{
				seed
			});
		}
		catch
		{
			return string.Empty;
		}
	}

	protected override void Awake()
	{
		base.Awake();
        // vSync is turned off so frame pacing is left to other settings, and multi-touch is
        // disabled for the whole app.
        QualitySettings.vSyncCount = 0;
        Input.multiTouchEnabled = false;
        CREATECOUNT++;
        if (CREATECOUNT == 1)
        {
            DontDestroyOnLoad(base.gameObject);
            GameObject gameObject = GameObject.Find("Manager");
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Duplicates are removed at once and return early, so none of the setup below runs
            // twice.
            DestroyImmediate(base.gameObject);
            return;
        }
        AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        plugin = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // Requires an object named InGameManager in the first scene, since GameObject.Find returns
        // null and SetActive would then throw; it starts inactive until InGameInit.
        this._InGameManager = GameObject.Find("InGameManager");
        this._InGameManager.SetActive(false);
        this.layerController = new GameManager.LayerController();
        // The indicator is created once, kept across scenes and hidden until NetLoadingIndicator
        // turns it on.
        this.LoadingIndicator = (UnityEngine.Object.Instantiate(SR_Global.Resource_Load("Prefab/UI/Common/Loading_Indicator", true)) as GameObject);
        UnityEngine.Object.DontDestroyOnLoad(this.LoadingIndicator);
        this.LoadingIndicator.SetActive(false);
        UnityEngine.Object.Instantiate(SR_Global.Resource_Load("Prefab/UI/Common/DevModeDisplay", true));

        // A failure in Info_Manager setup is logged but does not stop Awake, which has already
        // finished the object setup above.
        try
        {
            MonoSingleton<Info_Manager>.instance.InitMgr();
        }
        catch (Exception ex)
        {
            Debug.LogError("GameManager Awake Fail! : " + ex);
        }
    }

	protected override void OnDestroy()
	{
		this.LoadingIndicator = null;
		this._InGameManager = null;
		base.OnDestroy();
	}

	/// <summary>
	/// Waits one frame before setting the country code, so other objects' Awake and Start calls run
	/// first.
	/// </summary>
	private IEnumerator Start()
    {
        yield return null;
        Util.SetCountryCode(string.Empty);
        yield break;
	}

	private void OnLevelWasLoaded(int loadLevel)
	{
		// 7 is the value of eScene_Type.GAME: leaving any other scene unloads characters and
		// effects, while entering the game scene loads the in-game managers and restores the
		// MainUI and PickingUI event mask. Memory is released on every load.
		if (loadLevel != 7)
		{
			MonoSingleton<CharManager>.instance.UnLoad();
			MonoSingleton<EffectManager>.instance.UnLoad();
		}
		else
		{
			// Records the time since the last StartProfile, which DataSetting sets before its data
			// load.
			GameManager.EndProfile();
			MonoSingleton<SkillManager>.instance.Load();
			MonoSingleton<TriggerManager>.instance.Load();
			MonoSingleton<ObjectSkillManager>.instance.Load();
			MonoSingleton<SkillObjectPauseManager>.instance.Load();
			MonoSingleton<SkillStaticManager>.instance.Load();
			MonoSingleton<CharManager>.instance.Load();
			MonoSingleton<StageManager>.instance.Load();
			MonoSingleton<EffectManager>.instance.Load();
			MonoSingleton<WeaponManager>.instance.Load();
			MonoSingleton<SummonStaticManager>.instance.Load();
			CharColors.PreLoad();
			MonoSingleton<GameManager>.instance.SetDefaultMask();
		}
		GameManager.MemoryRelease();
	}

	/// <summary>
	/// Coroutine whose order matters: the manager Init calls only run after Info_Manager's data
	/// coroutine has finished, and the login scene's progress bar is set to full afterwards.
	/// </summary>
	public IEnumerator DataSetting(Scene_Login sceneLogIn)
	{
		GameManager.StartProfile();
		yield return base.StartCoroutine(MonoSingleton<Info_Manager>.instance.DataInfo_Init(sceneLogIn));
		GameManager.EndProfile();
		MonoSingleton<SoundManager>.instance.Init();
		MonoSingleton<CharManager>.instance.Init();
		MonoSingleton<StageManager>.instance.Init();
		MonoSingleton<EffectManager>.instance.Init();
		MonoSingleton<WeaponManager>.instance.Init();
		MonoSingleton<SkillManager>.instance.Init();
		MonoSingleton<ObjectSkillManager>.instance.Init();
		MonoSingleton<EventSysManager>.instance.Init();
		sceneLogIn.SetDataInitProgressValueMax();
		yield return new WaitForSeconds(0f);
		yield break;
	}

	public static void StartProfile()
	{
		GameManager.endtime = 0f;
		GameManager.stProfileTime = Time.realtimeSinceStartup;
	}

	public static void EndProfile()
	{
		GameManager.endtime = Time.realtimeSinceStartup - GameManager.stProfileTime;
	}

	private void Update()
	{
		this.KeyInputCheckLoop();
	}

	/// <summary>
	/// Guards run in order, and each one can swallow the key: a scene that blocks Escape, an open
	/// server-closed popup, or an active network indicator. Past them, active navigation only opens
	/// the quit box from the lobby HOME panel, an open popup stack is popped unless it refuses
	/// permission, the game scene passes Escape to its UI, and the login and lobby scenes try their
	/// own handler before the quit box opens.
	/// </summary>
	private void KeyInputCheckLoop()
	{
		if (!Input.GetKeyUp(KeyCode.Escape))
		{
			return;
		}
		if (MonoSingleton<SR_SceneManager>.instance.IsNotAllowEscKey())
		{
			return;
		}
		if (UI_ServerClosed_Popup.isOpen)
		{
			return;
		}
		if (this.GetIndicatorState())
		{
			return;
		}
		if (MonoSingleton<EventSysManager>.instance.isActiveNavi)
		{
			if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Lobby)
			{
				if (MonoSingleton<PanelManager>.instance != null)
				{
					if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.HOME)
					{
						this.openQuitMsgBox(true);
					}
				}
			}
		}
		else if (MonoSingleton<UI_PopupManager>.instance.CheckCallStack())
		{
			if (!MonoSingleton<UI_PopupManager>.instance.CheckPermission())
			{
                MonoSingleton<UI_PopupManager>.instance.PopCallStack();
            }
		}
		else if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.EscCloseEvent(false);
		}
		else
		{
			bool flag = false;
			switch (MonoSingleton<SR_SceneManager>.instance.SceneType)
			{
			case SR_SceneManager.E_TYPE.SR_Login:
				flag = MonoSingleton<Scene_Login>.instance.EscCloseEvent();
				break;
			case SR_SceneManager.E_TYPE.SR_Lobby:
				if (MonoSingleton<PanelManager>.instance != null)
				{
					flag = MonoSingleton<PanelManager>.instance.EscCloseEvent();
				}
				break;
			}
			if (!flag)
			{
				this.openQuitMsgBox(false);
			}
		}
	}

	/// <summary>
	/// Both callbacks are empty, so neither button starts a logout from here.
	/// </summary>
	public static void AppLogOut()
	{
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg("Popup50", "Popup4", "Popup3", delegate
		{
        }, delegate
		{
			return;
		});
	}

	public void OpenMsgBoxNetworkErrorRetryOrQuit(UI_MsgBoxManager.MSGBOX_EVENT funcRetry, string strMsgKey = null)
	{
		// The network indicator is hidden first so the message box is not covered and camera touch
		// is enabled again.
		this.NetLoadingIndicator(false);
		if (strMsgKey == null)
		{
			strMsgKey = "NetworkMsg6+\n\n+NetworkMsg7";
		}
		string yesLabel = "Popup7";
		string noLabel = "Popup8";
		// The retry button runs the caller's funcRetry, while the other button disconnects and
		// quits without sending a quit request.
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg(strMsgKey, yesLabel, noLabel, funcRetry, new UI_MsgBoxManager.MSGBOX_EVENT(this.AppQuit_NotSendReq));
	}

	public void OpenMsgBoxNetworkErrorQuit(string strMsgKey)
	{
		// The OK button ends through AppQuit_NotSendReqWithServerKick, which passes true to
		// NetDisconnect.
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.OK, strMsgKey, new UI_MsgBoxManager.MSGBOX_EVENT(MonoSingleton<GameManager>.instance.AppQuit_NotSendReqWithServerKick), false, 0.5f);
	}

	public void OpenMsgBoxChangeAccount()
	{
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenTwoButtonNetworkMsg("Popup81", "Popup2", "Popup1", delegate
		{
			// The pending account change is taken and cleared before UnAuthenticate is called; if
			// none is pending, nothing happens.
			Info_User.ChangeAuthInfo changeAuthInfo = MonoSingleton<Info_Manager>.instance.User._ChangeAuthInfo;
			if (changeAuthInfo == null)
			{
				return;
			}
			MonoSingleton<Info_Manager>.instance.User._ChangeAuthInfo = null;
			MonoSingleton<AccountManager>.instance.UnAuthenticate(changeAuthInfo._AuthInfo, delegate(ML.Auth.AuthBase authObj, bool result)
			{
				Debug.LogFormat("[AccountManager] UnAuthenticate Callback. Called. Result:'{0}'", new object[]
				{
					result
				});
			});
		}, delegate
		{
			// Reads _ChangeAuthInfo without a null check, so this path expects the pending account
			// change to still be set when the button is pressed.
			Def.DEF_USER_TYPE usertype_ = MonoSingleton<Info_Manager>.instance.User._ChangeAuthInfo._UserType;
			MonoSingleton<AccountManager>.instance.SaveLastLoginAccount(usertype_);
			this.AppRestart();
		});
	}

	private void openQuitMsgBox(bool bToggle = false)
	{
		MonoSingleton<UI_PopupManager>.instance.GameQuit_Popup.Open(bToggle);
    }

	/// <summary>
	/// The quit request is sent to the server in both branches; with bLogout the app returns to the
	/// title scene and forgets the saved login account instead of closing.
	/// </summary>
	public static void AppQuit(bool bLogout = false)
	{
        Singleton<NetManager_GS>.instance.Send_Req_App_Quit(1);
        if (bLogout)
        {
            GameManager.LogOutAndRestart(false);
            MonoSingleton<AccountManager>.instance.DeleteLastLoginAccount();
        }
        else
        {
            GameManager.ApplicationQuit(false);
        }
    }

    public static void OpenMoreGame()
    {
        Application.OpenURL("http://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    /// <summary>
    /// Tears down in order: network logout, user data reset, navigation, open message boxes, any
    /// pending delayed indicator display, the indicator itself and background music, then loads the
    /// title scene last.
    /// </summary>
    private static void LogOutAndRestart(bool bServerKick = false)
	{
		Debug.Log("[GameManager] LogOutAndRestart");
        
		Singleton<NetManager_GS>.instance.GameLogout(bServerKick);
		MonoSingleton<Info_Manager>.instance.LogOutAndRestart();
		if (MonoSingleton<EventSysManager>.instance != null)
		{
			MonoSingleton<EventSysManager>.instance.ClearNaviSystem();
		}
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.Clear_MsgBoxList();
		MonoSingleton<GameManager>.instance.CancelInvoke("RenderIndicator");
		MonoSingleton<GameManager>.instance.NetLoadingIndicator(false);
		MonoSingleton<SoundManager>.instance.StopPlayBGM();
		MonoSingleton<SR_SceneManager>.instance.ChangeSceneToTitle();
	}

	private void AppRestart()
	{
		Debug.Log("[GameManager] AppRestart");
		// The quit request is sent before GameLogout, so the server hears about the session end
		// before the connection is dropped.
		Singleton<NetManager_GS>.instance.Send_Req_App_Quit(1);
		GameManager.LogOutAndRestart(false);
	}

	private void AppQuit_NotSendReqWithServerKick()
	{
		this.appQuitNotSendReq(true);
	}

	private void AppQuit_NotSendReq()
	{
		this.appQuitNotSendReq(false);
	}

	/// <summary>
	/// Disconnects without sending a quit request, then closes the app; bServerKick is passed
	/// through to NetDisconnect.
	/// </summary>
	private void appQuitNotSendReq(bool bServerKick)
	{
		Debug.Log("[GameManager] AppQuit_NotSendReq");
		Singleton<NetManager_GS>.instance.NetDisconnect(bServerKick);
		GameManager.ApplicationQuit(bServerKick);
	}

	public static void ApplicationQuit(bool bServerKick = true)
	{
		Debug.Log("[GameManager] ApplicationQuit");
		// The analytics session is ended before Application.Quit so it is closed while the app is
		// still running.
		MonoSingleton<IGAW_Manager>.instance.IgawCommonEndSession();
		Application.Quit();
	}

	private void OnApplicationQuit()
	{
		Singleton<NetManager_GS>.instance.SendLogMessage("OnApplicationQuit : 앱종료2");
	}

	private void OnApplicationPause(bool bPause)
	{
	}

	private void OnApplicationFocus(bool bFocus)
	{
	}

	public void SetDefaultMask()
	{
		this.layerController.SetEventMask(new GameManager.eLAYER[]
		{
			GameManager.eLAYER.MainUI,
			GameManager.eLAYER.PickingUI
		});
	}

	public void SetPickingMask()
	{
		Debug.Log("GameManager : Set Picking Mask");
		this.layerController.SetEventMask(new GameManager.eLAYER[]
		{
			GameManager.eLAYER.PickingUI
		});
	}

	/// <summary>
	/// Returns the requested state, which turns true before the indicator is drawn, so Escape is
	/// already blocked during the half-second delay.
	/// </summary>
	public bool GetIndicatorState()
	{
		return this.NetIndicatorActive;
	}

	private void RenderIndicator()
	{
		this.LoadingIndicator.SetActive(this.NetIndicatorActive);
	}

	/// <summary>
	/// Showing is delayed by 0.5 seconds through Invoke, so requests that finish sooner never show
	/// the indicator; hiding cancels every pending Invoke on this object and hides it at once.
	/// Camera touch is disabled for the whole time the flag is true.
	/// </summary>
	public void NetLoadingIndicator(bool bActive)
	{
		Util.SetCameraTouch(!bActive);
		this.NetIndicatorActive = bActive;
		if (bActive)
		{
			base.Invoke("RenderIndicator", 0.5f);
		}
		else
		{
			base.CancelInvoke();
			this.LoadingIndicator.SetActive(this.NetIndicatorActive);
		}
	}

	public static void MemoryRelease()
	{
		// A garbage collection runs first so objects just released can let their assets count as
		// unused for UnloadUnusedAssets.
		GC.Collect();
		Resources.UnloadUnusedAssets();
	}

	public void InGameInit()
	{
		this._InGameManager.SetActive(true);
	}

	/// <summary>
	/// Unloads the in-game managers and static caches, deletes all characters, notifies the options
	/// data that the game has finished and turns the in-game manager object off again, mirroring
	/// InGameInit.
	/// </summary>
	public void InGameRelease()
	{
		MonoSingleton<WeaponManager>.instance.UnLoad();
		MonoSingleton<StageManager>.instance.UnLoad();
		MonoSingleton<SkillManager>.instance.UnLoad();
		MonoSingleton<SkillObjectPauseManager>.instance.UnLoad();
		ShadowSimple.UnLoad();
		CharColors.UnLoad();
		MonoSingleton<CharManager>.instance.DeleteAllChars();
		MonoSingleton<TriggerManager>.instance.UnLoad();
		SpriteDataPackMgr.UnLoad();
		CharEffectInstMgr.UnLoad();
		HudMgr.UnLoad();
		MonoSingleton<SpawnObjectManager>.instance.UnLoad();
		MonoSingleton<Info_Manager>.instance.Option.OnInGameFinished();
		this._InGameManager.SetActive(false);
	}

	public void Local_Push(int pushtime)
	{
        AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        int num = pushtime;
        string title = "SummonRush!";
        string message = "다함께 서먼!";
        // The activity receives one '#'-separated string; pushtime 3600 gives
        // "3600#true#SummonRush!#" followed by the message.
        string text = num.ToString() + "#true#" + title + "#" + message;
        Debug.Log("sendData: " + text);
        androidJavaObject.Call("SetStaminaNotify_U", new object[]
        {
            text
        });
    }

	public void Set_ClientVersion(int ver, int num)
	{
		this.iClientVersion = ver;
		this.iRevisionNum = num;
	}

	public int Get_ClientVersion()
	{
		return this.iClientVersion;
	}

	public int Get_RevisionNum()
	{
		return this.iRevisionNum;
	}

	/// <summary>
	/// Joins the APK version name with the client, revision and login numbers; with "1.0", 5, 12
	/// and 3 the text is "1.0 5.12.3".
	/// </summary>
	public string GetVersionText()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.AppendFormat("{0} {1}.{2}.{3}", new object[]
		{
			Util.GetAPKVersionName(),
			this.Get_ClientVersion(),
			this.Get_RevisionNum(),
			AppCommon.iLoginVersion
		});
        return stringBuilder.ToString();
	}
}
