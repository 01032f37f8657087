/*
 * Persistent development overlay that shows an FPS readout coloured by range, prefab and texture
 * size labels set through a static entry point, and an optional debug console prefab that replays
 * buffered log text. It listens to Unity's log stream from Awake until OnDestroy. When detailLog
 * is on, it sends each distinct error or exception message once to the network manager as a client
 * dump.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class DevModeDisplay : MonoBehaviour
{
	#region const
	private const int MIN_DEPTH = -570;
	#endregion

	[SerializeField]
	private UILabel						_labelFPS;
	StringBuilder						sbFPSText = new StringBuilder(10);

	public bool enable = false;

	public bool detailLog = false;


	public bool BigWindow = false;

	#region serializeField
	[SerializeField]
	private GameObject					m_Display;
	[SerializeField]
	private UILabel						m_LabelPrefabSize;
	[SerializeField]
	private UILabel						m_LabelTextureSize;
	#endregion

	private GameObject					m_DebugConsole;
	public GameObject debugPanelObj = null;
	public UILabel[] debugLabel = null;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so the static RefreshMemoryState can reach the live
	/// instance or return quietly when there is none.
	/// </summary>
	static DevModeDisplay	s_This	= null;

	StringBuilder log = new StringBuilder();
	static string[] color = { "FF0000", "FF0000", "FFE400", "FFFFFF", "FF0000",    };

	UITextList textList;

	/// <summary>
	/// Keyed by log condition text, so a repeated error message is reported only the first time it
	/// appears.
	/// </summary>
	Hashtable	hash		= new Hashtable();

	/// <summary>
	/// DontDestroyOnLoad keeps the overlay and its log subscription alive across scene changes.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad( gameObject );
		s_This = this;
		TimeUtil.LinkToDevModeDisplay(this);

		m_Display.SetActive(false);
		Application.logMessageReceived += LogCallback;
	}
	void Start()
	{
		_labelFPS.gameObject.SetActive(Info_Manager.instance.Test.bDisplay_FPS );
	}

	void OnDestroy()
	{
		s_This = null;

		sbFPSText = null;
		_labelFPS = null;
		m_Display = null;
		m_LabelPrefabSize = null;
		m_LabelTextureSize = null;

		m_DebugConsole = null;

		log = null;
		textList = null;

		// Unsubscribing here matters because the log event is static and would otherwise keep
		// calling into a destroyed component.
		Application.logMessageReceived -= LogCallback;
	}

	/// <summary>
	/// Builds the console only while textList is null, so later calls do nothing; BigWindow picks
	/// which prefab is loaded.
	/// </summary>
	private void Init_DebugConsole()
	{
		if( textList == null )
		{
			if( BigWindow )
			{
				m_DebugConsole = Instantiate( SR_Global.Resource_Load( "Debug/DebugConsoleBig", true) ) as GameObject;
			}
			else
			{
				m_DebugConsole = Instantiate( SR_Global.Resource_Load( "Debug/DebugConsole", true) ) as GameObject;
			}

			Transform t =  m_DebugConsole.transform;
			t.parent = transform;
			t.localScale = Vector3.one;
			// Pushes the console to a fixed z of MIN_DEPTH relative to this object.
			t.localPosition = new Vector3( 0, 0, MIN_DEPTH );

			textList = m_DebugConsole.GetComponentInChildren<UITextList>();
			// Earlier log text is copied into the new console, followed by a scene-change marker
			// line.
			if( string.IsNullOrEmpty( log.ToString() ) == false )
			{
				textList.Add( log.ToString() );
				textList.Add( "[ChangeScene]" );
			}

			UIButtonMessage _MsgCon = m_DebugConsole.GetComponentInChildren<UIButtonMessage>();
			_MsgCon.target = gameObject;

			m_DebugConsole.SetActive( enable );                             // 콘솔창 단축키는 이전으로!
		}
	}

	/// <summary>
	/// Needs the console from Init_DebugConsole, otherwise m_DebugConsole is null.
	/// </summary>
	public void DisplayWindow()
	{
		m_DebugConsole.SetActive( !m_DebugConsole.activeInHierarchy );
	}

	public static void RefreshMemoryState( int prefabMemory , int textureMemory )
	{
		if( s_This == null )
			return;

		if( s_This.m_LabelPrefabSize != null )
		{
			// The value is divided by 1024 and shown with two decimals, so 2048 becomes "Prefab
			// Size: 2.00KB".
			float fMemory = prefabMemory / 1024.0f;
			s_This.m_LabelPrefabSize.text = string.Format( "Prefab Size: {0:F}KB", fMemory );
		}
		if( s_This.m_LabelTextureSize != null )
		{
			float fMemory = textureMemory / 1024.0f;
			s_This.m_LabelTextureSize.text = string.Format( "Texture Size: {0:F}KB", fMemory );
		}
	}

	/// <summary>
	/// Warnings are dropped, and nothing at all is sent unless detailLog is set; only Error and
	/// Exception types go further.
	/// </summary>
	public void LogCallback( string condition, string stackTrace, LogType type )
	{
		if( type == LogType.Warning )
			return;

		if( detailLog == false )
			return;

		if( type == LogType.Exception || type == LogType.Error )
		{
			if( hash.ContainsKey( condition ) == false )
			{
				hash.Add( condition, stackTrace );
				// The dump carries the stack captured here by ExtractStackTrace, while the
				// stackTrace argument is only stored in hash.
				BrivaFen.NetManager_CS.instance.Send_Ntf_CS_Client_Dump( Info_Manager.instance.User.sUser.lUserNo, Info_Manager.instance.User.sUser.strUserID, Info_Manager.instance.User.sUser.strNickName,SystemInfo.deviceModel+"/"+SystemInfo.operatingSystem, "[" + type.ToString()+"]"+condition + " | " + StackTraceUtility.ExtractStackTrace() );
			}
		}
	}

	void SendLog()
	{
	}

	public void FPSViewer(float fps)
	{
		if (_labelFPS != null)
		{
			sbFPSText.AppendFormat("FPS : {0:F1}", fps);
			_labelFPS.text = sbFPSText.ToString();
			// Resetting Length lets the same builder be reused every call.
			sbFPSText.Length = 0;

			// FPS 차이를 명확히 식별하기 위해 fps 구간별로 분리하여 색상 수정하도록 변경
			if (fps < 10.0f)
				_labelFPS.color = Color.red;
			else if (fps < 30.0f)
				_labelFPS.color = Color.yellow;
			else
				_labelFPS.color = Color.green;
		}
	}

	/// <summary>
	/// Toggles on activeSelf, so it flips the panel's own flag even when a parent is inactive.
	/// </summary>
	public void ToggleInGameDebugPanel()
	{
		bool _Check = debugPanelObj.activeSelf;
		
		debugPanelObj.SetActive( !_Check );
	}

	void SetDebugPanel()
	{

	}
}
