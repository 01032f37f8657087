using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Units, equipment, inventory and the spell book, each opened from the lobby's home buttons and
// played by the player's taps on the panels' buttons against the game server.
[Collection("Engine")]
public class GrowthJobTests : LobbyTests
{
	const int Knight = 1001, Archer = 1002, Mage = 1003, KnightStone = 5001, MageStone = 5003, FireRain = 301, HealingLight = 302;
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

	// The cell of a scroll panel that shows the index-th entry of its list.
	static GameObject Cell(object script, string panel, int index)
	{
		Assert.True(index >= 0, "no cell in " + panel);
		return Field<UIScrollPanel>(script, panel).GetScrollCell(index).gameObject;
	}

	// The inventory's cell of an item.
	static GameObject ItemCell(UI_Inventory inventory, int pid)
	{
		return Cell(inventory, "_itemScrollPanel", Field<List<Info_Item.HaveItemInfo>>(inventory, "_lstSortedItem").FindIndex(i => i.PID == pid));
	}

	// Opens a unit's info from the unit list, as a player taps its card.
	static UI_Unit_CardInfo OpenUnit(int pid)
	{
		UI_Unit_CardList list = Field<UI_Unit_CardList>(MonoSingleton<PanelManager>.instance.Unit, "script_CardList");
		Play(TapOn(Cell(list, "_unitScrollPanel", Field<System.Collections.IList>(list, "lstShowCard").Cast<UI_Unit_CardList.SCard_Info>().ToList().FindIndex(c => c.iPID == pid))));
		Boot.Run(5);
		Assert.True(MonoSingleton<PanelManager>.instance.Unit.activeCardInfo);
		return MonoSingleton<PanelManager>.instance.Unit.CardInfo;
	}

	// Taps an exp item's cell of the unit's item popup.
	static void FeedItem(UI_Unit_ItemUse popup, int pid)
	{
		Play(TapOn(Cell(popup, "Scroll_Item", Field<List<Info_Item.HaveItemInfo>>(popup, "lstHaveItem").FindIndex(i => i.PID == pid))));
		UI_ExpItemProgressiveUse bar = popup.GetComponentInChildren<UI_ExpItemProgressiveUse>();
		Boot.Run(300, () => !bar.isPlay);
	}

