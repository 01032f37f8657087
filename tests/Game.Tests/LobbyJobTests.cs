using System;
using System.IO;
using System.Linq;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Job 10 (issue 17): the lobby's home and top bar, its panels read from Resources/Panels.txt and their views, found where
// the game looks for its data after the patch (SR_Global.BASE_PATH, Resources/00_Resource_GameData/).
[Collection("Engine")]
public class LobbyJobTests : LobbyTests
{
	// A level 12 player: the lobby opens on the home with the top bar showing what the game server sent; the friend list
	// (level 15) shows its toast and stays shut; the chat opens over the home and the back key returns; the profile shows
	// the player; the mailbox and the normal market (level 5) show what the game server lists.
	[Fact]
	public void HomeOpensPanelsBehindTheirLevelGatesAndTheTopBarShowsTheUser()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby();
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			Assert.Equal(PanelManager.EPANEL.HOME, panels.GetNowPanel());
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.HOME));
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.MAIN_TOP));
			UI_TopInfo top = panels.Top.script_TopInfo;
			Assert.Equal("12,345", top.GetTopScript(UI_TopInfo.ETOPINFO_TYPE.EGOLD).GetValueLabel().text);
			Assert.Equal("678", top.GetTopScript(UI_TopInfo.ETOPINFO_TYPE.EDIA).GetValueLabel().text);
			Assert.Equal("50[BA8F5D]/72", top.GetTopScript(UI_TopInfo.ETOPINFO_TYPE.ESTAMINA).GetValueLabel().text);
			Assert.Equal(Info_String.FormatLevelString(12), Label(top, "_uiSummoner", "Label_Level"));
			Assert.Equal("Tester", Label(top, "_uiSummoner", "Label_Name"));

			Button(UI_HomeButton.eHOMEBUTTON.FRIEND).OnClick_Home();
			Boot.Run(5);
			Assert.Contains(string.Format(Info_Manager.instance.String.GetString("Popup45"), 15), Toasts());
			Assert.Null(panels.GetPanel(PanelManager.EPANEL.FRIEND));
			Assert.Equal(PanelManager.EPANEL.HOME, panels.GetNowPanel());

			Button(UI_HomeButton.eHOMEBUTTON.CHAT).OnClick_Home();
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.CHAT, panels.GetNowPanel());
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.CHAT));
			Assert.False(panels.CheckPanelActive(PanelManager.EPANEL.HOME));
			Assert.True(panels.EscCloseEvent());
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.HOME, panels.GetNowPanel());
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.HOME));
			Assert.False(panels.CheckPanelActive(PanelManager.EPANEL.CHAT));

			Button(UI_HomeButton.eHOMEBUTTON.SUMMONER).OnClick_Home();
			Boot.Run(5);
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.SUMMONER));
			Assert.Equal("Tester", Label(panels.UserInfo, "Label_ID"));
			Assert.Equal("12", Label(panels.UserInfo, "Label_Level"));

			// The mailbox opens once the game server's mail list is in, with its mails to show and the empty marker hidden.
			Button(UI_HomeButton.eHOMEBUTTON.MAIL).OnClick_Home();
			Boot.Run(300, () => panels.CheckPanelActive(PanelManager.EPANEL.MAIL), true);
			UI_Mail_List mails = panels.Mail.GetComponentInChildren<UI_Mail_List>(true);
			int shown = ((System.Collections.ICollection)typeof(UI_Mail_List).GetField("_lstShowMailData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(mails)).Count;
			Assert.True(shown > 1);
			Assert.Equal(Servers.GameServer.FindPlayer(Info_Manager.instance.User.sUser.strUserID).Mails.Count, shown);
			Assert.False(mails.transform.Find("Empty").gameObject.activeSelf);
			Assert.True(panels.EscCloseEvent());
			Boot.Run(5);
			Assert.False(panels.CheckPanelActive(PanelManager.EPANEL.MAIL));

			// The normal market asks the game server for its list and shows each product from the product template.
			Button(UI_HomeButton.eHOMEBUTTON.MARKET_NORMAL).OnClick_Home();
			Boot.Run(300, () => Info_Manager.instance.Market.ContainMarketType(Info_Market.EMARKET_TYPE.NORMAL), true);
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.MARKET, panels.GetNowPanel());
			UI_Market[] products = panels.Market.transform.Find("Scroll/Grid").GetComponentsInChildren<UI_Market>();
			Assert.True(products.Length > 1);
			Assert.Equal(Info_Manager.instance.Market.GetMarketProductList(Info_Market.EMARKET_TYPE.NORMAL).Count, products.Length);
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}
}
