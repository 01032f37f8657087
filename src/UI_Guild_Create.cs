using UnityEngine;

public class UI_Guild_Create : CachingMonoBehaviour
{
	#region SerializeField
	[SerializeField]	UILabel		Label_GuildName;
	[SerializeField]	UILabel		Label_CostGold;
	[SerializeField]	UILabel		Label_CostDia;
	[SerializeField]	UIInput		Input_GuildName;
	#endregion

	#region Member Variables
	string			strResult = "";
	#endregion

	protected override void OnDestroy()
	{
		Label_GuildName = null;		Label_CostDia = null;		Label_CostGold = null;
		Input_GuildName = null;		strResult = null;

		base.OnDestroy();
	}

	void Start()
	{
		Input_GuildName.defaultText = MonoSingleton<Info_Manager>.instance.String.GetString("Guild10");
	}

	public void	OpenGuildCreateTab()
	{
		// These shown costs must stay equal to the 200 dia and 100000 gold checks in OnCreate.
		Util.SetLabelTextAsSortOfMoney(Label_CostDia, 200);
		Util.SetLabelTextAsSortOfMoney(Label_CostGold, 100000);
		gameObject.SetActive(true);
	}

	public void	ClearInputLabel(UILabel _InputLabel)
	{
		_InputLabel.text = string.Empty;
	}

	public void OnChange()
	{
		// strResult follows what was typed (the label shows the placeholder when it is empty); the
		// forbidden-word check reads Label_GuildName, which shows the same text once a name is typed.
		strResult = Input_GuildName.value;
	}

	public void	OnCreate()
	{
		// Checks run in order: name entered, dia, gold, length of at most 14 characters, forbidden
		// words. Only the first failure is reported.
		if( strResult == "" )
		{	// 길드 이름 없음.
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast61");
		}
		else if( 200 > MonoSingleton<Info_Manager>.instance.User.sUser.Dia )
		{	// 다이아 부족.
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(UI_MsgBoxManager.EBOX_TYPE.YESNO);
		}
		else if( 100000 > MonoSingleton<Info_Manager>.instance.User.sUser.Gold )
		{	// 골드 부족.
			MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.YESNO, null);
		}
		else if( 14 < strResult.Length )
		{	// 너무 길다.
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg( UI_MsgBoxManager.EBOX_TYPE.BOX, MonoSingleton<Info_Manager>.instance.String.GetString("SummonerSelect5"), null);
		}
		else if( MonoSingleton<Info_Manager>.instance.String.IsContainedForbiddenWord_Char(Label_GuildName.text) )
		{	// 길드 이름에 금지 단어 있음.
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg334");
		}
		else
		{	// 길드 생성 요청!!
			Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Guild_Create(strResult);
		}
	}
}
