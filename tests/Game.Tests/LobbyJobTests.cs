using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The lobby's home and top bar, its panels read from Resources/Panels.txt and their views, found
// where the game looks for its data after the patch (SR_Global.BASE_PATH, Resources/00_Resource_GameData/); dia spent
// on refills, the profile's icon and frame, the settings, the quest and the lobby guide.
[Collection("Engine")]
public class LobbyJobTests : LobbyTests
{
	// A level 12 player: the lobby opens on the home with the top bar showing what the game server sent; the friend list
	// (level 15) shows its toast and stays shut; the chat opens over the home and its back button returns; the profile
	// shows the player; the mailbox and the normal market (level 5) show what the game server lists, and their back
	// buttons return home. The top bar's stamina and reset time, held, fill their info, the summoner's VIP opens the VIP
	// benefits, and the home's empty slot and raid banner answer.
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

			Play("tap Buttons/Friend");
			Boot.Run(5);
			Assert.Contains(string.Format(Info_Manager.instance.String.GetString("Popup45"), 15), Toasts());
			Assert.Null(panels.GetPanel(PanelManager.EPANEL.FRIEND));
			Assert.Equal(PanelManager.EPANEL.HOME, panels.GetNowPanel());

			Play("tap Buttons/Chat");
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.CHAT, panels.GetNowPanel());
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.CHAT));
			Assert.False(panels.CheckPanelActive(PanelManager.EPANEL.HOME));
			Play("tap Chat/Button_Close");
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.HOME, panels.GetNowPanel());
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.HOME));
			Assert.False(panels.CheckPanelActive(PanelManager.EPANEL.CHAT));

			Play("tap Buttons/Summoner");
			Boot.Run(5);
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.SUMMONER));
			Assert.Equal("Tester", Label(panels.UserInfo, "Label_ID"));
			Assert.Equal("12", Label(panels.UserInfo, "Label_Level"));
			Play("tap UserInfo/Button_Close");
			Assert.False(panels.CheckPanelActive(PanelManager.EPANEL.SUMMONER));

			// The mailbox opens once the game server's mail list is in, with its mails to show and the empty marker hidden.
			Play("tap Buttons/Mail");
			Boot.Run(300, () => panels.CheckPanelActive(PanelManager.EPANEL.MAIL), true);
			UI_Mail_List mails = panels.Mail.GetComponentInChildren<UI_Mail_List>(true);
			int shown = ((System.Collections.ICollection)typeof(UI_Mail_List).GetField("_lstShowMailData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(mails)).Count;
			Assert.True(shown > 1);
			Assert.Equal(Servers.GameServer.FindPlayer(Info_Manager.instance.User.sUser.strUserID).Mails.Count, shown);
			Assert.False(mails.transform.Find("Empty").gameObject.activeSelf);
			Play("tap Mail/Button_Back");
			Boot.Run(5);
			Assert.False(panels.CheckPanelActive(PanelManager.EPANEL.MAIL));

			// The normal market asks the game server for its list and shows each product from the product template.
			Play("tap Buttons/Market");
			Boot.Run(300, () => Info_Manager.instance.Market.ContainMarketType(Info_Market.EMARKET_TYPE.NORMAL), true);
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.MARKET, panels.GetNowPanel());
			UI_Market[] products = panels.Market.transform.Find("Scroll/Grid").GetComponentsInChildren<UI_Market>();
			Assert.True(products.Length > 1);
			Assert.Equal(Info_Manager.instance.Market.GetMarketProductList(Info_Market.EMARKET_TYPE.NORMAL).Count, products.Length);
			Play("tap Market/Button_Back");
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.HOME, panels.GetNowPanel());

			// The top bar's quick list opens and shuts on its button (each clip's end gives the touch back); from it the unit
			// list opens, and its back returns home, also when tapped at once (a tap waits for the list's clip to give
			// the touch back).
			GameObject quickList = panels.Top.transform.Find("HomeInfo/NoBuildList").gameObject;
			Play("tap HomeInfo/QuickButton", "wait 1");
			Assert.True(quickList.activeSelf);
			Play("tap HomeInfo/QuickButton", "wait 1");
			Assert.False(quickList.activeSelf);
			Play("tap HomeInfo/QuickButton", "tap HomeInfo/NoBuildList/Unit");
			Assert.Equal(PanelManager.EPANEL.UNIT, panels.GetNowPanel());
			Play("tap Unit/Button_Back");
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.HOME, panels.GetNowPanel());

			// Held, the stamina's value shows its refill times with the dia buys left today, and its release hides them;
			// the reset time, held, lists what the daily reset renews.
			UI_TopIconBase stamina = top.GetTopScript(UI_TopInfo.ETOPINFO_TYPE.ESTAMINA);
			Info_VIP vip = Info_Manager.instance.VIP;
			long buys = vip.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_STAMINA);
			Play("tap Top/Stamina/Label_Value");
			Assert.Equal(string.Format("{0} : {1}/{2}", Info_Manager.instance.String.GetString("Popup43"), buys - vip.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_STAMINA), buys),
				stamina.transform.Find("Time_PopInfo/Label_BuyStaminacount").GetComponent<UILabel>().text);
			Assert.False(stamina.transform.Find("Time_PopInfo").gameObject.activeSelf);
			Play("tap InitTime");
			Assert.Contains(Info_Manager.instance.String.GetString("Mission2"), Label(panels.Top, "Label_InitTimeInfo"));
			Assert.DoesNotMatch(@"Chest\d|Mission_Name\d|  ", Label(panels.Top, "Label_InitTimeInfo"));
			Assert.False(panels.Top.transform.Find("InitTime/Info").gameObject.activeSelf);

			// The summoner's VIP opens the cash shop on its VIP benefits; an empty content slot says it comes later, and the
			// raid's banner opens the raid.
			Play("tap Button_VIP");
			UI_CashShop shop = UI_PopupManager.instance.Popup_CashShop;
			Assert.True(shop.gameObject.activeSelf);
			Assert.True(shop.transform.Find("Button_ToShop").gameObject.activeSelf);
			Assert.False(shop.transform.Find("Button_ToVipBenefit").gameObject.activeSelf);
			Play("tap Button_CloseShop");
			Assert.False(shop.gameObject.activeSelf);
			Play("tap Banner_Empty");
			Assert.Contains(Info_Manager.instance.String.GetString("Info13"), Toasts());
			Play("tap Banner_Raid");
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.RAID, panels.GetNowPanel());
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// A level 27, VIP 2 player with 170 dia buys stamina from the top bar's stamina button (the dia popup shows the first
	// buy's price from the VIP cost table) and opens the hidden market from the home for dia; the replies update the
	// stores and the top bar. With 20 dia left, a second stamina buy shows the buy-dia message and sends nothing; a market
	// refresh takes the 20, and the next one's buy-dia message leads to the cash shop.
	[Fact]
	public void DiaBuysStaminaAndOpensTheHiddenMarketAndTooLittleDiaAsksToBuyDia()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			Servers.Player player = EnterLobby(p => { p.Exp = 17550; p.Dia = 170; p.Vip.iOverlapped_Dia = 500; });
			UI_TopInfo top = MonoSingleton<PanelManager>.instance.Top.script_TopInfo;
			Play("tap Top/Stamina/Button");
			UI_UseDiaPopup popup = UI_PopupManager.instance.PopupUseDia;
			Assert.True(popup.gameObject.activeSelf);
			Assert.Equal("50", Label(popup, "Label_Dia"));
			Assert.Equal(Info_Manager.instance.String.GetString("Cash9") + " 4 / 4", Label(popup, "Label_Count"));
			Play("tap UIPopup_UseDia/Button_Exchange");
			Assert.True(Until(() => Info_Manager.instance.User.sUser.Dia == 120));
			Boot.Run(2);
			Assert.False(popup.gameObject.activeSelf);
			Assert.Equal(170, Info_Manager.instance.User.sUser.Stamina);
			Assert.Equal(1, Info_Manager.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_STAMINA));
			Assert.Equal("120", top.GetTopScript(UI_TopInfo.ETOPINFO_TYPE.EDIA).GetValueLabel().text);
			Assert.Equal("170[BA8F5D]/87", top.GetTopScript(UI_TopInfo.ETOPINFO_TYPE.ESTAMINA).GetValueLabel().text);
			Assert.Equal(170, player.Stamina);

			// The hidden market is shut: its button asks first, then opens it for dia.
			Assert.False(Info_Manager.instance.Market.IsOpenHiddenMarket());
			Play("tap Buttons/Mystery");
			Assert.Contains(Info_Manager.instance.String.GetString("Toast29"), Toasts());
			PressYes();
			Assert.True(Until(() => Info_Manager.instance.User.sUser.Dia == 20));
			Assert.True(Info_Manager.instance.Market.IsOpenHiddenMarket());
			Assert.Equal("20", top.GetTopScript(UI_TopInfo.ETOPINFO_TYPE.EDIA).GetValueLabel().text);

			// Too little dia for the next stamina buy: the buy-dia message, no request.
			Play("tap Top/Stamina/Button", "tap UIPopup_UseDia/Button_Exchange");
			Boot.Run(30, () => false, true);
			Assert.Contains(Toasts(), t => t.Contains(Info_Manager.instance.String.GetString("Toast64")));
			Assert.Equal(20, player.Dia);
			Assert.Equal(1, Info_Manager.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_STAMINA));

			// The market's refresh takes the last 20 dia; the next refresh's Yes asks in the same box to buy dia, and that
			// box's Yes opens the cash shop.
			Play("tap Button_No", "tap UIPopup_UseDia/Button_Close", "tap Buttons/Market");
			Assert.True(Until(() => Info_Manager.instance.Market.ContainMarketType(Info_Market.EMARKET_TYPE.NORMAL)));
			Play("tap Button_Refresh", "tap Button_Yes");
			Assert.True(Until(() => Info_Manager.instance.User.sUser.Dia == 0));
			Play("tap Button_Refresh", "tap Button_Yes");
			Assert.Contains(Toasts(), t => t.Contains(Info_Manager.instance.String.GetString("Toast64")));
			Play("tap Button_Yes");
			Assert.True(UI_PopupManager.instance.Popup_CashShop.gameObject.activeSelf);
			Assert.DoesNotContain(Object.FindObjectsOfType<UI_MsgBox>(), b => b.gameObject.activeInHierarchy);
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// The profile's icon chooser lists the basic icons and the picked one becomes the player's icon; the frame
	// chooser lists the owned frames (the plain and the silver one) above the unowned (golden) one, the silver one is put
	// on, and the golden one only shows its description and sends nothing.
	[Fact]
	public void ProfileChangesIconAndFrameAndAnUnownedFrameOnlyShowsItsDescription()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			Servers.Player player = EnterLobby(p => p.Frames.Add(9003));
			Play("tap Buttons/Summoner", "tap Button_IconChange");
			UI_UserInfoPopup profile = MonoSingleton<PanelManager>.instance.UserInfo;
			List<int> basic = Info_Manager.instance.User.GetCharIconList(ECHAR_ICON_TYPE.BASIC);
			UI_User_Icon[] icons = profile.transform.Find("IconSelect/Scroll").GetComponentsInChildren<UI_User_Icon>();
			// Lines of five icons: the first ones hold the basic icons in order.
			Assert.True(basic.Count > 1);
			Assert.Equal((basic.Count + 4) / 5 * 5, icons.Length);
			int pick = basic.First(pid => pid != Info_Manager.instance.User.sUser.iCharIcon_PID);
			int at = basic.IndexOf(pick);
			Play(string.Format("tap Line_{0}/User_Icon_{1}", at / 5, at % 5));
			Assert.True(Until(() => Info_Manager.instance.User.sUser.iCharIcon_PID == pick));
			Boot.Run(2);
			Assert.Equal(pick, player.CharIcon);
			Assert.False(profile.transform.Find("IconSelect").gameObject.activeSelf);
			Info_Char.Master_Char picked;
			Assert.True(Info_Manager.instance.Char.TryGetCharData(pick, out picked));
			Assert.Contains(picked.IconName, Field<UITexture>(profile, "Tex_Icon").mainTexture.name);

			Play("tap Button_FrameChange");
			UIButton[] frames = profile.transform.Find("FrameSelect/Scroll").GetComponentsInChildren<UIButton>();
			string[] names = frames.Select(b => b.transform.Find("Label_Name").GetComponent<UILabel>().text).ToArray();
			string[] expected = new[] { 9001, 9003, 9002 }.Select(pid => Info_Manager.instance.String.GetString(Info_Manager.instance.Item.FindItem(pid).Name)).ToArray();
			Assert.Equal(expected, names);
			// The golden frame is the first of the unowned block.
			Play("tap Frame_0[2]");
			Boot.Run(30, () => false, true);
			Assert.Contains(Info_Manager.instance.String.GetString(Info_Manager.instance.Item.FindItem(9002).Description_Stat), Toasts());
			Assert.Equal(9001, player.FrameIcon);
			Play("tap Frame_1");
			Assert.True(Until(() => Info_Manager.instance.User.sUser.iFrameIcon_PID == 9003));
			Boot.Run(2);
			Assert.Equal(9003, player.FrameIcon);
			Assert.False(profile.transform.Find("FrameSelect").gameObject.activeSelf);
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// The settings popup opens on its options tab; the sleep mode, the push alarm and the music's volume set there
	// are kept in the player's prefs when the popup closes; the language tab lists the languages and Korean reloads the
	// string table; the account tab offers a guest the Google link; the game info tab's coupon input refuses a short code,
	// takes the stand-in's coupon (its reward mailed) and refuses it the second time; the guest then links Google.
	[Fact]
	public void SettingsKeepOptionsSwitchLanguageAndTakeACouponOnce()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			Servers.Player player = EnterLobby();
			Play("tap Buttons/Option");
			UI_SettingPopup settings = UI_PopupManager.instance.Popup_Setting;
			Assert.True(settings.gameObject.activeSelf);
			UI_TabButton[] tabs = settings.transform.Find("Tabs").GetComponentsInChildren<UI_TabButton>();
			Assert.Equal(new[] { "Options", "Language", "Account", "Game Info" }, tabs.Select(t => t.GetComponentInChildren<UILabel>(true).text).ToArray());
			Assert.True(settings.transform.Find("Option").gameObject.activeSelf);
			Assert.False(Info_Manager.instance.Option.isSleepMode);
			Play("tap Option/Sleep");
			Assert.True(Info_Manager.instance.Option.isSleepMode);
			// The push toggle tells the push service; the music's + raises its volume (0.4 at the first login) and slider.
			Play("tap Option/Push/Toggle", "tap Option/SoundBGM/Button_Inc");
			Assert.False(Info_Manager.instance.Option.UI_enablePush);
			Assert.Contains("[IGAW] PushOnOff False", logs.lines);
			Assert.Equal(0.5, Info_Manager.instance.Option.UI_volumeBGM, 3);
			Assert.Equal(0.5, settings.transform.Find("Option/SoundBGM/Slider").GetComponent<UISlider>().value, 3);

			Play("tap Tab_Language");
			Assert.False(settings.transform.Find("Option").gameObject.activeSelf);
			UI_LanguageSlot[] languages = settings.transform.Find("Language/List").GetComponentsInChildren<UI_LanguageSlot>();
			Assert.Equal(new[] { "한국어", "English" }, languages.Select(l => Label(l, "_uiLabel")).ToArray());
			Assert.Equal("OK", Info_Manager.instance.String.GetString("Popup3"));
			Play("tap LanguageCell(Clone)[1]");
			Assert.Equal(Info_String.LANGUAGE.KOREAN, Info_Manager.instance.String.GetCurrLanguage());
			Assert.Equal("확인", Info_Manager.instance.String.GetString("Popup3"));

			Play("tap Tab_Account");
			Assert.True(settings.transform.Find("Account/Google").gameObject.activeSelf);
			Assert.False(settings.transform.Find("Account/Facebook").gameObject.activeSelf);

			Play("tap Tab_GameInfo", "tap Button_Coupon", "type Sub/Coupon/Input WELCOME", "tap Sub/Coupon/Button_OK");
			UI_CouponInputPopup coupon = settings.transform.Find("Sub/Coupon").GetComponent<UI_CouponInputPopup>();
			Boot.Run(2);
			Assert.Contains(Info_Manager.instance.String.GetString("Popup88"), Toasts());
			Assert.True(coupon.gameObject.activeSelf);
			int mails = player.Mails.Count;
			Play("type Sub/Coupon/Input WELCOME000000001", "tap Sub/Coupon/Button_OK");
			Assert.False(coupon.gameObject.activeSelf);
			Assert.True(Until(() => Toasts().Contains(Info_Manager.instance.String.GetString("Popup91"))));
			Assert.Equal(mails + 1, player.Mails.Count);
			Play("tap Button_Coupon", "type Sub/Coupon/Input WELCOME000000001", "tap Sub/Coupon/Button_OK");
			Assert.True(Until(() => Toasts().Contains(Info_Manager.instance.String.GetString("Popup87"))));
			Assert.Equal(mails + 1, player.Mails.Count);

			// The guest links Google from the account tab.
			Play("tap Tab_Account", "tap Account/Google");
			Assert.True(Until(() => Info_Manager.instance.User.sUser.GetUserType() == Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS));
			Play("tap UI_Option_Popup/Button_Close");
			Assert.False(settings.gameObject.activeSelf);
			Assert.Equal(-2, Info_User.PlayerPrefs_GetInt("SleepMode", 0));
			Assert.Equal(0, Info_User.PlayerPrefs_GetInt("PushEnable", 1));
			Assert.Equal(0.5, Info_User.PlayerPrefs_GetFloat("SoundBGMVolume", 0f), 3);
			Assert.Equal((int)Info_String.LANGUAGE.KOREAN, Info_User.PlayerPrefs_GetInt("LocalLang", -1));
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// The quest shows on entering the lobby; folded, the home's quest button asks the game server for it again and
	// shows it: its name, its tasks (the first one done, the next counted) and its rewards; the next task's go-to button
	// opens the spell book where it is done; once every quest is done the button only says there is none.
	[Fact]
	public void QuestButtonShowsTheQuestAndWithNoneLeftSaysSo()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			Servers.Player player = EnterLobby(p => { p.QuestPID = 2; p.QuestCount = 1; });
			UI_Quest_Popup quest = UI_PopupManager.instance.Quest_Popup;
			Assert.True(quest.gameObject.activeSelf);
			Play("tap UI_Quest_Popup/QuestInfo/Close_Object/Button_Close");
			Assert.False(quest.transform.Find("QuestInfo/On_QuestInfo").gameObject.activeSelf);
			// The quest comes back folded as it was left; the fold button unfolds it.
			Play("tap Buttons/Quest");
			Boot.Run(30, () => false, true);
			Assert.True(quest.transform.Find("QuestInfo/Off_QuestInfo").gameObject.activeSelf);
			Play("tap UI_Quest_Popup/QuestInfo/Close_Object/Button_Close");
			Assert.True(quest.transform.Find("QuestInfo/On_QuestInfo").gameObject.activeSelf);
			Info_Quest.CQuestData data = Info_Manager.instance.Quest.GetQuestMasterData(2);
			Assert.Equal(2, Info_Manager.instance.Quest.cNowQuestInfo.GetNowQuestPID());
			Assert.Equal(Info_Manager.instance.String.GetString(data.strQuestName), quest.transform.Find("QuestInfo/Label_Title").GetComponent<UILabel>().text);
			Transform tasks = quest.transform.Find("QuestInfo/On_QuestInfo");
			Assert.True(tasks.Find("Quest_0/Sprite_Complete").gameObject.activeSelf);
			Assert.False(tasks.Find("Quest_1/Sprite_Complete").gameObject.activeSelf);
			Assert.Equal("0/1", tasks.Find("Quest_1/Label_Count").GetComponent<UILabel>().text);
			Assert.Equal("x" + data.lstReward[1].iQty, tasks.Find("RewardInfo/Reward_1/Label_Qty").GetComponent<UILabel>().text);
			Play("tap Quest_1/Button_Move");
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.SPELLBOOK, MonoSingleton<PanelManager>.instance.GetNowPanel());
			Play("tap SpellBook/Button_Back");

			player.QuestPID = 0;
			Play("tap Buttons/Quest");
			Assert.True(Until(() => Toasts().Contains(Info_Manager.instance.String.GetString("Toast87"))));
			Assert.False(quest.gameObject.activeSelf);
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// The lobby guide: a level 1 player past the tutorial, not yet past the lobby guide, gets it on the home, its two talks
	// one after the other as the player taps on them; done, the guide is marked done and the game server is told.
	[Fact]
	public void LobbyGuideTalksOnTheHomeAndTellsTheServerItIsDone()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			Servers.Player player = EnterLobby(p => { p.NavigationDone = false; p.Exp = 0; });
			const int guide = 2;
			Assert.True(DialogManager.instance.ActiveState());
			Assert.Contains(Shown(), t => t == Info_Manager.instance.String.GetDialogString(103));
			Play("tap default_Dialog(Clone)");
			Assert.True(DialogManager.instance.ActiveState());
			Assert.Contains(Shown(), t => t == Info_Manager.instance.String.GetDialogString(104));
			Assert.False(Info_Manager.instance.Navigation.IsClearedNavi(guide));
			Play("tap default_Dialog(Clone)");
			Assert.False(DialogManager.instance.ActiveState());
			Assert.True(Info_Manager.instance.Navigation.IsClearedNavi(guide));
			Assert.True(Until(() => player.NavigationComp.Contains(guide)));
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// The texts of the labels shown.
	static string[] Shown()
	{
		return Object.FindObjectsOfType<UILabel>().Where(l => l.gameObject.activeInHierarchy).Select(l => l.text).ToArray();
	}

	// Presses the Yes button of the message box shown.
	static void PressYes()
	{
		UI_MsgBox box = Object.FindObjectsOfType<UI_MsgBox>().Single(b => b.gameObject.activeInHierarchy);
		UICamera.Notify(Field<UIButton>(Field<object>(box, "Button_Yes"), "uiBtn").gameObject, "OnClick", null);
	}

	// A serialized field a script (or a serialized struct) holds.
	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
	}

	// Steps frames (the servers answering) until the condition holds, for at most 300 frames; whether it holds.
	static bool Until(Func<bool> condition)
	{
		Boot.Run(300, condition, true);
		return condition();
	}
}
