using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The market, the chest shop, the cash shop, the mail, the missions and the events, each
// played with the player's taps from the lobby's home, read back from their labels, the Info_* stores and the server's player.
[Collection("Engine")]
public class ShopJobTests : LobbyTests
{
	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	static T Field<T>(object target, string name)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
			if (f != null)
			{
				return (T)f.GetValue(target);
			}
		}
		throw new MissingFieldException(target.GetType().Name, name);
	}

	static bool Wait(Func<bool> until)
	{
		Boot.Run(300, until, true);
		return until();
	}

	static Servers.Player Server()
	{
		return Servers.GameServer.FindPlayer(Info_Manager.instance.User.sUser.strUserID);
	}

	static Info_User.SUser User()
	{
		return Info_Manager.instance.User.sUser;
	}

	static string Top(UI_TopInfo.ETOPINFO_TYPE type)
	{
		return MonoSingleton<PanelManager>.instance.Top.script_TopInfo.GetTopScript(type).GetValueLabel().text;
	}

	static string Text(string key)
	{
		return Info_Manager.instance.String.GetString(key);
	}

	// The tap on the shown object of that name (the n-th, as the host counts them) whose own or parent's T fits.
	static string TapOn<T>(string name, Func<T, bool> fits) where T : Component
	{
		for (int n = 1; ; n++)
		{
			GameObject go = Program.Find(name + "[" + n + "]");
			Assert.True(go != null, "No shown " + name + " fits");
			T c = go.GetComponentInParent<T>();
			if (c != null && fits(c))
			{
				return "tap " + name + "[" + n + "]";
			}
		}
	}

	// The active message box's right button (OK or YES), clicked as the UI kit does.
	static void Confirm()
	{
		UI_MsgBox box = Object.FindObjectsOfType<UI_MsgBox>().Last(b => b.gameObject.activeInHierarchy);
		foreach (string name in new[] { "Button_Yes", "Button_OK" })
		{
			UIButton button = Field<UIButton>(Field<object>(box, name), "uiBtn");
			if (button.gameObject.activeSelf)
			{
				UICamera.Notify(button.gameObject, "OnClick", null);
				return;
			}
		}
	}

	// A reward mail with three gifts is read (its title and the receive button) and taken: the dia reaches the
	// top bar, the stones the bag, and the mail leaves the list and the server; the welcome mail is taken too. A mail gone
	// from the server meanwhile (taken elsewhere) shows the code's "no such mail" box and gives nothing.
	[Fact]
	public void MailIsReadAndTakenIntoTheStoresAndTheTopBar()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby(p =>
			{
				SMail mail = p.NewMail("Pack", "Stones and dia.", Servers.Player.ItemDia, 40);
				foreach (int[] gift in new[] { new[] { 5001, 3 }, new[] { 7001, 2 } })
				{
					SAppendItem item = new SAppendItem();
					item.iAdd_PID = gift[0];
					item.iAdd_Qty = gift[1];
					mail.lstAppendItem.Add(item);
				}
				p.Mails.Add(mail);
				p.Mails.Add(p.NewMail("Gone", "Taken elsewhere.", Servers.Player.ItemGold, 10));
			});
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			int stones = Info_Manager.instance.Item.FindHaveItemQty(5001);
			int mails = Server().Mails.Count;
			Play("tap Buttons/Mail");
			Assert.True(Wait(() => panels.CheckPanelActive(PanelManager.EPANEL.MAIL)));
			Boot.Run(5);
			Play(TapOn<UI_Mail>("Cell(Clone)", m => Field<SMail>(m, "_sMail").strTitle == "Pack"));
			UI_Mail_Content content = panels.Mail.GetComponentInChildren<UI_Mail_Content>(true);
			Assert.True(content.gameObject.activeSelf);
			Assert.Equal("Pack", Label(content, "Label_Title"));
			Assert.Equal("Stones and dia.", Label(content, "Label_Mail"));
			Assert.Equal(Text("Mail4"), Label(content, "Label_ButtonRecv"));
			Assert.Equal(3, content.GetComponentsInChildren<UI_Mail_RewardItem>().Length);

			Play("tap Content/Button_Recv");
			Assert.True(Wait(() => Server().Mails.Count == mails - 1 && Info_Manager.instance.User.sUser.Dia == 718));
			Assert.True(Wait(() => Top(UI_TopInfo.ETOPINFO_TYPE.EDIA) == "718"));
			Assert.Equal(stones + 3, Info_Manager.instance.Item.FindHaveItemQty(5001));
			Assert.Equal(Server().ItemQty(7001), Info_Manager.instance.Item.FindHaveItemQty(7001));
			Assert.False(content.gameObject.activeSelf);
			Assert.DoesNotContain(panels.Mail.GetComponentsInChildren<UI_Mail>(), m => Field<SMail>(m, "_sMail").strTitle == "Pack");
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));

			Server().Mails.RemoveAll(m => m.strTitle == "Gone");
			int gold = User().Gold;
			Play(TapOn<UI_Mail>("Cell(Clone)", m => Field<SMail>(m, "_sMail").strTitle == "Gone"), "tap Content/Button_Recv");
			Assert.True(Wait(() => Toasts().Contains(Text("NetworkMsg108"))));
			Assert.Equal(gold, User().Gold);
			Play("key back", "tap Content/Button_Close");
			Play(TapOn<UI_Mail>("Cell(Clone)", m => Field<SMail>(m, "_sMail").strTitle != "Gone"), "tap Content/Button_Recv");
			Assert.True(Wait(() => Server().Mails.Count == mails - 3 && User().Dia == Server().Dia && User().Gold == Server().Gold));
			Assert.Equal(818, User().Dia);
		}
	}

	static bool SoldOut(int slot)
	{
		return Field<UISprite>(MonoSingleton<PanelManager>.instance.Market.GetMarketNormal((byte)slot).GetComponent<UI_Market>(), "Sprite_SoldOut").gameObject.activeSelf;
	}

	// A level 27 VIP 2 player opens the normal market, where the quick sell offers the gold nuggets and sells them;
	// buys a product with gold, but a dearer one asks to buy gold and sends nothing; refreshes the market for dia; opens
	// the hidden market from its tab for dia, which then sells for dia; a tap on the tab already shown only shows its tip.
	// The arena's and the war ladder's market buttons open their markets, each selling for its own coins.
	[Fact]
	public void MarketsSellForTheirOwnCurrencies()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby(p =>
			{
				p.Exp = 17550;
				p.Gold = 1000;
				p.Dia = 1000;
				p.Vip.iOverlapped_Dia = 500;
				p.AddItem(7004, 2);
				p.ArenaCoin = p.WarCoin = 1000;
			});
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			Play("tap Buttons/Market");
			Assert.True(Wait(() => Info_Manager.instance.Market.ContainMarketType(Info_Market.EMARKET_TYPE.NORMAL)));
			Boot.Run(5);
			UI_Market_Manager market = panels.Market;
			UI_Market_QuickSell quickSell = Field<UI_Market_QuickSell>(market, "script_QuickSell");
			Assert.True(quickSell.gameObject.activeSelf);
			Play("tap QuickSell/Button_Sell");
			Assert.True(Wait(() => Info_Manager.instance.Item.FindHaveItemQty(7004) == 0));
			Assert.Equal(3000, User().Gold);
			Assert.Equal(Server().Gold, User().Gold);
			Assert.False(quickSell.gameObject.activeSelf);

			int potions = Info_Manager.instance.Item.FindHaveItemQty(7001);
			Play("tap Scroll/Grid/index:0", "tap Info/Button_Buy");
			Assert.True(Wait(() => User().Gold == 2500));
			Assert.Equal(potions + 1, Info_Manager.instance.Item.FindHaveItemQty(7001));
			Assert.True(SoldOut(0));
			Assert.False(SoldOut(1));

			Play("tap Scroll/Grid/index:3", "tap Info/Button_Buy");
			Boot.Run(30, null, true);
			Assert.Contains(Object.FindObjectsOfType<UI_MsgBox>(), b => b.gameObject.activeInHierarchy);
			Assert.False(SoldOut(3));
			Assert.Equal(2500, Server().Gold);
			Play("key back", "tap Info/Button_Close");

			Play("tap Button_Refresh");
			Confirm();
			Assert.True(Wait(() => User().Dia == 980));
			Boot.Run(5);
			Assert.False(SoldOut(0));

			Play("tap Tabs_Normal/Button_Mystery");
			Confirm();
			Assert.True(Wait(() => User().Dia == 880 && market.GetNowMarketType() == Info_Market.EMARKET_TYPE.HIDDEN && Info_Manager.instance.Market.ContainMarketType(Info_Market.EMARKET_TYPE.HIDDEN)));
			Boot.Run(5);
			Play("tap Tabs_Normal/Button_Mystery", "tap Button_Popup");
			Play("tap Scroll/Grid/index:1", "tap Info/Button_Buy");
			Assert.True(Wait(() => User().Dia == 830));
			Assert.True(SoldOut(1));
			Assert.Equal(830, Server().Dia);

			// The arena's and the war ladder's market buttons open their markets, which sell for their own coins. One back
			// key leaves the market, the message box closed before it taking none.
			Play("key back");
			Assert.True(Wait(() => panels.CheckPanelActive(PanelManager.EPANEL.HOME)));
			// The mode's panel from the home, its market button, and the first goods bought for its coins.
			Action<string, PanelManager.EPANEL, string, Info_Market.EMARKET_TYPE, Func<int>, Func<int>> buyWithCoins = (mode, panel, button, type, mine, theirs) =>
			{
				Play("tap " + mode);
				Assert.True(Wait(() => panels.CheckPanelActive(panel)));
				Play("tap " + button);
				Assert.True(Wait(() => market.GetNowMarketType() == type && Info_Manager.instance.Market.ContainMarketType(type)));
				Play("tap Scroll/Grid/index:1", "tap Info/Button_Buy");
				Assert.True(Wait(() => mine() == 950));
				Assert.Equal(950, theirs());
			};
			buyWithCoins("Buttons/Arena", PanelManager.EPANEL.ARENA, "Arena/Button_Market", Info_Market.EMARKET_TYPE.ARENA, () => User().Arena_Coin, () => Server().ArenaCoin);
			Play("key back");
			Assert.True(Wait(() => panels.CheckPanelActive(PanelManager.EPANEL.ARENA) && !GameManager.instance.GetIndicatorState()));
			Play("key back");
			Assert.True(Wait(() => panels.CheckPanelActive(PanelManager.EPANEL.HOME)));
			buyWithCoins("Buttons/War", PanelManager.EPANEL.SUMMONBATTLE, "SummonersBattle/Button_Market", Info_Market.EMARKET_TYPE.SUMMONERS_WAR, () => User().SummonersWar_Money, () => Server().WarCoin);
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	static Info_Mission.Master_Mission Mission(int pid)
	{
		Info_Mission.Master_Mission row;
		Assert.True(Info_Manager.instance.Mission.TryGetMissionDataFromPID(pid, out row));
		return row;
	}

	static UI_Mission_ListItem[] MissionCells()
	{
		return MonoSingleton<PanelManager>.instance.Mission.GetComponentsInChildren<UI_Mission_ListItem>().Where(c => Field<Info_Mission.Master_Mission>(c, "cMissionInfo") != null).ToArray();
	}

	static UI_Mission_ListItem MissionCell(int pid)
	{
		return MissionCells().SingleOrDefault(c => Field<Info_Mission.Master_Mission>(c, "cMissionInfo").iPID == pid);
	}

	static string Claim(int pid)
	{
		return TapOn<UI_Mission_ListItem>("Cell(Clone)", c => c == MissionCell(pid));
	}

	// The missions open with no reward popup over them; the daily tab lists the daily missions and the done one (daily campaign) gives its gold; its reward popup
	// ignores a tap before its half second is up, then closes; the achievement tab gives the done one's dia and lists its
	// next mission in its place; a daily mission done meanwhile (the daily dungeon, as a cleared dungeon would make it) is
	// pushed by the server at the next request and slides in as a real-time popup.
	[Fact]
	public void MissionsOfBothTabsGiveTheirRewardsAndTheServerPushesOneDone()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby(p =>
			{
				typeof(Servers.GameServer).GetMethod("EnsureMissions", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { p });
				foreach (int pid in new[] { 1, 21 })
				{
					Info_Mission.SMission_User mission = p.Missions[pid];
					mission.iCurCount = mission.iRequire;
					p.Missions[pid] = mission;
				}
			});
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			Play("tap Buttons/DayMission");
			Assert.True(Wait(() => panels.CheckPanelActive(PanelManager.EPANEL.MISSION)));
			Boot.Run(5);
			UI_Mission_Panel missions = panels.Mission;
			Assert.False(Field<UI_Mission_Reward_Popup>(missions, "script_Popup").CheckMissionRewardActive());
			Assert.True(Field<GameObject>(missions, "goDailyTabOn").activeSelf);
			Assert.False(Field<GameObject>(missions, "goMissionTabOn").activeSelf);
			Assert.True(MissionCells().Length > 1);
			Assert.All(MissionCells(), c => Assert.Equal((byte)Info_Mission.EMISSION_TYPE.DAY_MISSION, Field<Info_Mission.Master_Mission>(c, "cMissionInfo").byMissionType));
			Assert.Equal(Text(Mission(1).strName), Label(MissionCell(1), "Label_Name"));

			Play(Claim(1));
			Assert.True(Wait(() => User().Gold == 13345));
			Assert.Equal(13345, Server().Gold);
			Assert.Null(MissionCell(1));
			UI_Mission_Reward_Popup popup = Field<UI_Mission_Reward_Popup>(missions, "script_Popup");
			Assert.True(popup.CheckMissionRewardActive());
			Assert.Equal(Text(Mission(1).strName), Label(popup, "Label_MissionName"));
			Play("tap Popup/Button_Background");
			Assert.True(popup.CheckMissionRewardActive());
			Boot.Run(30);
			Play("tap Popup/Button_Background");
			Assert.False(popup.CheckMissionRewardActive());

			Play("tap Tabs/Button_Achieve");
			Assert.True(Field<GameObject>(missions, "goMissionTabOn").activeSelf);
			Assert.NotNull(MissionCell(21));
			Assert.Null(MissionCell(22));
			Play(Claim(21));
			Assert.True(Wait(() => User().Dia == 698));
			Assert.Equal(698, Server().Dia);
			Assert.Null(MissionCell(21));
			Assert.NotNull(MissionCell(22));
			Boot.Run(30);
			Play("tap Popup/Button_Background", "key back");
			Boot.Run(5);
			Assert.False(panels.CheckPanelActive(PanelManager.EPANEL.MISSION));

			Servers.Player player = Server();
			Info_Mission.SMission_User dungeon = player.Missions[3];
			dungeon.iCurCount = dungeon.iRequire;
			player.Missions[3] = dungeon;
			player.PendingComplete.Add(3);
			Play("tap Buttons/DayMission");
			UI_RealTimeMission realTime = null;
			Assert.True(Wait(() => (realTime = Object.FindObjectOfType<UI_RealTimeMission>()) != null && realTime.transform.Find("RealTimeMission0").gameObject.activeSelf));
			Assert.Equal(Text(Mission(3).strName), realTime.transform.Find("RealTimeMission0/Label_Name").GetComponent<UILabel>().text);
			Assert.True(Wait(() => MissionCell(3) != null));
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// The cash shop lists the game server's cash products; while the billing stand-in answers unpaid, a product's
	// Billing_Check goes to the store, which refuses the purchase, and nothing is granted. Once the test sets it paid (and
	// plays the store's part: its purchase callback sends the receipt, as the store plug-in does) the verified receipt
	// brings the dia (with the first-purchase bonus) to the store, the top bar and the VIP count.
	[Fact]
	public void CashShopRefusesWhileUnpaidAndSellsDiaOncePaid()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby();
			Play("tap Buttons/CashShop");
			Assert.True(Wait(() => Object.FindObjectsOfType<UI_Market_Cash>().Count(c => Field<int>(c, "iCashPID") != 0) > 1));
			UI_Market_Cash[] cells = Object.FindObjectsOfType<UI_Market_Cash>().Where(c => Field<int>(c, "iCashPID") != 0).ToArray();
			Assert.Equal(Info_Manager.instance.Market.GetMarketProductList(Info_Market.EMARKET_TYPE.CASH).Count, cells.Length);
			Info_Market.SCASH_Product bag = Info_Manager.instance.Market.FindCashProduct(2);
			UI_Market_Cash cell = cells.Single(c => Field<int>(c, "iCashPID") == 2);
			Assert.Equal(string.Format(Text(bag.strDesc), bag.iProductQty, bag.iEventBns), Label(cell, "Label_Name"));

			string buy = TapOn<UI_Market_Cash>("Cell(Clone)", c => c == cell);
			Play(buy);
			Assert.True(Wait(() => logs.lines.Any(l => l.StartsWith("[IABManager] PurchaseProduct") && l.EndsWith("refused (unpaid)"))));
			Boot.Run(30, null, true);
			Assert.Equal(678, User().Dia);
			Assert.Equal(678, Server().Dia);
			Assert.Empty(ML.InAppBilling.IABManager.instance.consumedProductPIDs);

			ML.InAppBilling.IABManager.TestPaid = true;
			ML.InAppBilling.IABManager.OnPurchased = (slot, payload) => NetManager_GS.instance.Send_Req_Verify_Receipt((Def.ESTORE_TYPE)0, Info_User.BuyCashPID,
				"order-1", "game", "dia." + slot, 0, 0, "token-1", payload);
			try
			{
				Play(buy);
				int dia = 678 + bag.iProductQty + bag.iFstBuyBns;
				Assert.True(Wait(() => User().Dia == dia));
				Assert.True(Wait(() => Top(UI_TopInfo.ETOPINFO_TYPE.EDIA) == dia.ToString("N0", System.Globalization.CultureInfo.InvariantCulture)));
				Assert.Equal(dia, Server().Dia);
				Assert.Equal(bag.iProductQty, User().iPurchaseDia);
				Assert.Contains(2, ML.InAppBilling.IABManager.instance.consumedProductPIDs);
				Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
			}
			finally
			{
				ML.InAppBilling.IABManager.TestPaid = false;
				ML.InAppBilling.IABManager.OnPurchased = null;
			}
		}
	}

	static SEvent_Reward Gift(byte index, int subType, EEVENT_REWARD_STATE state, params int[] pidQty)
	{
		SEvent_Reward reward = new SEvent_Reward();
		reward.bySubType_Index = index;
		reward.iSubType = subType;
		reward.byIsReward = (byte)state;
		reward.lstReward_Value = new List<SEvent_Reward_Value>();
		for (int i = 0; i < pidQty.Length; i += 2)
		{
			reward.lstReward_Value.Add(new SEvent_Reward_Value { byObj_Type = (byte)Def.EOBJECT_TYPE.ITEM, iPID = pidQty[i], iQty = pidQty[i + 1] });
		}
		return reward;
	}

	static void AddEvent(Servers.Player p, int pid, EEVENT_TYPE type, params SEvent_Reward[] rewards)
	{
		SEvent ev = new SEvent();
		ev.iPID = pid;
		ev.byEventType = (byte)type;
		ev.lStartTime = Servers.GameServer.Now - 24 * 3600;
		ev.lEndTime = Servers.GameServer.Now + 7 * 24 * 3600;
		ev.byState = 1;
		ev.lstEventReward = new List<SEvent_Reward>(rewards);
		p.Events[pid] = ev;
	}

	// The game server runs a notice, a seven-day gift and a play-time event. The event panel opens on the
	// seven-day tab, which marks the event read and takes the gift due (1000 gold); the second day's gift is not yet due
	// and its tap sends nothing; the banner list shows the three events; the play-time tab takes its step due (30 dia)
	// and a second tap on its receive sends nothing; the purchase tab refuses with its toast, as no such event runs.
	[Fact]
	public void EventsGiveTheirDueRewardsOnceAndNotBeforeTheirTime()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby(p =>
			{
				AddEvent(p, 1, EEVENT_TYPE.NOTICE);
				AddEvent(p, 2, EEVENT_TYPE.SEVENDAY_ATTENDANCE, Gift(0, 1, EEVENT_REWARD_STATE.WAIT_TO_RECEIVE, Servers.Player.ItemGold, 1000),
					Gift(1, 2, EEVENT_REWARD_STATE.NOT_ACHIEVED, Servers.Player.ItemDia, 10), Gift(2, 3, EEVENT_REWARD_STATE.NOT_ACHIEVED, Servers.Player.ItemDia, 10),
					Gift(3, 4, EEVENT_REWARD_STATE.NOT_ACHIEVED, Servers.Player.ItemDia, 10), Gift(4, 5, EEVENT_REWARD_STATE.NOT_ACHIEVED, Servers.Player.ItemDia, 10),
					Gift(5, 6, EEVENT_REWARD_STATE.NOT_ACHIEVED, Servers.Player.ItemDia, 10),
					Gift(6, 7, EEVENT_REWARD_STATE.NOT_ACHIEVED, Servers.Player.ItemDia, 10, Servers.Player.ItemGold, 500, 7001, 1, 7002, 1, 5001, 5));
				AddEvent(p, 4, EEVENT_TYPE.SUM_CONNECT_TIME, Gift(0, 10, EEVENT_REWARD_STATE.WAIT_TO_RECEIVE, Servers.Player.ItemDia, 30),
					Gift(1, 600, EEVENT_REWARD_STATE.NOT_ACHIEVED, Servers.Player.ItemDia, 50));
				// The units evolved, as a ready player's are: the banner's card shows its stars.
				for (int i = 0; i < p.Cards.Count; i++)
				{
					SCard card = p.Cards[i];
					card.byEvolution = 3;
					p.Cards[i] = card;
				}
			});
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			Play("tap Buttons/Event");
			Assert.True(Wait(() => panels.CheckPanelActive(PanelManager.EPANEL.EVENT)));
			UI_Event_Panel events = panels.Event;
			Assert.True(Wait(() => User().Gold == 13345));
			Assert.Equal(13345, Server().Gold);
			Assert.True(events.m_7dayReward_Tab.gameObject.activeSelf);
			List<UI_7Day_Reward> days = Field<List<UI_7Day_Reward>>(events.m_7dayReward_Tab, "lstDayReward");
			Assert.True(Wait(() => days[0].m_RewardState == (byte)Info_Event.EEVENT_REWARD_STATE.RECEIVED));
			Assert.Equal((byte)EEVENT_REWARD_STATE.ACHIEVED, Server().Events[2].lstEventReward[0].byIsReward);
			Assert.Equal(0, Server().Events[2].byState);
			Assert.Equal((byte)Info_Event.EEVENT_REWARD_STATE.NONE, days[1].m_RewardState);
			Play("tap Seven/Day2");
			Boot.Run(30, null, true);
			Assert.Equal((byte)EEVENT_REWARD_STATE.NOT_ACHIEVED, Server().Events[2].lstEventReward[1].byIsReward);
			Assert.Equal(13345, Server().Gold);

			Play("tap Tabs/Banner");
			Boot.Run(5);
			UI_Event_Banner[] banners = events.m_eventBanner_Tab.GetComponentsInChildren<UI_Event_Banner>().Where(b => Label(b, "Label_Name") != null && Label(b, "Label_Name").Length > 0).ToArray();
			Assert.Equal(3, banners.Length);
			Info_Event.Master_EventText text;
			Assert.True(Info_Manager.instance.Event.TryGetEventText(2, out text));
			Assert.Contains(banners, b => Label(b, "Label_Name") == Text(text.strName));

			Play("tap Tabs/Time");
			Assert.True(events.m_AccureReward_Tab.gameObject.activeSelf);
			// The refused purchase tab leaves the play-time tab to be refreshed by the reward's reply.
			Play("tap Tabs/Dia", "tap Time/Button_Receive");
			Assert.True(Wait(() => User().Dia == 708));
			Assert.Equal(4, Field<SEvent>(events.m_AccureReward_Tab, "m_event").iPID);
			Assert.Equal(708, Server().Dia);
			Assert.True(Wait(() => Server().Events[4].byState == 0));
			Play("tap Time/Button_Receive");
			Boot.Run(30, null, true);
			Assert.Equal(708, Server().Dia);
			Assert.Equal((byte)EEVENT_REWARD_STATE.NOT_ACHIEVED, Server().Events[4].lstEventReward[1].byIsReward);

			Play("tap Tabs/Dia");
			Boot.Run(5);
			Assert.Contains(Text("NetworkMsg361"), Toasts());
			Play("key back");

			// Attendance: the month's list comes in and today's gift (two potions) is taken at once; once taken, today's
			// is not yet the time: the tab, opened again, sends no claim.
			int potions = Info_Manager.instance.Item.FindHaveItemQty(7001);
			Play("tap Tabs/Attend");
			Assert.True(Wait(() => Server().AttendCount == 1 && Info_Manager.instance.Item.FindHaveItemQty(7001) == potions + 2));
			Assert.Equal(28, Info_Manager.instance.Attendance.GetRewardList().Count);
			Assert.True(events.m_Attendance_Tab.m_activeSelf);
			Assert.True(Wait(() => Info_Manager.instance.Attendance.GetAttendCount() == 1));
			// The check effect's end shows the gift's popup; its OK closes it.
			Assert.True(Wait(() => events.m_Attendance_Tab.m_RewardPopup.m_activeSelf));
			Play("tap Attend/Reward/Button_OK");
			Assert.False(events.m_Attendance_Tab.m_RewardPopup.m_activeSelf);
			Play("key back");
			Boot.Run(5);
			Play("tap Buttons/Event");
			Assert.True(Wait(() => panels.CheckPanelActive(PanelManager.EPANEL.EVENT)));
			Play("tap Tabs/Attend");
			Assert.True(Wait(() => events.m_Attendance_Tab.m_activeSelf));
			Assert.False(Info_Manager.instance.Attendance.IsHaveAttendList() && Info_Manager.instance.Attendance.GetRewardList().Any(d => d.bCanGet));
			Boot.Run(30, null, true);
			Assert.Equal(1, Server().AttendCount);
			Assert.Equal(potions + 2, Info_Manager.instance.Item.FindHaveItemQty(7001));
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	static UI_ChestItemSlot ChestSlot(int productPID)
	{
		return MonoSingleton<PanelManager>.instance.Chest.GetComponentsInChildren<UI_ChestItemSlot>()
			.SingleOrDefault(s => Field<UI_ChestMainShopData.ShopData>(s, "_shopDataRef") != null && Field<UI_ChestMainShopData.ShopData>(s, "_shopDataRef").iProduct_PID == productPID);
	}

	static string BuyChest(int productPID)
	{
		return TapOn<UI_ChestItemSlot>("Button_Buy", s => s == ChestSlot(productPID));
	}

	// The get-card popup's next card, once its clip is over: the title, the card (the unit's name, or its summon stones)
	// and the close button come up; the close is tapped. Gives back the text the card showed.
	static string CloseCard()
	{
		UI_GetCard_Popup popup = MonoSingleton<UI_PopupManager>.instance.Popup_GetCard;
		Assert.True(Wait(() => Field<GameObject>(popup, "Button_EventClose").activeInHierarchy));
		object card = Field<object>(popup, "_card");
		Assert.True(Field<GameObject>(popup, "_rootTitle").activeSelf && Field<GameObject>(card, "root").activeSelf);
		UILabel name = Field<UILabel>(card, "Label_Name");
		string shown = name.gameObject.activeSelf ? name.text : Field<UILabel>(card, "Label_Text").text;
		Play("tap Button_EventClose");
		return shown;
	}

	// What the get-card popup shows first of a reward: the unit's name, or the summon stones' text.
	static string CardOf(RewardItemData data)
	{
		return data.bGetCardFromItem ? Text("Popup16") : Info_Manager.instance.Char.GetCharName(data.iPID);
	}

	// The chest shop opens on its box tab with the game server's two chests: one chest gives a card (the one-item
	// result, whose buy-again buys another), the chest of ten ten cards (the ten-item result shows them), each paid in dia,
	// each card shown in turn by the get-card popup and closed by its button; the ten bought again from its result shows
	// its ten cards the same way, and a third is refused for want of dia. The gold tab trades dia for gold twice (the
	// gold message) for a player with a ready player's gold; the VIP tab's goods ask for a VIP grade the player lacks.
	[Fact]
	public void ChestShopSellsChestsOfOneAndTenAndGoldForDia()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby(p =>
			{
				p.Dia = 2200;
				p.Gold = 500000;
			});
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			Play("tap Buttons/Chest");
			Assert.True(Wait(() => panels.CheckPanelActive(PanelManager.EPANEL.CHEST) && ChestSlot(7007) != null));
			UI_ChestMainShop chest = panels.Chest;
			UI_ChestResultPopMain result = Field<UI_ChestResultPopMain>(chest, "_uiChestResultPop");
			Assert.NotNull(ChestSlot(7003));
			Assert.Null(ChestSlot(2));

			// A unit the player owns comes as its ten summon stones (PID 5000 + the unit's), a new one as a card.
			Func<SItem, bool> stone = i => i.iPID / 1000 == 5;
			Func<int> stones = () => Server().Items.Where(stone).Sum(i => i.iQty);
			int cards = Info_Manager.instance.Card.GetCardCount(), stones0 = stones();
			Func<int> drawn = () => Info_Manager.instance.Card.GetCardCount() - cards + (stones() - stones0) / 10;
			Play(BuyChest(7003));
			Assert.True(Wait(() => User().Dia == 2100 && chest.IsActiveResultPop()));
			Assert.Equal(1, drawn());
			Assert.True(Field<UI_ChestResultPop_Chest1>(result, "_result_1").gameObject.activeSelf);
			Assert.StartsWith(CardOf(Field<RewardItemDataPack>(result, "_rewardDataPack")[0]), CloseCard());
			Assert.False(UI_PopupManager.instance.Popup_GetCard.gameObject.activeSelf);
			Assert.True(Wait(() => Field<UIButton>(result, "Button_MoreBuy").isEnabled));
			Play("tap Result/Button_MoreBuy");
			Assert.True(Wait(() => User().Dia == 2000 && drawn() == 2));
			Assert.StartsWith(CardOf(Field<RewardItemDataPack>(result, "_rewardDataPack")[0]), CloseCard());
			Assert.False(UI_PopupManager.instance.Popup_GetCard.gameObject.activeSelf);
			Play("tap Result/Button_OK");
			Assert.False(chest.IsActiveResultPop());

			int had = Server().Cards.Count;
			Dictionary<int, int> before = Server().Items.Where(stone).ToDictionary(i => i.iPID, i => i.iQty);
			Play(BuyChest(7007));
			Assert.True(Wait(() => User().Dia == 1100 && chest.IsActiveResultPop()));
			Assert.Equal(12, drawn());
			Assert.Equal(Server().Cards.Count, Info_Manager.instance.Card.GetCardCount());
			Assert.Equal(Server().Cards.Count, Server().Cards.Select(c => c.iChar_PID).Distinct().Count());
			Assert.All(Server().Items.Where(stone), i => Assert.Equal(i.iQty, Info_Manager.instance.Item.FindHaveItem(i.iPID).Qty));
			Assert.True(Field<UI_ChestResultPop_Chest10>(result, "_result_10").gameObject.activeSelf);
			// The slots come on as the ten's clip shows their effect parents.
			Assert.True(Wait(() => result.GetComponentsInChildren<UI_ChestResult_RewardSlot>().Count(s => s.gameObject.activeInHierarchy) == 10));
			string[] shown = result.GetComponentsInChildren<UI_ChestResult_RewardSlot>().Where(s => s.gameObject.activeInHierarchy).Select(s => Label(s, "Label_Name")).ToArray();
			Info_Item.Master_Item row;
			IEnumerable<string> got = Server().Cards.Skip(had).Select(c => Info_Manager.instance.Char.GetCharName(c.iChar_PID)).Concat(Server().Items.Where(stone)
				.SelectMany(i => Enumerable.Repeat(Info_Manager.instance.Item.TryGetItem(i.iPID, out row) ? Text(row.Name) : "", (i.iQty - before.GetValueOrDefault(i.iPID)) / 10)));
			Assert.Equal(got.OrderBy(n => n), shown.OrderBy(n => n));
			RewardItemDataPack ten = Field<RewardItemDataPack>(result, "_rewardDataPack");
			for (int i = 0; i < 10; i++)
			{
				Assert.StartsWith(CardOf(ten[i]), CloseCard());
			}
			Assert.False(UI_PopupManager.instance.Popup_GetCard.gameObject.activeSelf);
			// Once the ten are shown (the end of their clip), buy-again buys ten more, each card shown again; a third is
			// refused for want of dia.
			Assert.True(Wait(() => Field<UIButton>(result, "Button_MoreBuy").isEnabled));
			Play("tap Result/Button_MoreBuy");
			Assert.True(Wait(() => User().Dia == 200 && drawn() == 22));
			ten = Field<RewardItemDataPack>(result, "_rewardDataPack");
			for (int i = 0; i < 10; i++)
			{
				Assert.StartsWith(CardOf(ten[i]), CloseCard());
			}
			Assert.False(UI_PopupManager.instance.Popup_GetCard.gameObject.activeSelf);
			Assert.True(Wait(() => Field<UIButton>(result, "Button_MoreBuy").isEnabled));
			Play("tap Result/Button_MoreBuy");
			Boot.Run(5);
			Assert.Contains(Toasts(), t => t.Contains(Text("Toast64")));
			Play("tap Result/Button_OK");

			Play(BuyChest(7007));
			Boot.Run(5);
			Assert.Contains(Toasts(), t => t.Contains(Text("Toast64")));
			Assert.Equal(200, Server().Dia);

			List<UI_ChestTabButton> tabs = Field<List<UI_ChestTabButton>>(Field<UI_ChestTabButtonList>(chest, "_uiTabButtonList"), "_lstButton");
			Play(TapOn<UI_ChestTabButton>("Button(Clone)", t => t == tabs[1]));
			Assert.NotNull(ChestSlot(2));
			Play(BuyChest(2));
			Assert.True(Wait(() => User().Dia == 150 && User().Gold == 505000));
			Assert.Equal(505000, Server().Gold);
			Assert.Contains(Toasts(), t => t.Contains(Text("NetworkMsg387")));
			Play(BuyChest(2));
			Assert.True(Wait(() => User().Dia == 100 && User().Gold == 510000));
			Assert.Equal(510000, Server().Gold);

			Play(TapOn<UI_ChestTabButton>("Button(Clone)", t => t == tabs[2]));
			Play(BuyChest(5));
			Boot.Run(5);
			Assert.Contains(Toasts(), t => t.Contains(string.Format(Text("Toast85"), 1)));
			Assert.Equal(100, Server().Dia);
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}
}