	// The unit list shows the owned units among all; the knight's info shows level 1, its item popup closes on a
	// tap of its background, two iron pieces (100 exp each) fed through it raise it to level 2, and the archer takes one
	// to the top exp a level 12 summoner allows and no more (the client's toast, the server not asked); the knight's ten
	// summon stones evolve it (the level-up popup shows the evolution) and a second evolution, with no stones left, is
	// turned down; its first skill levels up with the last skill point, another is turned down, and the skill tab's buy
	// button buys ten points with dia. The info's arrows show the next unit and back, a skill icon shows its tooltip, and
	// the stone tab's stages go to the adventure only once cleared.
	[Fact]
	public void UnitsListShowInfoAndLevelWithExpItems()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby(p =>
			{
				p.AddItem(IronPiece, 4);
				p.SkillPoint = 1;
				p.HeroStages[1001] = new SStageState { iStage_PID = 1001, byStar_Count = 3, byClear_Count = 3 };
				int archer = p.Cards.FindIndex(c => c.iChar_PID == Archer);
				SCard card = p.Cards[archer];
				card.iExp = 7699;
				p.Cards[archer] = card;
			});
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			Play("tap Buttons/Unit");
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.UNIT));
			UI_Unit_CardList list = Field<UI_Unit_CardList>(panels.Unit, "script_CardList");
			Assert.Equal(Server().Cards.Count.ToString(), Label(list, "_uiLabelOwnCardCount"));

			UI_Unit_CardInfo info = OpenUnit(Knight);
			UI_Unit_PropertyTab property = info.m_Property;
			Assert.Equal(Info_String.FormatLevelString(1), Label(property, "Label_Level"));
			// The right arrow shows the next unit of the list, the left one the knight again.
			List<int> order = Field<System.Collections.IList>(list, "lstShowCard").Cast<UI_Unit_CardList.SCard_Info>().Select(c => c.iPID).ToList();
			int next = order[(order.IndexOf(Knight) + 1) % order.Count];
			Play("tap Button_Right");
			Assert.Equal(next, info.iCardPID);
			Assert.Contains(Info_Manager.instance.Char.GetCharName(next), Label(info.m_BasInfo, "Label_Name"));
			Play("tap Button_Left");
			Assert.Equal(Knight, info.iCardPID);
			Assert.Contains(Info_Manager.instance.Char.GetCharName(Knight), Label(info.m_BasInfo, "Label_Name"));
			// A skill icon, held, shows its skill's tooltip, and its release closes it.
			UI_Unit_SkillTooltip tooltip = Field<UI_Unit_SkillTooltip>(property, "_uiSkillTooltip");
			Play(TapOn(Field<List<UI_Unit_SkillIcon>>(property, "lstSkillIcon")[0].gameObject));
			Assert.Equal(Field<UI_Unit_CardInfoData>(property, "_cardDataRef")[0].strSkillName, Label(tooltip, "Label_Name"));
			Assert.False(tooltip.gameObject.activeSelf);
			Play("tap Button_ItemUse");
			UI_Unit_ItemUse popup = Field<UI_Unit_ItemUse>(info, "_ItemUsePopup");
			Assert.True(popup.gameObject.activeSelf);
			// A tap on the popups' background closes the top one.
			Play("tap PopupBG");
			Assert.False(popup.gameObject.activeSelf);
			Assert.False(Field<GameObject>(info, "_gPopupRoot").activeSelf);
			Play("tap Button_ItemUse");
			FeedItem(popup, IronPiece);
			FeedItem(popup, IronPiece);
			Play("tap Button_UseItems");
			Reply();
			Assert.Equal(200, Server().Cards.Single(c => c.iChar_PID == Knight).iExp);
			Assert.Equal(200, Info_Manager.instance.Card.GetMyCardByPID(Knight).iExp);
			Assert.Equal(Info_String.FormatLevelString(2), Label(property, "Label_Level"));
			Assert.Equal(2, Info_Manager.instance.Item.FindHaveItemQty(IronPiece));
			Assert.Equal(2, Server().ItemQty(IronPiece));

			// Ten knight stones and 1000 gold evolve it from grade 0 to 1 (after a yes).
			int gold = Server().Gold;
			Play("tap Button_Evolution");
			Play(TapOn(YesButton()));
			Reply();
			Assert.Equal(1, Server().Cards.Single(c => c.iChar_PID == Knight).byEvolution);
			Assert.Equal(1, Info_Manager.instance.Card.GetMyCardByPID(Knight).byEvolution);
			Assert.Equal(gold - 1000, Server().Gold);
			Assert.Equal(gold - 1000, Info_Manager.instance.User.sUser.Gold);
			Assert.Equal(0, Info_Manager.instance.Item.FindHaveItemQty(KnightStone));
			// The evolution effect's end (an event of its animation) opens the level-up popup on the evolution page.
			Play("wait 2");
			UI_LevelUp_Popup levelUp = UI_PopupManager.instance.Popup_LevelUp;
			Assert.True(levelUp.gameObject.activeInHierarchy);
			Assert.Equal(UI_LevelUp_Popup.ELEVELUP_TYPE.EVOLUTION, Field<UI_LevelUp_Popup.ELEVELUP_TYPE>(levelUp, "eNowType"));
			Assert.True(Field<UI_LevelUp_Evolution_Popup>(levelUp, "_Evolution").gameObject.activeSelf);
			// The next evolution needs stones the knight no longer has.
			Play("tap Button_Evolution");
			Assert.Contains(Info_Manager.instance.String.GetString("Toast84"), Toasts());
			Assert.Equal(1, Server().Cards.Single(c => c.iChar_PID == Knight).byEvolution);

			// The skill tab (the second): the knight's first skill goes up a level for a skill point and its gold; with no
			// point left the next is turned down.
			Play("tap Button_Tab_1");
			UI_Unit_SkillCard skill = (UI_Unit_SkillCard)Field<UIScrollPanel>(info.m_SkillTab, "_uiSkillList").GetScrollCell(0);
			Assert.Equal("1", Label(skill, "Label_Level"));
			// Its icon, pressed, shows the skill's tooltip.
			Play(TapOn(skill.transform.Find("Icon").gameObject));
			UI_Unit_SkillTooltipSimple skillTooltip = Field<UI_Unit_SkillTooltipSimple>(info.m_SkillTab, "_uiSkillTooltip");
			Assert.True(skillTooltip.gameObject.activeSelf);
			Assert.StartsWith(Field<UI_Unit_CardInfoData>(property, "_cardDataRef")[0].GetSkillDesc(), ((UILabel)typeof(UI_Unit_SkillTooltipBase).GetField("Label_Description", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(skillTooltip)).text);
			int points = Server().SkillPoint;
			// A tap elsewhere (the skill's level up) closes it.
			Play(TapOn(skill.transform.Find("Unlocked/Button_SkillUp").gameObject));
			Assert.False(skillTooltip.gameObject.activeSelf);
			Reply();
			Assert.Equal(2, Server().Cards.Single(c => c.iChar_PID == Knight).list_Skill_Level[0]);
			Assert.Equal(points - 1, Server().SkillPoint);
			Assert.Equal(Server().Gold, Info_Manager.instance.User.sUser.Gold);
			Assert.True(Server().Gold < gold - 1000);
			Assert.Equal("2", Label(skill, "Label_Level"));
			Play(TapOn(skill.transform.Find("Unlocked/Button_SkillUp").gameObject));
			Assert.Contains(Info_Manager.instance.String.GetString("Toast10"), Toasts());
			Assert.Equal(2, Server().Cards.Single(c => c.iChar_PID == Knight).list_Skill_Level[0]);

			// No points left: the tab's buy button shows; after a yes it buys ten points for the dia the VIP table asks.
			GameObject buy = Field<GameObject>(info.m_SkillTab, "Button_BuySkillPoint");
			Assert.True(buy.activeSelf);
			int dia = Server().Dia;
			int price = Info_Manager.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT, 0);
			Play("tap Button_BuySkillPoint");
			Play(TapOn(YesButton()));
			Reply();
			Assert.Equal(10, Server().SkillPoint);
			Assert.Equal(10, Info_Manager.instance.User.sUser.SkillPoint);
			Assert.Equal(dia - price, Server().Dia);
			Assert.Equal(dia - price, Info_Manager.instance.User.sUser.Dia);
			Assert.Equal("10", Label(info.m_SkillTab, "Label_SkillPoint"));
			Assert.False(buy.activeSelf);

			// The archer takes one piece to its cap; the next is turned down and only the first is sent.
			// Back (the level-up popup first, then the unit's info) to the list.
			for (int i = 0; i < 6 && !panels.Unit.activeCardList; i++)
			{
				Play("key back");
				Boot.Run(10);
			}
			info = OpenUnit(Archer);
			Play("tap Button_Tab_0", "tap Button_ItemUse");
			FeedItem(popup, IronPiece);
			FeedItem(popup, IronPiece);
			Assert.Contains(Info_Manager.instance.String.GetString("Toast25"), Toasts());
			Play("tap Button_UseItems");
			Reply();
			Assert.Equal(7799, Server().Cards.Single(c => c.iChar_PID == Archer).iExp);
			Assert.Equal(1, Server().ItemQty(IronPiece));

			// The stone tab lists the heroic stages that drop the archer's stones: one not cleared yet is not gone to, the
			// cleared first one opens the adventure there.
			Play("tap Button_Tab_2");
			UI_Unit_StoneTab stones = Field<UI_Unit_StoneTab>(info, "script_StoneTab");
			Play(TapOn(Cell(stones, "_uiAppearList", 1)));
			Assert.Contains(Info_Manager.instance.String.GetString("Toast14"), Toasts());
			Assert.Equal(PanelManager.EPANEL.UNIT, panels.GetNowPanel());
			Play(TapOn(Cell(stones, "_uiAppearList", 0)));
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.ADVENTURE_ENTER, panels.GetNowPanel());
			Assert.Equal(Field<List<int>>(stones, "_lstAppearStagePIDRef")[0], Info_Manager.instance.Map.sAppearPlaceInfo.GetStagePID());
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// The knight's first enhance takes a sword, a shield, a ring, boots, a crown and a cloak. Its sword slot, tapped,
	// offers a sword in the bag and equips it, and enhances it with enhance stones (not without one picked); enhancing
	// the unit with the other slots still empty is turned down by the client; auto-equip puts on the other five and the
	// enhance takes all six (each flying into the unit, which shows its stats); the archer's amulet slot fuses the amulet
	// from its recipe. The sword's recipe button shows its fuse view, the dia enhance is refused below its VIP grade, and a
	// picked material's cancel takes one back.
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
			Play("tap Buttons/Unit");
			UI_Unit_CardInfo info = OpenUnit(Knight);
			List<UI_Unit_BaseInfo_EquipSlot> slots = Field<List<UI_Unit_BaseInfo_EquipSlot>>(Field<UI_Unit_BaseInfo_EquipSlotList>(info.m_BasInfo, "_uiEquipSlotList"), "_lstEquipSlot");
			PlayerMyCharInfo knight = Info_Manager.instance.Card.GetMyCardByPID(Knight);
			Assert.Equal(PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE, knight.GetEquipState(0, true));

			Play(TapOn(slots[0].gameObject));
			UI_Equip_Popup equip = Field<UI_Equip_Popup>(info, "_equipPopup");
			Assert.True(equip.gameObject.activeSelf);
			Assert.Equal("Bronze Sword", Label(equip, "Label_Name"));
			Play("tap Button_Action");
			Reply();
			Assert.Equal(Sword, Server().Cards.Single(c => c.iChar_PID == Knight).list_Artifact_PID[0]);
			Assert.Equal(1, Server().ItemQty(Sword));
			Assert.Equal(PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON, knight.GetEquipState(0, true));
			Assert.Equal(1, Info_Manager.instance.Item.FindHaveItemQty(Sword));

			// The sword, now on, takes two enhance stones (10 points each) for 100 gold a point, the rate of its rarity; with
			// none picked the enhance is turned down.
			// Its popup's recipe button shows the sword's fuse view beside its info.
			Play(TapOn(slots[0].gameObject), "tap Button_Recipe");
			Assert.True(Field<UI_Equip_Fuse>(equip, "script_Fuse").gameObject.activeSelf);
			Play("tap Button_Action");
			UI_ItemEnhance_Popup enhance = UI_PopupManager.instance.Popup_ItemEnhance;
			Assert.True(enhance.gameObject.activeSelf);
			int stone = Field<List<Info_Item.HaveItemInfo>>(enhance, "lstMaterialItem").FindIndex(i => i.PID == EnhanceStone);
			// Closed by the back key while its bar still fills, the popup reopened takes a stone again (then given back).
			Play(TapOn(Cell(enhance, "Material_Scroll", stone)));
			Assert.True(enhance.IsMoveBar);
			Play("key back");
			Assert.False(enhance.gameObject.activeSelf);
			Play(TapOn(slots[0].gameObject), "tap Button_Recipe", "tap Button_Action");
			Play(TapOn(Cell(enhance, "Material_Scroll", stone)));
			Boot.Run(300, () => !enhance.IsMoveBar);
			Assert.Equal("1/10", Field<UILabel>(Cell(enhance, "Material_Scroll", stone).GetComponent<UI_ItemEnhance_Material>(), "Label_Qty").text);
			Play(TapOn(Cell(enhance, "Material_Scroll", stone).transform.Find("Button_Cancel").gameObject));
			Boot.Run(300, () => !enhance.IsMoveBar);
			string enhanceButton = "tap " + enhance.name + "/Button_Enhance";
			Play(enhanceButton);
			Assert.Contains(Info_Manager.instance.String.GetString("NetworkMsg87"), Toasts());
			// The dia enhance needs a VIP grade the player lacks: the box says which, and nothing is sent.
			Play("tap Button_VIPEnhance");
			Assert.Contains(Toasts(), t => t.StartsWith(string.Format(Info_Manager.instance.String.GetString("Toast85"), Info_Manager.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.USE_ARTIFACT_ENHANCE))));
			Assert.False(Singleton<NetManager_GS>.instance.isPacketSend);
			Play("tap Button_No");
			// Three stones picked, the cancel takes one back.
			for (int i = 0; i < 3; i++)
			{
				Play(TapOn(Cell(enhance, "Material_Scroll", stone)));
				Boot.Run(300, () => !enhance.IsMoveBar);
			}
			Play(TapOn(Cell(enhance, "Material_Scroll", stone).transform.Find("Button_Cancel").gameObject));
			Boot.Run(300, () => !enhance.IsMoveBar);
			Assert.Equal("2/10", Field<UILabel>(Cell(enhance, "Material_Scroll", stone).GetComponent<UI_ItemEnhance_Material>(), "Label_Qty").text);
			int gold = Server().Gold;
			Play(enhanceButton);
			Reply();
			Assert.Equal(20, Server().Cards.Single(c => c.iChar_PID == Knight).list_Artifact_EnhancePoint[0]);
			Assert.Equal(gold - 2000, Server().Gold);
			Assert.Equal(gold - 2000, Info_Manager.instance.User.sUser.Gold);
			Assert.Equal(8, Info_Manager.instance.Item.FindHaveItemQty(EnhanceStone));
			Assert.Equal(20, knight.GetEnhancePoint(0));
			Play("tap " + enhance.name + "/Button_Close");

			Play("tap Base/Button_Enhance");
			Assert.Contains(Info_Manager.instance.String.GetString("Toast9"), Toasts());

			Play("tap Base/Button_AutoEquip");
			Assert.True(Field<UI_Unit_AutoEquip>(info, "_AutoEquip").gameObject.activeSelf);
			Play("tap Button_AutoEquip_Ok");
			Reply();
			Assert.Equal(new[] { Sword, Shield, Ring, Boots, Crown, Cloak }, Server().Cards.Single(c => c.iChar_PID == Knight).list_Artifact_PID);
			Assert.Equal(PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON, knight.GetEquipState(5, true));
			Assert.Equal(0, Info_Manager.instance.Item.FindHaveItemQty(Shield));

			// All six on, the enhance (after a yes) takes them: the slots are empty for the next step's recipe, the
			// sword's again (one is left in the bag), and the level-up popup shows the enhance.
			HUDText hud = Field<HUDText>(info.m_BasInfo, "_hudText");
			int hudLines = hud.lines.Count;
			Play("tap Base/Button_Enhance");
			Play(TapOn(YesButton()));
			Reply();
			Assert.Equal(1, Server().Cards.Single(c => c.iChar_PID == Knight).byEnhance);
			Assert.All(Server().Cards.Single(c => c.iChar_PID == Knight).list_Artifact_PID, pid => Assert.Equal(0, pid));
			Assert.Equal(1, knight.byEnhance);
			Assert.Equal(PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE, knight.GetEquipState(0, true));
			Play("wait 2");
			Assert.Equal(UI_LevelUp_Popup.ELEVELUP_TYPE.ENHANCE, Field<UI_LevelUp_Popup.ELEVELUP_TYPE>(UI_PopupManager.instance.Popup_LevelUp, "eNowType"));
			// Each artifact flew into the unit, which showed the stats it took (the sword's among them).
			List<string> swordStats = new List<string>();
			Info_Manager.instance.Item.FillItemStatStrings(Sword, ref swordStats);
			Assert.Contains(swordStats[0], hud.lines.Skip(hudLines).Select(l => l.text));
			Assert.True(UI_PopupManager.instance.Popup_LevelUp.gameObject.activeInHierarchy);

			// The archer, enhanced twice, needs a moon amulet in its third slot: the slot offers the fuse, and three iron
			// pieces and a sword make the amulet for 500 gold.
			for (int i = 0; i < 6 && !MonoSingleton<PanelManager>.instance.Unit.activeCardList; i++)
			{
				Play("key back");
				Boot.Run(10);
			}
			info = OpenUnit(Archer);
			slots = Field<List<UI_Unit_BaseInfo_EquipSlot>>(Field<UI_Unit_BaseInfo_EquipSlotList>(info.m_BasInfo, "_uiEquipSlotList"), "_lstEquipSlot");
			Assert.Equal(PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE, Info_Manager.instance.Card.GetMyCardByPID(Archer).GetEquipState(2, true));
			gold = Server().Gold;
			Play(TapOn(slots[2].gameObject), "tap Button_Action", "tap Button_Fuse");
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

	// The yes button of the message box that is up (a toast may be up beside it).
	static GameObject YesButton()
	{
		return Object.FindObjectsOfType<UI_MsgBox>().Where(b => b.gameObject.activeInHierarchy)
			.Select(b => Field<UIButton>(Field<object>(b, "Button_Yes"), "uiBtn").gameObject).Single(go => go.activeInHierarchy);
	}

	static PlayerSpellInfo MySpell(int pid)
	{
		PlayerSpellInfo spell;
		Info_Manager.instance.Spell.TryGetMySpell(pid, out spell);
		return spell;
	}

	// Taps the spell book's card of a spell.
	static void SelectSpell(UI_SpellBook_List list, int pid)
	{
		Play(TapOn(Cell(list, "_scrollPanel", list.FindSpellIndex(pid))));
	}

	// Luna's spell book shows her two spells, both unsealed: Fire Rain is sealed with gold, Healing Light is still
	// sealed off (it needs rank 2); two gold trainings raise her to rank 2 (ten more to rank 4, whose class name is the
	// next grade's), which lets Healing Light be sealed with dia (the premium seal); Fire Rain evolves with five spirit
	// stones and is enhanced with two mana stones, and a second enhance, with no mana stones left, is turned down by the
	// client.
	[Fact]
	public void SpellBookTrainsSealsEvolvesAndEnhances()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby(p =>
			{
				p.Spells.RemoveAll(x => x.iSpell_PID == HealingLight || x.iSpell_PID == FireRain);
				p.AddItem(SpiritStone, 5);
				p.AddItem(ManaStone, 2);
			});
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			Play("tap Buttons/SpellBook");
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.SPELLBOOK));
			UI_SpellBook_Manager book = panels.SpellBook;
			UI_SpellBook_Main main = Field<UI_SpellBook_Main>(book, "_uiSpellMain");
			UI_SpellBook_List list = Field<UI_SpellBook_List>(main, "_spellList");
			UI_SpellBook_SpellSeal seal = Field<UI_SpellBook_SpellSeal>(book, "_uiSpellSeal");
			Assert.Equal(new[] { FireRain, HealingLight }, Field<List<Info_Spell.Master_Spell>>(list, "_lstSpellCardRef").Select(x => x.iPID).OrderBy(x => x));
			SelectSpell(list, FireRain);
			Assert.True(seal.gameObject.activeSelf);
			Assert.Equal("500", Label(seal, "Label_CostGold"));
			Play("tap Button_NormalSeal");
			Reply();
			Assert.False(seal.gameObject.activeSelf);
			Assert.Contains(Server().Spells, x => x.iSpell_PID == FireRain && x.byEvolution == 1);
			Assert.NotNull(MySpell(FireRain));
			SelectSpell(list, HealingLight);
			Assert.False(seal.gameObject.activeSelf);

			// Training (from the summoners' upgrade button): rank 1 costs 100 gold and takes 100 exp; each training gives 50.
			Play("tap Button_SpellUpgrade");
			UI_SpellBook_Training training = Field<UI_SpellBook_Training>(book, "_uiSpellTraining");
			Assert.True(training.gameObject.activeSelf);
			Assert.Equal("0/99", Label(training, "Label_Exp"));
			Assert.Equal("100", Label(training, "Label_CostGold"));
			Play("tap Button_TrainGold");
			Reply();
			Assert.Equal("50/99", Label(training, "Label_Exp"));
			Play("tap Button_TrainGold");
			Reply();
			Assert.Equal("0/199", Label(training, "Label_Exp"));
			Assert.Equal("200", Label(training, "Label_CostGold"));
			Assert.Equal(100, Server().Cards[0].iSummonTrainExp);
			Assert.Equal("2-circle Apprentice", Label(training, "Label_ClassName"));
			// Ten more (rank 2 at 200 gold, rank 3 at 300) reach rank 4, the first of the next grade.
			for (int i = 0; i < 10; i++)
			{
				Play("tap Button_TrainGold");
				Reply();
			}
			Assert.Equal(600, Server().Cards[0].iSummonTrainExp);
			Assert.Equal("4-circle Adept", Label(training, "Label_ClassName"));
			Play("tap Button_TrainClose");
			Assert.False(training.gameObject.activeSelf);

			// Healing Light can be sealed now, for 10 dia.
			int dia = Server().Dia;
			SelectSpell(list, HealingLight);
			Assert.True(seal.gameObject.activeSelf);
			Play("tap Button_PremiumSeal");
			Reply();
			Assert.Equal(dia - 10, Server().Dia);
			Assert.Equal(dia - 10, Info_Manager.instance.User.sUser.Dia);
			Assert.False(seal.gameObject.activeSelf);
			Assert.Contains(Server().Spells, x => x.iSpell_PID == HealingLight && x.byEvolution == 1);
			Assert.NotNull(MySpell(HealingLight));

			// Fire Rain: evolution 1 to 2 for five spirit stones and 1000 gold (after a yes), then enhance 0 to 1 for two mana
			// stones and 2000 gold.
			SelectSpell(list, FireRain);
			UI_SpellBook_SpellInfo info = Field<UI_SpellBook_SpellInfo>(book, "_uiSpellInfo");
			Assert.True(info.gameObject.activeSelf);
			Play("tap Info/Button_Evolution");
			Play(TapOn(YesButton()));
			Reply();
			Assert.Equal(2, MySpell(FireRain).byEvolution);
			Assert.Equal(0, Server().ItemQty(SpiritStone));
			Play("tap Info/Button_Enhance");
			UI_SpellBook_Enhance enhance = Field<UI_SpellBook_Enhance>(book, "_uiSpellEnhance");
			Assert.True(enhance.gameObject.activeSelf);
			Play("tap Button_GoldEnhance");
			Reply();
			Assert.Equal(1, MySpell(FireRain).byEnhance);
			Assert.Equal(1, Server().Spells.Single(x => x.iSpell_PID == FireRain).byEnhance);
			Assert.Equal(0, Info_Manager.instance.Item.FindHaveItemQty(ManaStone));
			Assert.Equal(12345 - 200 - 2600 - 500 - 1000 - 2000, Server().Gold);
			Assert.Equal(Server().Gold, Info_Manager.instance.User.sUser.Gold);

			// Enhance 1 to 2 needs three mana stones: the client stops it with a toast.
			Play("tap Info/Button_Enhance", "tap Button_GoldEnhance");
			Assert.Contains(Info_Manager.instance.String.GetString("Toast55"), Toasts());
			Assert.Equal(1, Server().Spells.Single(x => x.iSpell_PID == FireRain).byEnhance);
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// The inventory opens with no popup over it, lists the bag and its tabs sort it; a sale of none sends nothing, selling two gold nuggets pays their price, the hero chest gives its owned unit as summon stones and its potions,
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
			Play("tap Buttons/Inventory");
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.INVENTORY));
			UI_Inventory inventory = panels.Inventory;
			UI_Inventory_ItemDesc desc = Field<UI_Inventory_ItemDesc>(inventory, "_itemDesc");
			Assert.False(Field<UI_Inventory_CharEvolution>(desc, "_popupEvolution").gameObject.activeSelf);
			List<int> shown = Field<List<Info_Item.HaveItemInfo>>(inventory, "_lstSortedItem").Select(i => i.PID).ToList();
			Assert.Subset(new HashSet<int>(shown), new HashSet<int> { IronPiece, Sword, GoldNugget, HeroChest });

			// The summon stone tab (the fifth) shows only the knight's stones; the first shows all again.
			Play("tap Button_SummonStone");
			Assert.Equal(new[] { KnightStone }, Field<List<Info_Item.HaveItemInfo>>(inventory, "_lstSortedItem").Select(i => i.PID));
			Play("tap Button_All");
			Assert.Equal(shown, Field<List<Info_Item.HaveItemInfo>>(inventory, "_lstSortedItem").Select(i => i.PID));

			// Sell two of the three nuggets (the popup starts at one; minus makes none, which sells nothing, and plus twice
			// makes two).
			int gold = Server().Gold;
			Play(TapOn(ItemCell(inventory, GoldNugget)));
			Assert.Equal("Gold Nugget", Label(desc, "Label_Name"));
			Play("tap Button_Sell");
			UI_Inventory_Sell sell = Field<UI_Inventory_Sell>(desc, "_popupItemSell");
			Assert.True(sell.gameObject.activeSelf);
			Play("tap Button_Minus", "tap Button_SellOk");
			Assert.False(Singleton<NetManager_GS>.instance.isPacketSend);
			Assert.Equal(3, Server().ItemQty(GoldNugget));
			Play("tap Button_Plus", "tap Button_Plus", "tap Button_SellOk");
			Reply();
			Assert.Equal(gold + 2000, Server().Gold);
			Assert.Equal(gold + 2000, Info_Manager.instance.User.sUser.Gold);
			Assert.Equal(1, items.FindHaveItemQty(GoldNugget));
			Play("tap Button_SellClose");

			// The hero chest holds a mage and two exp potions; the player owns the mage, so it comes as ten of its summon stones.
			int cards = Info_Manager.instance.Card.CardList.Count;
			int potions = items.FindHaveItemQty(ExpPotion);
			int mageStones = items.FindHaveItemQty(MageStone);
			Play(TapOn(ItemCell(inventory, HeroChest)), "tap Button_Use");
			Reply();
			Assert.Equal(cards, Info_Manager.instance.Card.CardList.Count);
			Assert.Equal(Server().Cards.Count, Info_Manager.instance.Card.CardList.Count);
			Assert.Equal(mageStones + 10, items.FindHaveItemQty(MageStone));
			Assert.Equal(mageStones + 10, Server().ItemQty(MageStone));
			Assert.Equal(0, items.FindHaveItemQty(HeroChest));
			Assert.Equal(potions + 2, items.FindHaveItemQty(ExpPotion));
			Assert.Equal(potions + 2, Server().ItemQty(ExpPotion));

			// Two potions (100 exp each): one tapped onto the knight's cell, one onto the archer's, sent with Use.
			int knightExp = Server().Cards.Single(c => c.iChar_PID == Knight).iExp;
			int archerExp = Server().Cards.Single(c => c.iChar_PID == Archer).iExp;
			Play(TapOn(ItemCell(inventory, ExpPotion)), "tap Button_Use");
			UI_Inventory_ItemUse potionUse = Field<UI_Inventory_ItemUse>(desc, "_popupPotionUse");
			List<UI_Inventory_ItemUse.CardInfo> units = Field<List<UI_Inventory_ItemUse.CardInfo>>(potionUse, "_lstCardInfo");
			foreach (int pid in new[] { Knight, Archer })
				Play(TapOn(Cell(potionUse, "_cardScrollPanel", units.FindIndex(u => u.iPID == pid))));
			// The archer's unuse takes its potion back (and hides); tapped again, it takes it.
			GameObject archerCell = Cell(potionUse, "_cardScrollPanel", units.FindIndex(u => u.iPID == Archer));
			Play(TapOn(archerCell.transform.Find("Button_Unuse").gameObject));
			Assert.Equal(0, units.Single(u => u.iPID == Archer).iUsedQty);
			Assert.False(archerCell.transform.Find("Button_Unuse").gameObject.activeSelf);
			Play(TapOn(archerCell));
			Play("tap Button_UseOk");
			Reply();
			Assert.Equal(knightExp + 100, Server().Cards.Single(c => c.iChar_PID == Knight).iExp);
			Assert.Equal(archerExp + 100, Server().Cards.Single(c => c.iChar_PID == Archer).iExp);
			Assert.Equal(knightExp + 100, Info_Manager.instance.Card.GetMyCardByPID(Knight).iExp);
			Assert.Equal(archerExp + 100, Info_Manager.instance.Card.GetMyCardByPID(Archer).iExp);
			Assert.Equal(potions, items.FindHaveItemQty(ExpPotion));
			Assert.Equal(potions, Server().ItemQty(ExpPotion));

			// An evolution stone lists the grade 0 units; the knight, tapped, evolves to grade 1.
			int stones = Server().ItemQty(EvolutionStone);
			Play(TapOn(ItemCell(inventory, EvolutionStone)), "tap Button_Use");
			UI_Inventory_CharEvolution evolution = Field<UI_Inventory_CharEvolution>(desc, "_popupEvolution");
			Assert.True(evolution.gameObject.activeSelf);
			Play(TapOn(Cell(evolution, "mScroll_Card", Field<List<PlayerMyCharInfo>>(evolution, "lstUseAbleCard").FindIndex(c => c.iCard_PID == Knight))), "tap Evolution/Button_OK");
			Reply();
			Assert.Equal(1, Server().Cards.Single(c => c.iChar_PID == Knight).byEvolution);
			Assert.Equal(1, Info_Manager.instance.Card.GetMyCardByPID(Knight).byEvolution);
			Assert.Equal(stones - 1, items.FindHaveItemQty(EvolutionStone));
			Assert.Equal(stones - 1, Server().ItemQty(EvolutionStone));
			Assert.Equal(UI_LevelUp_Popup.ELEVELUP_TYPE.EVOLUTION, Field<UI_LevelUp_Popup.ELEVELUP_TYPE>(UI_PopupManager.instance.Popup_LevelUp, "eNowType"));

			// Three pieces and the sword make the amulet for 500 gold; one piece is left, too few for another.
			Play(TapOn(ItemCell(inventory, IronPiece)), "tap Button_Use");
			UI_Inventory_PieceFuse fuse = Field<UI_Inventory_PieceFuse>(desc, "_popupPieceFuse");
			Assert.True(fuse.gameObject.activeSelf);
			Assert.Equal("4/3", Label(fuse, "Label_Qty"));
			Play("tap Button_FuseOk");
			Reply();
			Assert.Equal(1, items.FindHaveItemQty(Amulet));
			Assert.Equal(1, items.FindHaveItemQty(IronPiece));
			Assert.Equal(0, Server().ItemQty(Sword));
			Assert.Equal(gold + 1500, Server().Gold);
			Assert.Equal(gold + 1500, Info_Manager.instance.User.sUser.Gold);
			Assert.Equal("1/3", Label(fuse, "Label_Qty"));
			Play("tap Button_FuseOk");
			Assert.Contains(Info_Manager.instance.String.GetString("Toast23"), Toasts());
			Assert.Equal(1, Server().ItemQty(IronPiece));
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}
}
