/*
 * Fills four donation grade rows with each grade's gold cost and point reward from guild data, and
 * sends a donation request for the clicked grade when the user has enough gold. Grades are 1-based
 * in the lookup, while the label arrays and button name suffixes are 0-based.
 */
using UnityEngine;
using BrivaFen;

public class UI_Guild_Donation : CachingMonoBehaviour
{
	#region Constant Variables
	const int	iMaxGrade = 4;
	#endregion

	#region Serialize Private Valeds.
	[SerializeField]UILabel		[] Label_Donation_Cost	= new UILabel[iMaxGrade];
	[SerializeField]UILabel		[] Label_Donation_Point	= new UILabel[iMaxGrade];
	#endregion
 
	protected override void OnDestroy()
	{
		Label_Donation_Cost = null;		Label_Donation_Point = null;

		base.OnDestroy();
	}

	public	void	OpenDonation()
	{
		//	Activate Donation. and Each Grade Setting commmit
		Info_String	str = MonoSingleton<Info_Manager>.instance.String;

		for( byte i = 0; i < iMaxGrade; i++)
		{
			// Grade numbers start at 1, so label index 0 shows grade 1.
			Info_Guild.Master_GuildDonation	donationInfo = MonoSingleton<Info_Manager>.instance.Guild.GetGuildDonationInfo((byte)(i+1));
			string tempString = Util.ConvNumberToStringWithComma(donationInfo.iDonationGold);
			str.SetLabel(Label_Donation_Cost[i], (string.Format("{0}+Guild24",tempString)));
			str.SetLabel(Label_Donation_Point[i], (string.Format("{0}+Guild51",donationInfo.iGivePoint)));
	    }
		gameObject.SetActive(true);
	}

	public	void	CloseDonation()
	{
	    SetActive(false);
	}

	public	void	OnClickDonation(GameObject _gButton)
	{
		// The button name must be "Button_Donation_" followed by a 0-based index, e.g.
		// "Button_Donation_2" selects grade 3; any other suffix makes Convert.ToInt32 throw.
		int		iSelectDonationGrade = System.Convert.ToInt32(_gButton.name.Replace("Button_Donation_",string.Empty));
		Info_Guild.Master_GuildDonation	donationInfo = MonoSingleton<Info_Manager>.instance.Guild.GetGuildDonationInfo((byte)(iSelectDonationGrade+1));
		// If the user's gold is below the grade's cost, the gold purchase popup opens and no
		// request is sent.
		if ( donationInfo.iDonationGold > MonoSingleton<Info_Manager>.instance.User.sUser.Gold )
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.YESNO, null);
		}
		else
		{
			Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Guild_Donate(MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo().sGuild.lGuildNo, (byte)(iSelectDonationGrade+1));
		}
	}
}
