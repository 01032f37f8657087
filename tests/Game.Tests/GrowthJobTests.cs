using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 15-18 (issue 18): units, equipment, inventory and the spell book, each opened from the lobby's home buttons and
// played through the panels' own handlers against the game server.
[Collection("Engine")]
public class GrowthJobTests : LobbyTests
{
	const int Knight = 1001, Archer = 1002, Mage = 1003, KnightStone = 5001, FireRain = 301, HealingLight = 302;
	const int Sword = 6001, Shield = 6002, Amulet = 6003, IronPiece = 6201, ExpPotion = 7001, GoldNugget = 7004;
	const int EnhanceStone = 7005, EvolutionStone = 7006, HeroChest = 7008, SpiritStone = 8002, ManaStone = 8003;
	const int Crown = 6004, Ring = 6005, Boots = 6006, Cloak = 6007;

	static T Field<T>(object script, string name)
	{
		return (T)script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(script);
	}

	static Servers.Player Server()
	{
		return Servers.GameServer.FindPlayer(Info_Manager.instance.User.sUser.strUserID);
	}

	// Waits for the game server's reply to the request just sent.
	static void Reply()
	{
		Boot.Run(300, () => NetGS.instance.m_NetMsgList.Count == 0, true);
		Boot.Run(5);
	}

	// Clicks the inventory's cell of an item, as a player taps it in the list.
	static void SelectItem(UI_Inventory inventory, int pid)
	{
		int index = Field<List<Info_Item.HaveItemInfo>>(inventory, "_lstSortedItem").FindIndex(i => i.PID == pid);
		Assert.True(index >= 0, "no cell for item " + pid);
		UICamera.Notify(Field<UIScrollPanel>(inventory, "_itemScrollPanel").GetScrollCell(index).gameObject, "OnClick", null);
	}

	// Opens a unit's info from the unit list, as a player taps its card.
	static UI_Unit_CardInfo OpenUnit(int pid)
	{
		UI_Unit_CardList list = Field<UI_Unit_CardList>(MonoSingleton<PanelManager>.instance.Unit, "script_CardList");
		int index = Field<System.Collections.IList>(list, "lstShowCard").Cast<UI_Unit_CardList.SCard_Info>().ToList().FindIndex(c => c.iPID == pid);
		Assert.True(index >= 0, "no card for unit " + pid);
		UICamera.Notify(Field<UIScrollPanel>(list, "_unitScrollPanel").GetScrollCell(index).gameObject, "OnClick", null);
		Boot.Run(5);
		Assert.True(MonoSingleton<PanelManager>.instance.Unit.activeCardInfo);
		return MonoSingleton<PanelManager>.instance.Unit.CardInfo;
	}

	// A tap as the engine sends it: press, click, release.
	static void Tap(GameObject go)
	{
		UICamera.Notify(go, "OnPress", true);
		UICamera.Notify(go, "OnClick", null);
		UICamera.Notify(go, "OnPress", false);
	}

	// Feeds one exp item of the unit's item popup, as a player taps its cell.
	static void FeedItem(UI_Unit_ItemUse popup, int pid)
	{
		int index = Field<List<Info_Item.HaveItemInfo>>(popup, "lstHaveItem").FindIndex(i => i.PID == pid);
		Tap(Field<UIScrollPanel>(popup, "Scroll_Item").GetScrollCell(index).gameObject);
		UI_ExpItemProgressiveUse bar = popup.GetComponentInChildren<UI_ExpItemProgressiveUse>();
		Boot.Run(300, () => !bar.isPlay);
	}

