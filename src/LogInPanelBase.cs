/*
 * Loads login panels from prefabs and drives the login screen's developer-login and server-select
 * views. InstantiatePanel loads a prefab under Prefab/UI/Login/Panel, adds it as a child of the
 * given parent, runs the component's onInit hook and leaves the new object inactive;
 * UI_Panel_LogIn.LoadPanel uses it with "Panel_Login". Once shown, the panel opens either the
 * developer login form or the server-select view, both through the nested DevUI struct and
 * script_Server. OnDevLogIn reads the typed ID, sets the shared Scene_Login.bLogining flag and
 * sends the login request. Update then copies the login result into the result label each frame
 * while that label is visible.
 */
using UnityEngine;
using System;

public class LogInPanelBase : CachingMonoBehaviour
{
	/// <summary>
	/// Returns null when the prefab fails to load or has no T component; in the second case the
	/// child object is still created, named and left inactive.
	/// </summary>
	protected static T InstantiatePanel<T>(GameObject goParent, string strFileName) where T : LogInPanelBase
	{
		T Selected = null;

		GameObject goTemp = SR_Global.Resource_Load(string.Format(@"Prefab/UI/Login/Panel/{0}", strFileName), true) as GameObject;
		if(goTemp != null)
		{
			GameObject go = NGUITools.AddChild(goParent, goTemp);
			go.name = strFileName;

			Selected = go.GetComponent<T>();
			if(Selected != null)
			{
				// onInit runs before the deactivation below, so callers must show the panel
				// themselves, as OpenDevelopLogin and OnOpenSelectGameServerView do with
				// this.SetActive(true).
				Selected.onInit(goParent);
			}

			go.SetActive(false);
		}

		return Selected;
	}
	protected virtual void onInit(GameObject goParent){}
}

public class UI_Panel_LogIn : LogInPanelBase
{
	[SerializeField] UI_Server script_Server;
	[SerializeField] UILabel Label_LoginResult;

	#region Log_In_Def

	public static UI_Panel_LogIn LoadPanel(GameObject goParent)
	{
		return InstantiatePanel<UI_Panel_LogIn>(goParent, "Panel_Login");
	}

	protected override void onInit(GameObject goParent)
	{
		// 개발자 로그인 비활성화 하고
		_uiDev.SetHide();
		// 로그인 결과 텍스트 비활성화 한다.
		Label_LoginResult.SetActive(false);
	}

	protected override void OnDestroy()
	{
		Label_LoginResult = null;
		script_Server = null;

		_uiDev.Clear();

		base.OnDestroy();
	}

	void Update()
	{
		// Update stops early until the label exists, is shown and a login result has arrived; only
		// then is the label text refreshed, and that happens every frame.
		if (Label_LoginResult == null)
		{
			return;
		}

		if (Label_LoginResult.cachedGameObject.activeSelf == false)
		{
			return;
		}

		if (BrivaFen.NetManager_CHS.instance.LoginResult == null)
			return;

		// 로그인 결과를 라벨에 세팅한다.
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_LoginResult, BrivaFen.NetManager_CHS.instance.LoginResult);
	}


	// 개발자 로그인이 실행된다.
	public void OpenDevelopLogin()
	{
		this.SetActive(true);

		// 개발자 로그인의 UI 활성화
		Label_LoginResult.SetActive(true);
		script_Server.SetActive(false);

		// 개발자 로그인이 활성화 된다.
		_uiDev.OpenDevelopLogin();
	}

	public void OnAuthSuccess()
	{
		Label_LoginResult.SetActive(true);
	}

	// 서버 정보를 세팅해준다.
	public void ChangeServer(Info_Channel.ChannelInfo serverInfo)
	{
		script_Server.SetChannelInfo(serverInfo);
		script_Server.CloseServerSelectPanel();
	}

	/// <summary>
	/// 서버선택창 출력.
	/// </summary>
	public void OnOpenSelectGameServerView()
	{
		this.SetActive(true);

		_uiDev.OnOpenSelectGameServerView();

		// 모든 UI들은 비활성화 하고
		script_Server.InitObjects();
		// 서버 선택 UI만 활성화
		script_Server.SetStartInfo();
	}

	public bool EscCloseEvent()
	{
		return script_Server.EscCloseEvent();
	}

	public void OnDevLogIn()
	{
		// 로그인 결과 텍스트 활성화
		Label_LoginResult.SetActive(true);

		string strID = _uiDev.GetInputID();

		// An empty ID or a login already in progress ends the call here, after the result label
		// has been shown.
		if ( string.IsNullOrEmpty(strID) == true || Scene_Login.bLogining == true)
		{
			return;
		}


		// When bOneself_IP is set, the account server address is taken from the ServerIP/Input_IP
		// field under this panel before the request is sent.
		if(BrivaFen.NetGS.instance.bOneself_IP)
		{
			UIInput gm_ip = cachingTR.FindChild("ServerIP/Input_IP").GetComponent<UIInput>();
			BrivaFen.DefAddr.instance.NET_ACCOUNT_SERVER_ADDR = gm_ip.value;
		}

		// The flag is set before the request so a second press is rejected by the check above;
		// nothing in this method clears it again.
		Scene_Login.bLogining = true;
		// 유저 정보를 갱신하고
		MonoSingleton<Info_Manager>.instance.User.SetUser(Def.DEF_USER_TYPE.DEF_USER_TYPE_DEVELOP, strID, string.Empty, string.Empty, string.Empty);
		Debug.Log("로그인 id "+strID);
		// ID, PW 전송
		BrivaFen.NetManager_AS.instance.Send_Req_AS_Login_Connect(BrivaFen.EAS_CONNECT_TYPE.ECONNECT_LOGIN);
	}

	/// <summary>
	/// Groups the developer-login widgets; since _uiDev is a struct field, methods called on it act
	/// on the stored value, so Clear nulls the references held by the panel.
	/// </summary>
	[Serializable]
	private struct DevUI
	{
		/// <summary>
		/// 개발 계정 입력
		/// </summary>
		[SerializeField] GameObject Develop_Login;
		[SerializeField] UIInput _InputID;
		[SerializeField] UIInput _InputPW;

		/// <summary>
		/// 개발 서버 접속
		/// </summary>
		[SerializeField] GameObject DevSkipButtonRoot;

		public void SetHide()
		{
			Develop_Login.SetActive(false);
			DevSkipButtonRoot.SetActive(false);
		}

		public void Clear()
		{
			Develop_Login = null;
			DevSkipButtonRoot = null;

			_InputID = null;
			_InputPW = null;
		}

		public void OpenDevelopLogin()
		{
			Develop_Login.SetActive(true);
			_InputID.defaultText = MonoSingleton<Info_Manager>.instance.String.GetString("Login1"); // ID
			_InputPW.defaultText = MonoSingleton<Info_Manager>.instance.String.GetString("Login2"); // PW
			// The ID field is prefilled from the stored login ID, while the password field is
			// always emptied.
			_InputID.value = Info_User.PlayerPrefs_GetLoginID();
			_InputPW.value = string.Empty;
		}

		/// <summary>
		/// 서버선택창 출력.
		/// </summary>
		public void OnOpenSelectGameServerView()
		{
			Develop_Login.SetActive(false);
			DevSkipButtonRoot.SetActive(true);
		}

		public string GetInputID()
		{
			return _InputID.value;
		}
		
		public string GetInputPW()
		{
			return _InputPW.value;
		}
	}
	[SerializeField] DevUI _uiDev;

	#endregion Log_In_Def
}
