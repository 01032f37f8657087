/*
 * Drives the login server picker. It shows the current channel, opens a panel that lists channels
 * under six group buttons, and remembers the last server entered in a small CSV save file.
 * InitObjects must run first to find the child widgets and load the list-item prefab, because
 * later calls assume those references are set. GameStart acts on the current channel's byUse code;
 * a usable channel requests the server list and saves the choice. OpenServerSelectPanel reloads
 * the saved server and selects the first group, which rebuilds the list through SetServerList.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
public class UI_Server : CachingMonoBehaviour
{
	/// <summary>
	/// Values are cast from ChannelInfo.byState. SetStateColor handles the first four; END or any
	/// other value leaves the labels unchanged.
	/// </summary>
	public enum ESERVER_STATE : byte
	{
		GOOD,
		NOTBAD,
		FULL,
		NEW,
		END,
	}

	/// <summary>
	/// Save-data folder for ConnectServer.txt, which is written by SaveConnectServer and read by
	/// LoadPrevServer.
	/// </summary>
	private static readonly string SERVER_PATH = "SaveGameData/ConnectServer/";

	private Transform trans_ServerSelect;
	private GameObject go_ServerSelect;

	//이전에 선택했던 목록
	private UILabel Label_ServerName;
	private UILabel Label_ServerState;

	//그룹 관련
	private UILabel Label_GroupName;
	private GameObject gServerListItem;
	private UIDraggablePanel2 ServerList;
	private List<Transform> lstGroup = new List<Transform>();

	private UILabel Label_nowServerName;

	/// <summary>
	/// The channel currently shown; GameStart and SaveConnectServer both read it.
	/// </summary>
	private Info_Channel.ChannelInfo sNowServerInfo;

	/// <summary>
	/// Group range bounds set by OnClickGroup and read inside the SetServerList callback.
	/// </summary>
	private int iSERVER_INDEX_MIN;
	private int iSERVER_INDEX_MAX;

	private bool _isOpenServerList;

	#region Init
	protected override void OnDestroy ()
	{
		trans_ServerSelect = null;
		go_ServerSelect	= null;
		Label_ServerName = null;
		Label_ServerState = null;
		Label_GroupName = null;
		gServerListItem	= null;
		ServerList = null;
		Util.ListDeleteAll<Transform>(lstGroup);
		Label_nowServerName = null;
		
		base.OnDestroy();
	}
	public void InitObjects()
	{
		Transform thisTrans = base.transform;
		trans_ServerSelect = thisTrans.FindChild("ServerSelect");
		go_ServerSelect	= trans_ServerSelect.gameObject;
		Label_nowServerName = thisTrans.FindChild("Button_ServerSelect/Label_ServerName").GetComponent<UILabel>();

		InitPrevServerObject();						//이전에 선택했던 목록
		InitServerListObject();						//그룹 관련
		InitGroupObject();
	}

	private void InitPrevServerObject()
	{
		Label_ServerName		= trans_ServerSelect.FindChild("PrevServer/Label_ServerName").GetComponent<UILabel>();
		Label_ServerState		= trans_ServerSelect.FindChild("PrevServer/Label_ServerState").GetComponent<UILabel>();
	}

	private void InitServerListObject()
	{
		Label_GroupName = trans_ServerSelect.FindChild("ServerListPanel/Label_GroupName").GetComponent<UILabel>();
		ServerList		= trans_ServerSelect.FindChild("ServerListPanel/ServerList").GetComponent<UIDraggablePanel2>();

		gServerListItem = SR_Global.Resource_Load("Prefab/UI/Login/UIServer_ServerList_Item", true) as GameObject;
	}

	private void InitGroupObject()
	{
		string groupPath = "ServerGroupList/GroupList/Group_";
		// lstGroup index i holds child Group_(i+1), which matches the digit that OnClickGroup
		// reads from a button name.
		for (int i = 0; i < 6; i++)
		{
			Transform trans = trans_ServerSelect.FindChild(groupPath + (i+1));
			lstGroup.Add(trans);
		}
	}
	#endregion

	public void SetStartInfo()
	{
		SetNowServer(MonoSingleton<Info_Manager>.instance.Channel.GetCurrChannel());
	}

	public void SetChannelInfo(Info_Channel.ChannelInfo chnInfo)
	{
		// The channel is stored in Info_Channel first, so SetStartInfo shows the same channel
		// later.
		MonoSingleton<Info_Manager>.instance.Channel.SetCurrChannel(chnInfo);
		SetNowServer(chnInfo);
		
	}

	private void SetNowServer(Info_Channel.ChannelInfo chnInfo)
	{
		sNowServerInfo = chnInfo;
		Label_nowServerName.text = sNowServerInfo.szGroupName;
		SetActive(true);
	}

	//서버 선택
	public void GameStart()
	{
		// byUse 0 and any unlisted value do nothing, 1 proceeds, and 2 shows a toast.
		switch(sNowServerInfo.byUse)
		{
			case 0:		//점검중
				break;
			case 1:		//이용가능
				SetActive(false);
				Singleton<BrivaFen.NetManager_LS>.instance.Send_Req_LS_ServerList();
				SaveConnectServer();
				break;
			case 2:		//성인 전용 컨텐츠
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast1", 0.5f, null);
				break;
		}
	}

	private void SaveConnectServer()
	{
		// Three lines are written, replacing any earlier file: a header, the group number and name
		// joined by a comma, and an EndLine marker.
		string path = Util.MakeSaveDataPath(SERVER_PATH, "ConnectServer", ".txt");
		string strToParse = "iGroupNo,szGroupName";
		FileStream cwsFile = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
		StreamWriter cwsWriter = new StreamWriter(cwsFile, System.Text.Encoding.UTF8);

		cwsWriter.WriteLine(strToParse);
		strToParse = string.Format("{0},{1}", sNowServerInfo.iGroupNo, sNowServerInfo.szGroupName);
		cwsWriter.WriteLine(strToParse);
		strToParse = "EndLine";
		cwsWriter.WriteLine(strToParse);

		cwsWriter.Close();
		cwsFile.Close();
	}

	private void LoadPrevServer()
	{
		string path = Util.MakeSaveDataPath(SERVER_PATH, "ConnectServer", ".txt");
		if (File.Exists(path))
		{
			// The file is read through WWW with a file URL. The request is handed to
			// ContinuationManager together with a callback that parses the text.
			MonoSingleton<ContinuationManager>.instance.Add(new WWW("file://" + path), delegate(string strText)
			{
				string[,] grid = CSVReader.SplitCsvGrid(strText);
				
				int nCnt = 0;
				// nCnt steps the first index from 0 to 1 while the second index stays at 1,
				// picking the group number and then the name.
				int iGroupNo = int.Parse(grid[nCnt++, 1]);
				string szGroupName = grid[nCnt++, 1];

				SetPrevServer(MonoSingleton<Info_Manager>.instance.Channel.FindChannelInfo(iGroupNo, szGroupName));
			});
		}
	}

	//서버 리스트 창 열기
	public void OpenServerSelectPanel()
	{
		LoadPrevServer();
		_isOpenServerList = true;
		go_ServerSelect.SetActive(true);

		// Always opens on the first group, which also refills the list.
		OnClickGroup(lstGroup[0].gameObject);		//첫번째 그룹으로 이동
	}

	//서버 리스트 창 닫기
	public void CloseServerSelectPanel()
	{
		_isOpenServerList = false;
		go_ServerSelect.SetActive(false);
	}

	//이전 선택 질문 창에 서버 셋팅
	public void SetPrevServer(Info_Channel.ChannelInfo _serverInfo)
	{
		Label_ServerName.text = _serverInfo.szGroupName;
		// byState is cast to ESERVER_STATE, so the colouring follows the rules in SetStateColor.
		SetStateColor(Label_ServerName, Label_ServerState, (UI_Server.ESERVER_STATE)_serverInfo.byState);
	}

	//서버 컬러 및 복잡도 셋팅
	public static void SetStateColor(UILabel _label_name, UILabel _label_state, UI_Server.ESERVER_STATE _state)
	{
		// Shared with UI_Server_ServerList_Item. NOTBAD hides the state label and leaves its text
		// as it was, and nothing here reactivates that label for the other states.
		switch(_state)
		{
		case UI_Server.ESERVER_STATE.GOOD:
			_label_name.color = new Color32(107, 224, 091, 255);
			_label_state.color = new Color32(107, 224, 091, 255);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(_label_state, "Login9");
			break;
		case UI_Server.ESERVER_STATE.NOTBAD:
			_label_name.color = new Color32(246, 230, 186, 255);
			_label_state.color = new Color32(246, 230, 186, 255);			
			_label_state.gameObject.SetActive(false);
			break;
		case UI_Server.ESERVER_STATE.FULL:
			_label_name.color = new Color32(220, 047, 024, 255);
			_label_state.color = new Color32(220, 047, 024, 255);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(_label_state, "Login10");
			break;
		case UI_Server.ESERVER_STATE.NEW:
			_label_name.color = new Color32(255, 239, 106, 255);
			_label_state.color = new Color32(255, 239, 106, 255);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(_label_state, "Login11");
			break;
		}
	}

	//그룹 선택
	public void OnClickGroup(GameObject button)
	{
		// The last character of the button name is parsed as the group number, so names must end
		// in one digit. Example: Group_3 gives MAX 30 and MIN 20, while Group_1 gives MIN 1 and
		// MAX 10.
		int iIndex = System.Convert.ToInt32(button.name[button.name.Length - 1].ToString());
		SetGroupState(iIndex - 1);
		iSERVER_INDEX_MAX = iIndex * 10;

		if(iIndex == 1)
			iSERVER_INDEX_MIN = iIndex;
		else
			iSERVER_INDEX_MIN = (iIndex - 1) * 10;

		//그룹 이동 시에 리스트 재설정
		SetServerList();
	}

	//그룹 텍스트 오렌지 설정
	private void SetGroupState(int iIndex)
	{
		for(int i = 0; i < lstGroup.Count; i++)
		{
			if(iIndex == i)
			{
				SetButtonAlpha(lstGroup[i], true);
			}
			else
			{
				SetButtonAlpha(lstGroup[i], false);
			}
		}
	}

	//그룹 이동 시
	private void SetButtonAlpha(Transform trans_Button, bool bOn)
	{
		UISprite sprite_Select = trans_Button.FindChild("Sprite_Select").GetComponent<UISprite>();
		UILabel label_Name = trans_Button.FindChild("Label_Name").GetComponent<UILabel>();

		sprite_Select.SetActive(bOn);

		if(bOn == false)
		{
			label_Name.color = new Color32(182, 150, 123, 255);
			label_Name.effectColor = new Color32(000, 000, 000, 255);
		}
		else
		{
			label_Name.color = new Color32(234, 227, 176, 255);
			label_Name.effectColor = new Color32(095, 063, 050, 255);
		}
	}

	//그룹 선택 후 리스트
	private void SetServerList()
	{
		int iCount = MonoSingleton<Info_Manager>.instance.Channel.lst_ChannelInfo.Count;

		// The old items are cleared only when there is at least one channel.
		if(iCount > 0)
			ServerList.RemoveAll();

		// The callback fills the item at each index with the channel at the same index in
		// lst_ChannelInfo.
		ServerList.Init(gServerListItem, iCount, delegate(UIListItem Item, int index)
		{
			if (iSERVER_INDEX_MIN - 1 > index && iSERVER_INDEX_MAX <= index)
				return;

			// Skips indexes beyond the channel count.
			if (iCount <= index)
				return;
				
			Item.Target.GetComponent<UI_Server_ServerList_Item>().SetServerItem(MonoSingleton<Info_Manager>.instance.Channel.lst_ChannelInfo[index]);

		});
	}

	/// <summary>
	/// Returns true only when the server list was open and has just been closed.
	/// </summary>
	public bool EscCloseEvent()
	{
		bool bCloseMenu = false;
		if (_isOpenServerList)
		{
			bCloseMenu = true;
			CloseServerSelectPanel();
		}
		return bCloseMenu;
	}
}