	// Job 15: the unit list shows the owned units among all; the knight's info shows level 1, two iron pieces (100 exp
	// each) fed through its item popup raise it to level 2, its ten summon stones evolve it (the level-up popup shows the
	// evolution) and its first skill levels up with the last skill point, so the skill tab's buy button shows and buys ten
	// points with dia; the archer, already at the top exp a level 12 summoner allows, takes no more (the client's toast)
	// and the game server is not asked.
	[Fact]
	public void UnitsListShowInfoAndLevelWithExpItems()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby(p =>
			{
				p.AddItem(IronPiece, 3);
				p.SkillPoint = 1;
				int archer = p.Cards.FindIndex(c => c.iChar_PID == Archer);
				SCard card = p.Cards[archer];
				card.iExp = 7799;
				p.Cards[archer] = card;
			});
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			Button(UI_HomeButton.eHOMEBUTTON.UNIT).OnClick_Home();
			Boot.Run(5);
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.UNIT));
			UI_Unit_CardList list = Field<UI_Unit_CardList>(panels.Unit, "script_CardList");
			Assert.Equal(Server().Cards.Count.ToString(), Label(list, "_uiLabelOwnCardCount"));

			UI_Unit_CardInfo info = OpenUnit(Knight);
			UI_Unit_PropertyTab property = info.m_Property;
			Assert.Equal(Info_String.FormatLevelString(1), Label(property, "Label_Level"));
			info.OpenItemUsePopup();
			UI_Unit_ItemUse popup = Field<UI_Unit_ItemUse>(info, "_ItemUsePopup");
			Assert.True(popup.gameObject.activeSelf);
			FeedItem(popup, IronPiece);
			FeedItem(popup, IronPiece);
			popup.SendUseOk();
			Reply();
			Assert.Equal(200, Server().Cards.Single(c => c.iChar_PID == Knight).iExp);
			Assert.Equal(200, Info_Manager.instance.Card.GetMyCardByPID(Knight).iExp);
			Assert.Equal(Info_String.FormatLevelString(2), Label(property, "Label_Level"));
			Assert.Equal(1, Info_Manager.instance.Item.FindHaveItemQty(IronPiece));
			Assert.Equal(1, Server().ItemQty(IronPiece));

			// Ten knight stones and 1000 gold evolve it from grade 0 to 1 (after a yes).
			int gold = Server().Gold;
			info.m_BasInfo.OnClickCardEvolution(Field<GameObject>(info.m_BasInfo, "gButton_Evolution").GetComponent<UIButton>());
			Yes();
			Reply();
			Assert.Equal(1, Server().Cards.Single(c => c.iChar_PID == Knight).byEvolution);
			Assert.Equal(1, Info_Manager.instance.Card.GetMyCardByPID(Knight).byEvolution);
			Assert.Equal(gold - 1000, Server().Gold);
			Assert.Equal(gold - 1000, Info_Manager.instance.User.sUser.Gold);
			Assert.Equal(0, Info_Manager.instance.Item.FindHaveItemQty(KnightStone));
			// The evolution effect's end (an event of its animation) opens the level-up popup on the evolution page.
			info.m_BasInfo.EndEnhanceEffect();
			Boot.Run(5);
			UI_LevelUp_Popup levelUp = UI_PopupManager.instance.Popup_LevelUp;
			Assert.True(levelUp.gameObject.activeInHierarchy);
			Assert.Equal(UI_LevelUp_Popup.ELEVELUP_TYPE.EVOLUTION, Field<UI_LevelUp_Popup.ELEVELUP_TYPE>(levelUp, "eNowType"));
			Assert.True(Field<UI_LevelUp_Evolution_Popup>(levelUp, "_Evolution").gameObject.activeSelf);

			// The skill tab (the second): the knight's first skill goes up a level for a skill point and its gold.
			info.OnClickTabButton(info.transform.Find("TabInfo/TabButton_List/Button_Tab_1").gameObject);
			UI_Unit_SkillCard skill = (UI_Unit_SkillCard)Field<UIScrollPanel>(info.m_SkillTab, "_uiSkillList").GetScrollCell(0);
			Assert.Equal("1", Label(skill, "Label_Level"));
			int points = Server().SkillPoint;
			skill.OnClickSkillUp();
			Reply();
			Assert.Equal(2, Server().Cards.Single(c => c.iChar_PID == Knight).list_Skill_Level[0]);
			Assert.Equal(points - 1, Server().SkillPoint);
			Assert.Equal(Server().Gold, Info_Manager.instance.User.sUser.Gold);
			Assert.True(Server().Gold < gold - 1000);
			Assert.Equal("2", Label(skill, "Label_Level"));

			// No points left: the tab's buy button shows; after a yes it buys ten points for the dia the VIP table asks.
			GameObject buy = Field<GameObject>(info.m_SkillTab, "Button_BuySkillPoint");
			Assert.True(buy.activeSelf);
			int dia = Server().Dia;
			int price = Info_Manager.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT, 0);
			UICamera.Notify(buy, "OnClick", null);
			Yes();
			Reply();
			Assert.Equal(10, Server().SkillPoint);
			Assert.Equal(10, Info_Manager.instance.User.sUser.SkillPoint);
			Assert.Equal(dia - price, Server().Dia);
			Assert.Equal(dia - price, Info_Manager.instance.User.sUser.Dia);
			Assert.Equal("10", Label(info.m_SkillTab, "Label_SkillPoint"));
			Assert.False(buy.activeSelf);

			panels.Unit.ESCCloseEvent();
			Boot.Run(5);
			info = OpenUnit(Archer);
			Assert.Equal(Info_String.FormatLevelString(12), Label(info.m_Property, "Label_Level"));
			info.OpenItemUsePopup();
			FeedItem(popup, IronPiece);
			Assert.Contains(Info_Manager.instance.String.GetString("Toast25"), Toasts());
			popup.SendUseOk();
			Boot.Run(5);
			Assert.Equal(7799, Server().Cards.Single(c => c.iChar_PID == Archer).iExp);
			Assert.Equal(1, Server().ItemQty(IronPiece));
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// Job 16: the knight's first enhance takes a sword, a shield, a ring, boots, a crown and a cloak. Its sword slot, tapped,
	// offers a sword in the bag and equips it, and enhances it with enhance stones; enhancing the unit with the other slots
	// still empty is turned down by the client; auto-equip puts on the other five and the enhance takes all six; the
	// archer's amulet slot fuses the amulet from its recipe.
	[Fact]
	public void EquipmentPutsOnBySlotAndAutoEquip()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby(p =>
			{
				p.AddItem(Sword, 2);
				p.AddItem(Shield, 1);
				foreach (int pid in new[] { Ring, Boots, Crown, Cloak })
					p.AddItem(pid, 1);
				p.AddItem(IronPiece, 3);
				int archer = p.Cards.FindIndex(c => c.iChar_PID == Archer);
				SCard card = p.Cards[archer];
				card.byEnhance = 2;
				p.Cards[archer] = card;
			});
			Button(UI_HomeButton.eHOMEBUTTON.UNIT).OnClick_Home();
			Boot.Run(5);
			UI_Unit_CardInfo info = OpenUnit(Knight);
			UI_Unit_BaseInfo baseInfo = info.m_BasInfo;
			List<UI_Unit_BaseInfo_EquipSlot> slots = Field<List<UI_Unit_BaseInfo_EquipSlot>>(Field<UI_Unit_BaseInfo_EquipSlotList>(baseInfo, "_uiEquipSlotList"), "_lstEquipSlot");
			PlayerMyCharInfo knight = Info_Manager.instance.Card.GetMyCardByPID(Knight);
			Assert.Equal(PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE, knight.GetEquipState(0, true));

			slots[0].OnClickEquipSlot();
			UI_Equip_Popup equip = Field<UI_Equip_Popup>(info, "_equipPopup");
			Assert.True(equip.gameObject.activeSelf);
			Assert.Equal("Bronze Sword", Label(equip, "Label_Name"));
			equip.OnClickItemInfoButton();
			Reply();
			Assert.Equal(Sword, Server().Cards.Single(c => c.iChar_PID == Knight).list_Artifact_PID[0]);
			Assert.Equal(1, Server().ItemQty(Sword));
			Assert.Equal(PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON, knight.GetEquipState(0, true));
			Assert.Equal(1, Info_Manager.instance.Item.FindHaveItemQty(Sword));

			// The sword, now on, takes two enhance stones (10 points each) for 100 gold a point, the rate of its rarity.
			slots[0].OnClickEquipSlot();
			equip.OnClickItemInfoButton();
			UI_ItemEnhance_Popup enhance = UI_PopupManager.instance.Popup_ItemEnhance;
			Assert.True(enhance.gameObject.activeSelf);
			int stone = Field<List<Info_Item.HaveItemInfo>>(enhance, "lstMaterialItem").FindIndex(i => i.PID == EnhanceStone);
			for (int i = 0; i < 2; i++)
			{
				Tap(Field<UIScrollPanel>(enhance, "Material_Scroll").GetScrollCell(stone).gameObject);
				Boot.Run(300, () => !enhance.IsMoveBar);
			}
			int gold = Server().Gold;
			enhance.OnClickEnhance();
			Reply();
			Assert.Equal(20, Server().Cards.Single(c => c.iChar_PID == Knight).list_Artifact_EnhancePoint[0]);
			Assert.Equal(gold - 2000, Server().Gold);
			Assert.Equal(gold - 2000, Info_Manager.instance.User.sUser.Gold);
			Assert.Equal(8, Info_Manager.instance.Item.FindHaveItemQty(EnhanceStone));
			Assert.Equal(20, knight.GetEnhancePoint(0));
			enhance.ClosePopup();

			baseInfo.OnClickCardEnhance();
			Boot.Run(5);
			Assert.Contains(Info_Manager.instance.String.GetString("Toast9"), Toasts());

			info.OnClick_AutoEquipPreview();
			UI_Unit_AutoEquip auto = Field<UI_Unit_AutoEquip>(info, "_AutoEquip");
			Assert.True(auto.gameObject.activeSelf);
			auto.OnClick_AutoEquip();
			Reply();
			Assert.Equal(new[] { Sword, Shield, Ring, Boots, Crown, Cloak }, Server().Cards.Single(c => c.iChar_PID == Knight).list_Artifact_PID);
			Assert.Equal(PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON, knight.GetEquipState(5, true));
			Assert.Equal(0, Info_Manager.instance.Item.FindHaveItemQty(Shield));

			// All six on, the enhance (after a yes) takes them: the slots are empty for the next step's recipe, the
			// sword's again (one is left in the bag), and the level-up popup shows the enhance.
			baseInfo.OnClickCardEnhance();
			Yes();
			Reply();
			Assert.Equal(1, Server().Cards.Single(c => c.iChar_PID == Knight).byEnhance);
			Assert.All(Server().Cards.Single(c => c.iChar_PID == Knight).list_Artifact_PID, pid => Assert.Equal(0, pid));
			Assert.Equal(1, knight.byEnhance);
			Assert.Equal(PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE, knight.GetEquipState(0, true));
			baseInfo.EndEnhanceEffect();
			Boot.Run(5);
			Assert.Equal(UI_LevelUp_Popup.ELEVELUP_TYPE.ENHANCE, Field<UI_LevelUp_Popup.ELEVELUP_TYPE>(UI_PopupManager.instance.Popup_LevelUp, "eNowType"));
			Assert.True(UI_PopupManager.instance.Popup_LevelUp.gameObject.activeInHierarchy);

			// The archer, enhanced twice, needs a moon amulet in its third slot: the slot offers the fuse, and three iron
			// pieces and a sword make the amulet for 500 gold.
			for (int i = 0; i < 3 && !MonoSingleton<PanelManager>.instance.Unit.activeCardList; i++)
			{
				MonoSingleton<PanelManager>.instance.Unit.ESCCloseEvent();
				Boot.Run(5);
			}
			info = OpenUnit(Archer);
			slots = Field<List<UI_Unit_BaseInfo_EquipSlot>>(Field<UI_Unit_BaseInfo_EquipSlotList>(info.m_BasInfo, "_uiEquipSlotList"), "_lstEquipSlot");
			Assert.Equal(PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE, Info_Manager.instance.Card.GetMyCardByPID(Archer).GetEquipState(2, true));
			gold = Server().Gold;
			slots[2].OnClickEquipSlot();
			equip.OnClickItemInfoButton();
			Field<UI_Equip_Fuse>(equip, "script_Fuse").OnFuse();
			Reply();
			Assert.Equal(1, Server().ItemQty(Amulet));
			Assert.Equal(1, Info_Manager.instance.Item.FindHaveItemQty(Amulet));
			Assert.Equal(0, Info_Manager.instance.Item.FindHaveItemQty(IronPiece));
			Assert.Equal(0, Server().ItemQty(Sword));
			Assert.Equal(gold - 500, Info_Manager.instance.User.sUser.Gold);
			Assert.Equal(PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE, Info_Manager.instance.Card.GetMyCardByPID(Archer).GetEquipState(2, true));
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// Presses the yes button of the message box that is up (a toast may be up beside it).
	static void Yes()
	{
		GameObject yes = Object.FindObjectsOfType<UI_MsgBox>().Where(b => b.gameObject.activeInHierarchy)
			.Select(b => Field<UIButton>(Field<object>(b, "Button_Yes"), "uiBtn").gameObject).Single(go => go.activeInHierarchy);
		UICamera.Notify(yes, "OnClick", null);
	}

	static PlayerSpellInfo MySpell(int pid)
	{
		PlayerSpellInfo spell;
		Info_Manager.instance.Spell.TryGetMySpell(pid, out spell);
		return spell;
	}

	// Clicks the spell book's card of a spell.
	static void SelectSpell(UI_SpellBook_List list, int pid)
	{
		int index = list.FindSpellIndex(pid);
		Assert.True(index >= 0, "no card for spell " + pid);
		UICamera.Notify(Field<UIScrollPanel>(list, "_scrollPanel").GetScrollCell(index).gameObject, "OnClick", null);
	}

	// Job 18: Luna's spell book shows her two spells, Healing Light still sealed off (it needs rank 2); two gold trainings
	// raise her to rank 2, which lets Healing Light be sealed with gold; Fire Rain evolves with five spirit stones and is
	// enhanced with two mana stones, and a second enhance, with no mana stones left, is turned down by the client.
	[Fact]
	public void SpellBookTrainsSealsEvolvesAndEnhances()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby(p =>
			{
				p.Spells.RemoveAll(x => x.iSpell_PID == HealingLight);
				p.AddItem(SpiritStone, 5);
				p.AddItem(ManaStone, 2);
			});
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			Button(UI_HomeButton.eHOMEBUTTON.SPELLBOOK).OnClick_Home();
			Boot.Run(5);
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.SPELLBOOK));
			UI_SpellBook_Manager book = panels.SpellBook;
			UI_SpellBook_Main main = Field<UI_SpellBook_Main>(book, "_uiSpellMain");
			UI_SpellBook_List list = Field<UI_SpellBook_List>(main, "_spellList");
			UI_SpellBook_SpellSeal seal = Field<UI_SpellBook_SpellSeal>(book, "_uiSpellSeal");
			Assert.Equal(new[] { FireRain, HealingLight }, Field<List<Info_Spell.Master_Spell>>(list, "_lstSpellCardRef").Select(x => x.iPID).OrderBy(x => x));
			SelectSpell(list, HealingLight);
			Assert.False(seal.gameObject.activeSelf);

			// Training: rank 1 costs 100 gold and takes 100 exp; each training gives 50.
			main.OnClickSummonerTraining();
			UI_SpellBook_Training training = Field<UI_SpellBook_Training>(book, "_uiSpellTraining");
			Assert.True(training.gameObject.activeSelf);
			Assert.Equal("0/99", Label(training, "Label_Exp"));
			Assert.Equal("100", Label(training, "Label_CostGold"));
			training.OnClickTrainGold();
			Reply();
			Assert.Equal("50/99", Label(training, "Label_Exp"));
			training.OnClickTrainGold();
			Reply();
			Assert.Equal("0/199", Label(training, "Label_Exp"));
			Assert.Equal("200", Label(training, "Label_CostGold"));
			Assert.Equal(100, Server().Cards[0].iSummonTrainExp);
			book.ESCCloseEvent();
			Boot.Run(5);
			Assert.False(training.gameObject.activeSelf);

			// Healing Light can be sealed now, for 500 gold.
			SelectSpell(list, HealingLight);
			Assert.True(seal.gameObject.activeSelf);
			Assert.Equal("500", Label(seal, "Label_CostGold"));
			seal.OnNormalSeal();
			Reply();
			Assert.False(seal.gameObject.activeSelf);
			Assert.Contains(Server().Spells, x => x.iSpell_PID == HealingLight && x.byEvolution == 1);
			Assert.NotNull(MySpell(HealingLight));

			// Fire Rain: evolution 1 to 2 for five spirit stones and 1000 gold (after a yes), then enhance 0 to 1 for two mana
			// stones and 2000 gold.
			SelectSpell(list, FireRain);
			UI_SpellBook_SpellInfo info = Field<UI_SpellBook_SpellInfo>(book, "_uiSpellInfo");
			Assert.True(info.gameObject.activeSelf);
			info.OnEvolution();
			Yes();
			Reply();
			Assert.Equal(2, MySpell(FireRain).byEvolution);
			Assert.Equal(0, Server().ItemQty(SpiritStone));
			info.OnEnhance();
			UI_SpellBook_Enhance enhance = Field<UI_SpellBook_Enhance>(book, "_uiSpellEnhance");
			Assert.True(enhance.gameObject.activeSelf);
			enhance.OnGoldEnhance();
			Reply();
			Assert.Equal(1, MySpell(FireRain).byEnhance);
			Assert.Equal(1, Server().Spells.Single(x => x.iSpell_PID == FireRain).byEnhance);
			Assert.Equal(0, Info_Manager.instance.Item.FindHaveItemQty(ManaStone));
			Assert.Equal(12345 - 200 - 500 - 1000 - 2000, Server().Gold);
			Assert.Equal(Server().Gold, Info_Manager.instance.User.sUser.Gold);

			// Enhance 1 to 2 needs three mana stones: the client stops it with a toast.
			info.OnEnhance();
			enhance.OnGoldEnhance();
			Boot.Run(5);
			Assert.Contains(Info_Manager.instance.String.GetString("Toast55"), Toasts());
			Assert.Equal(1, Server().Spells.Single(x => x.iSpell_PID == FireRain).byEnhance);
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// Job 17: the inventory lists the bag and its tabs sort it; selling two gold nuggets pays their price, the hero chest adds its unit and potions,
	// its two potions go to the knight and the archer through the potion's unit popup, an evolution stone evolves the
	// knight, and four iron pieces (with a sword) fuse into a moon amulet; the last piece left is too few to fuse again.
	[Fact]
	public void InventoryUsesSellsAndFusesItems()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby(p =>
			{
				p.AddItem(IronPiece, 4);
				p.AddItem(Sword, 1);
				p.AddItem(GoldNugget, 3);
				p.AddItem(HeroChest, 1);
			});
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			Info_Item items = Info_Manager.instance.Item;
			Button(UI_HomeButton.eHOMEBUTTON.INVENTORY).OnClick_Home();
			Boot.Run(5);
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.INVENTORY));
			UI_Inventory inventory = panels.Inventory;
			UI_Inventory_ItemDesc desc = Field<UI_Inventory_ItemDesc>(inventory, "_itemDesc");
			List<int> shown = Field<List<Info_Item.HaveItemInfo>>(inventory, "_lstSortedItem").Select(i => i.PID).ToList();
			Assert.Subset(new HashSet<int>(shown), new HashSet<int> { IronPiece, Sword, GoldNugget, HeroChest });

			// The summon stone tab (the fifth) shows only the knight's stones; the first shows all again.
			Array tabs = Field<Array>(inventory, "_btnData");
			inventory.OnClickTab(Field<GameObject>(tabs.GetValue(4), "goButton"));
			Assert.Equal(new[] { KnightStone }, Field<List<Info_Item.HaveItemInfo>>(inventory, "_lstSortedItem").Select(i => i.PID));
			inventory.OnClickTab(Field<GameObject>(tabs.GetValue(0), "goButton"));
			Assert.Equal(shown, Field<List<Info_Item.HaveItemInfo>>(inventory, "_lstSortedItem").Select(i => i.PID));

			// Sell two of the three nuggets (the popup starts at one; plus makes two).
			int gold = Server().Gold;
			SelectItem(inventory, GoldNugget);
			Assert.Equal("Gold Nugget", Label(desc, "Label_Name"));
			desc.OnClickSellButton();
			UI_Inventory_Sell sell = Field<UI_Inventory_Sell>(desc, "_popupItemSell");
			Assert.True(sell.gameObject.activeSelf);
			sell.SetSellQty(sell.transform.Find("Button_Plus").gameObject);
			sell.OnClickSell();
			Reply();
			Assert.Equal(gold + 2000, Server().Gold);
			Assert.Equal(gold + 2000, Info_Manager.instance.User.sUser.Gold);
			Assert.Equal(1, items.FindHaveItemQty(GoldNugget));
			sell.OnCloseSellPopup();

			// The hero chest holds a mage and two exp potions.
			int cards = Info_Manager.instance.Card.CardList.Count;
			int potions = items.FindHaveItemQty(ExpPotion);
			SelectItem(inventory, HeroChest);
			desc.OnClickItemButton();
			Reply();
			Assert.Equal(cards + 1, Info_Manager.instance.Card.CardList.Count);
			Assert.Equal(Server().Cards.Count, Info_Manager.instance.Card.CardList.Count);
			Assert.Equal(Mage, Info_Manager.instance.Card.GetMyCard(Server().Cards.Last().lCard_UID, true).iCard_PID);
			Assert.Equal(Mage, Server().Cards.Last().iChar_PID);
			Assert.Equal(0, items.FindHaveItemQty(HeroChest));
			Assert.Equal(potions + 2, items.FindHaveItemQty(ExpPotion));
			Assert.Equal(potions + 2, Server().ItemQty(ExpPotion));

			// Two potions (100 exp each): one tapped onto the knight's cell, one onto the archer's, sent with Use.
			int knightExp = Server().Cards.Single(c => c.iChar_PID == Knight).iExp;
			int archerExp = Server().Cards.Single(c => c.iChar_PID == Archer).iExp;
			SelectItem(inventory, ExpPotion);
			desc.OnClickItemButton();
			UI_Inventory_ItemUse potionUse = Field<UI_Inventory_ItemUse>(desc, "_popupPotionUse");
			List<UI_Inventory_ItemUse.CardInfo> units = Field<List<UI_Inventory_ItemUse.CardInfo>>(potionUse, "_lstCardInfo");
			foreach (int pid in new[] { Knight, Archer })
				Tap(Field<UIScrollPanel>(potionUse, "_cardScrollPanel").GetScrollCell(units.FindIndex(u => u.iPID == pid)).gameObject);
			potionUse.OnButtonUse();
			Reply();
			Assert.Equal(knightExp + 100, Server().Cards.Single(c => c.iChar_PID == Knight).iExp);
			Assert.Equal(archerExp + 100, Server().Cards.Single(c => c.iChar_PID == Archer).iExp);
			Assert.Equal(knightExp + 100, Info_Manager.instance.Card.GetMyCardByPID(Knight).iExp);
			Assert.Equal(archerExp + 100, Info_Manager.instance.Card.GetMyCardByPID(Archer).iExp);
			Assert.Equal(potions, items.FindHaveItemQty(ExpPotion));
			Assert.Equal(potions, Server().ItemQty(ExpPotion));

			// An evolution stone lists the grade 0 units; the knight, tapped, evolves to grade 1.
			int stones = Server().ItemQty(EvolutionStone);
			SelectItem(inventory, EvolutionStone);
			desc.OnClickItemButton();
			UI_Inventory_CharEvolution evolution = Field<UI_Inventory_CharEvolution>(desc, "_popupEvolution");
			Assert.True(evolution.gameObject.activeSelf);
			int knightCell = Field<List<PlayerMyCharInfo>>(evolution, "lstUseAbleCard").FindIndex(c => c.iCard_PID == Knight);
			UICamera.Notify(Field<UIScrollPanel>(evolution, "mScroll_Card").GetScrollCell(knightCell).gameObject, "OnClick", null);
			evolution.OnClickUse();
			Reply();
			Assert.Equal(1, Server().Cards.Single(c => c.iChar_PID == Knight).byEvolution);
			Assert.Equal(1, Info_Manager.instance.Card.GetMyCardByPID(Knight).byEvolution);
			Assert.Equal(stones - 1, items.FindHaveItemQty(EvolutionStone));
			Assert.Equal(stones - 1, Server().ItemQty(EvolutionStone));
			Assert.Equal(UI_LevelUp_Popup.ELEVELUP_TYPE.EVOLUTION, Field<UI_LevelUp_Popup.ELEVELUP_TYPE>(UI_PopupManager.instance.Popup_LevelUp, "eNowType"));

			// Three pieces and the sword make the amulet for 500 gold; one piece is left, too few for another.
			SelectItem(inventory, IronPiece);
			desc.OnClickItemButton();
			UI_Inventory_PieceFuse fuse = Field<UI_Inventory_PieceFuse>(desc, "_popupPieceFuse");
			Assert.True(fuse.gameObject.activeSelf);
			Assert.Equal("4/3", Label(fuse, "Label_Qty"));
			fuse.OnClickFuse();
			Reply();
			Assert.Equal(1, items.FindHaveItemQty(Amulet));
			Assert.Equal(1, items.FindHaveItemQty(IronPiece));
			Assert.Equal(0, Server().ItemQty(Sword));
			Assert.Equal(gold + 1500, Server().Gold);
			Assert.Equal(gold + 1500, Info_Manager.instance.User.sUser.Gold);
			Assert.Equal("1/3", Label(fuse, "Label_Qty"));
			fuse.OnClickFuse();
			Boot.Run(5);
			Assert.Contains(Info_Manager.instance.String.GetString("Toast23"), Toasts());
			Assert.Equal(1, Server().ItemQty(IronPiece));
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}
}
