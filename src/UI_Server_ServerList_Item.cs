/*
 * Fills one server row in the login list from a ChannelInfo and colours it by state through
 * UI_Server.SetStateColor. On click it acts on byUse the way UI_Server.GameStart does, asking
 * Scene_Login to change server when the channel is usable.
 */
using UnityEngine;

public class UI_Server_ServerList_Item : cUIScrollListBase
{
	private UILabel Label_Name;
	private UILabel Label_State;
	private UIButton Button_This;

	private UI_Server.ESERVER_STATE eThisServerState;

	private Info_Channel.ChannelInfo serverInfo;

	#region Init
	private void OnDestroy ()
	{
		Label_Name = null;
		Label_State = null;
		Button_This = null;
		serverInfo = null;
	}
	#endregion

	public void SetServerItem(Info_Channel.ChannelInfo _serverInfo)
	{
		// The widgets are looked up again on every call, so the item works without any earlier
		// setup.
		Label_Name = transform.FindChild("Label_ServerName").GetComponent<UILabel>();
		Label_State = transform.FindChild("Label_ServerState").GetComponent<UILabel>();
		Button_This = transform.GetComponent<UIButton>();

		serverInfo = _serverInfo;

		Label_Name.text = string.Format("{0}. {1}", serverInfo.iGroupNo, serverInfo.szGroupName);
		eThisServerState = (UI_Server.ESERVER_STATE)serverInfo.byState;

		UI_Server.SetStateColor(Label_Name, Label_State, eThisServerState);

		// The button's default tint follows the state colour, so the row keeps that colour.
		Button_This.defaultColor = Label_Name.color;
	}

	public void OnClickServer()
	{
		switch(serverInfo.byUse)
		{
			case 0:		//점검중
				break;
			case 1:		//이용가능
				MonoSingleton<Scene_Login>.instance.ChangeServer(serverInfo);
				break;
			case 2:		//성인 전용 컨텐츠
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast1", 0.5f, null);
				break;
		}
	}
}
