// Stands in for the game's game server: lobby requests (deck, market, mail, VIP, cards, items, icons, navigation).
using System;
using System.Collections.Generic;
using BrivaFen;

namespace Servers
{
	public static partial class GameServer
	{
		// Common codes 101-107 (NetManager_GS.ErrorMessage_Common): "<item name> is not enough",
		// by item PID: 1 dia, 2 gold, 3 arena coin, 4 war coin, 5 guild coin, 7 stamina, 8 clear ticket.
		public static byte NotEnough(int pid)
		{
			switch (pid)
			{
				case Player.ItemDia: return 101;
				case Player.ItemGold: return 102;
				case Player.ItemArenaCoin: return 103;
				case Player.ItemWarCoin: return 104;
				case Player.ItemGuildCoin: return 105;
				case Player.ItemStamina: return 106;
				case Player.ItemClearTicket: return 107;
			}
			return 100;
		}

		// Fixed prices of the stand-in (dia unless said otherwise).
		private const int PRICE_STAMINA = 50;		// +STAMINA_BUY stamina
		private const int STAMINA_BUY = 120;		// what UI_UseDiaPopup shows a stamina buy gives
		private const int PRICE_SKILLPOINT = 30;	// +10 skill points
		private const int PRICE_CLEARTICKET = 20;	// +5 clear tickets
		private const int PRICE_RESET = 20;		// a reset of tries or of a wait
		private const int PRICE_OPEN_MARKET = 100;
		private const int PRICE_MARKET_REFRESH = 20;
		private const int GOLD_PER_EVOLUTION = 5000;	// times the new evolution grade
		private const int STONES_PER_EVOLUTION = 10;
		// Summon stones and gold to evolve from each grade, as the client shows them (Info_Card_Reference.SetEvolutionData).
		private static readonly int[,] EVOLUTION_COSTS = { { 10, 1000 }, { 20, 35000 }, { 50, 120000 }, { 100, 300000 }, { 150, 800000 } };
		private const int ITEM_SELL_GOLD = 100;

		private static void RegisterLobby()
		{
			On<Req_Deck_Set>("Deck_Set", DeckSet);
			On<Req_MarketList>("MarketList", MarketList);
			On<Req_Market_Buy>("Market_Buy", MarketBuy);
			On<Req_Market_Refresh>("Market_Refresh", MarketRefresh);
			On<Req_MailList>("MailList", MailList);
			On<Req_Mail_Read>("Mail_Read", MailRead);
			On<Req_Mail_Take>("Mail_Take", MailTake);
			On<Req_Mail_Take_All>("Mail_Take_All", MailTakeAll);
			On<Req_VIP>("VIP", Vip);
			On<Req_Card_Enhance>("Card_Enhance", CardEnhance);
			On<Req_Card_Evolution>("Card_Evolution", CardEvolution);
			On<Req_Item_Sell>("Item_Sell", ItemSell);
			On<Req_Icon_Change>("Icon_Change", IconChange);
			On<Req_Navigation_Comp>("Navigation_Comp", NavigationComp);
		}

		/// <summary>
		/// Puts the listed owned cards (and only them) in the deck; a card the player does not own
		/// fails the request.
		/// </summary>
		private static object DeckSet(Session s, _CommonHeader hd, Req_Deck_Set req)
		{
			Rpy_Deck_Set rpy = Blank<Rpy_Deck_Set>();
			rpy.byDeckType = req.byDeckType;
			rpy.lstDeckSlot = req.lstDeckSlot ?? new List<DeckSlot>();
			if (!SetDeck(s.Player, req.byDeckType, req.lstDeckSlot))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static bool SetDeck(Player p, int deckNo, List<DeckSlot> slots)
		{
			if (deckNo < 1 || deckNo > Player.DeckCount || slots == null)
				return false;
			foreach (DeckSlot slot in slots)
			{
				if (slot.lUID != 0 && (slot.byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.SPELL ? !p.Spells.Exists(sp => sp.lSpell_UID == slot.lUID) : p.FindCard(slot.lUID) < 0))
					return false;
			}
			for (int i = 0; i < p.Cards.Count; i++)
			{
				SCard card = p.Cards[i];
				card.DelDeck(deckNo);
				foreach (DeckSlot slot in slots)
				{
					if (slot.lUID == card.lCard_UID)
						card.AddDeck(deckNo);
				}
				p.Cards[i] = card;
			}
			return true;
		}

		#region Market
		/// <summary>
		/// The goods of a market type: cost item PID, cost, goods PID, quantity (all items).
		/// </summary>
		private static int[,] Goods(byte marketType)
		{
			switch ((Info_Market.EMARKET_TYPE)marketType)
			{
				case Info_Market.EMARKET_TYPE.NORMAL:
					return new int[,] { { Player.ItemGold, 500, 7001, 1 }, { Player.ItemGold, 500, 7002, 1 }, { Player.ItemGold, 2000, 7005, 5 }, { Player.ItemGold, 3000, 7006, 1 }, { Player.ItemDia, 30, 8001, 10 }, { Player.ItemGold, 1500, 6201, 1 } };
				case Info_Market.EMARKET_TYPE.HIDDEN:
				case Info_Market.EMARKET_TYPE.BLACK:
					return new int[,] { { Player.ItemDia, 50, 5001, 5 }, { Player.ItemDia, 50, 5002, 5 }, { Player.ItemDia, 80, 5003, 5 }, { Player.ItemGold, 5000, 6001, 1 } };
				case Info_Market.EMARKET_TYPE.ARENA:
					return new int[,] { { Player.ItemArenaCoin, 100, 5004, 5 }, { Player.ItemArenaCoin, 50, 7005, 5 } };
				case Info_Market.EMARKET_TYPE.SUMMONERS_WAR:
					return new int[,] { { Player.ItemWarCoin, 100, 5005, 5 }, { Player.ItemWarCoin, 50, 7006, 1 } };
				case Info_Market.EMARKET_TYPE.GUILD:
					return new int[,] { { Player.ItemGuildCoin, 100, 5006, 5 }, { Player.ItemGuildCoin, 50, 8002, 5 } };
				case Info_Market.EMARKET_TYPE.CASH:
					// The cash products of Market_Cash_Table, paid through the store (no cost item).
					List<Info_Market.SCASH_Product> cash = CashTable();
					int[,] rows = new int[cash.Count, 4];
					for (int i = 0; i < cash.Count; i++)
					{
						rows[i, 1] = cash[i].iPrice_Cash_Korea;
						rows[i, 2] = cash[i].iPID;
						rows[i, 3] = 1;
					}
					return rows;
			}
			return new int[0, 4];
		}

		private static List<SMarket_Product> Products(Player p, byte marketType)
		{
			List<SMarket_Product> list = new List<SMarket_Product>();
			int[,] goods = Goods(marketType);
			for (int i = 0; i < goods.GetLength(0); i++)
			{
				SMarket_Product product = new SMarket_Product();
				product.bySlotNum = (byte)i;
				product.byCostType = (byte)goods[i, 0];
				product.iCost = goods[i, 1];
				product.byObjectType = (byte)Def.EOBJECT_TYPE.ITEM;
				product.iProduct_PID = goods[i, 2];
				product.iProductQty = goods[i, 3];
				product.byIsBuy = (byte)(p.Bought.Contains(marketType * 1000 + i) ? 1 : 0);
				list.Add(product);
			}
			return list;
		}

		private static object MarketList(Session s, _CommonHeader hd, Req_MarketList req)
		{
			Rpy_MarketList rpy = Blank<Rpy_MarketList>();
			rpy.byRet = RET_OK;
			rpy.byMarketType = req.byMarketType;
			rpy.iRefresh_Cnt = s.Player.MarketRefreshCount;
			rpy.iNext_Refresh_Cost = PRICE_MARKET_REFRESH;
			rpy.iNextFreshTime = 3600;
			rpy.lstMarket_Product = Products(s.Player, req.byMarketType);
			return rpy;
		}

		/// <summary>
		/// Buys a slot: not enough of the cost item gives its common code, a bought slot or a
		/// wrong PID fails; cash products are paid through billing, which the stand-in never
		/// confirms (fail).
		/// </summary>
		private static object MarketBuy(Session s, _CommonHeader hd, Req_Market_Buy req)
		{
			Player p = s.Player;
			Rpy_Market_Buy rpy = Blank<Rpy_Market_Buy>();
			rpy.byMarketType = req.byMarketType;
			rpy.bySlotNum = req.bySlotNum;
			rpy.iProduct_PID = req.iProduct_PID;
			rpy.byOpenContents = p.Vip.byOpenContents;
			List<SMarket_Product> products = Products(p, req.byMarketType);
			if (req.bySlotNum >= products.Count || products[req.bySlotNum].iProduct_PID != req.iProduct_PID || products[req.bySlotNum].byIsBuy != 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			SMarket_Product product = products[req.bySlotNum];
			if (p.Value(product.byCostType) < product.iCost)
			{
				rpy.byRet = NotEnough(product.byCostType);
				return rpy;
			}
			rpy.sMarket_Value.byCostType = product.byCostType;
			rpy.sMarket_Value.iValue = p.AddValue(product.byCostType, -product.iCost);
			rpy.lstItem.Add(p.AddItem(product.iProduct_PID, product.iProductQty));
			p.Bought.Add(req.byMarketType * 1000 + req.bySlotNum);
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// New goods for a price in the market's own currency (dia for normal, hidden and black).
		/// </summary>
		private static object MarketRefresh(Session s, _CommonHeader hd, Req_Market_Refresh req)
		{
			Player p = s.Player;
			Rpy_Market_Refresh rpy = Blank<Rpy_Market_Refresh>();
			rpy.byMarketType = req.byMarketType;
			int costPID;
			switch ((Info_Market.EMARKET_TYPE)req.byMarketType)
			{
				case Info_Market.EMARKET_TYPE.ARENA: costPID = Player.ItemArenaCoin; break;
				case Info_Market.EMARKET_TYPE.SUMMONERS_WAR: costPID = Player.ItemWarCoin; break;
				case Info_Market.EMARKET_TYPE.GUILD: costPID = Player.ItemGuildCoin; break;
				default: costPID = Player.ItemDia; break;
			}
			if (p.Value(costPID) < PRICE_MARKET_REFRESH)
			{
				rpy.byRet = NotEnough(costPID);
				return rpy;
			}
			rpy.iValue = p.AddValue(costPID, -PRICE_MARKET_REFRESH);
			p.MarketRefreshCount++;
			p.Bought.RemoveWhere(k => k / 1000 == req.byMarketType);
			rpy.byRet = RET_OK;
			rpy.iRefresh_Cnt = p.MarketRefreshCount;
			rpy.iNext_Refresh_Cost = PRICE_MARKET_REFRESH;
			rpy.iNextFreshTime = 3600;
			rpy.lstMarket_Product = Products(p, req.byMarketType);
			return rpy;
		}
		#endregion

		#region Mail
		private const int MAILS_PER_PAGE = 20;

		private static object MailList(Session s, _CommonHeader hd, Req_MailList req)
		{
			Player p = s.Player;
			Rpy_MailList rpy = Blank<Rpy_MailList>();
			int pages = Math.Max(1, (p.Mails.Count + MAILS_PER_PAGE - 1) / MAILS_PER_PAGE);
			int page = Math.Max(0, Math.Min(req.iPage, pages - 1));
			rpy.byRet = RET_OK;
			rpy.iPage = page;
			rpy.iMaxPage = pages;
			long now = Now;
			for (int i = page * MAILS_PER_PAGE; i < p.Mails.Count && i < (page + 1) * MAILS_PER_PAGE; i++)
			{
				SMail mail = p.Mails[i];
				mail.lRemainTime = Math.Max(0, mail.lSec + 7 * 24 * 3600 - now);
				rpy.lstMail.Add(mail);
			}
			return rpy;
		}

		private static object MailRead(Session s, _CommonHeader hd, Req_Mail_Read req)
		{
			Player p = s.Player;
			Rpy_Mail_Read rpy = Blank<Rpy_Mail_Read>();
			rpy.lMail_UID = req.lMail_UID;
			int index = p.Mails.FindIndex(m => m.lMail_UID == req.lMail_UID);
			if (index < 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			SMail mail = p.Mails[index];
			mail.byState = 1;
			p.Mails[index] = mail;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Gives a mail's attachments: user values go to lstRewardValue (new totals), summon
		/// stones and other items to lstItem, cards (PIDs 1-999 and 1001-1999) to lstCard.
		/// </summary>
		private static void Give(Player p, int pid, int qty, List<SReward_Value> values, List<SItem> items, List<SCard> cards)
		{
			if (pid >= 1 && pid <= 9)
			{
				SReward_Value v = new SReward_Value();
				v.iItemPID = pid;
				v.iQty = p.AddValue(pid, qty);
				if (values != null)
					values.Add(v);
			}
			else if (pid > 1000 && pid < 2000)
			{
				for (int i = 0; i < Math.Max(1, qty); i++)
				{
					SCard card = p.NewCard(pid, 0);
					p.Cards.Add(card);
					if (cards != null)
						cards.Add(card);
				}
			}
			else
			{
				SItem item = p.AddItem(pid, qty);
				if (items != null)
					items.Add(item);
			}
		}

		private static object MailTake(Session s, _CommonHeader hd, Req_Mail_Take req)
		{
			Player p = s.Player;
			Rpy_Mail_Take rpy = Blank<Rpy_Mail_Take>();
			rpy.lMail_UID = req.lMail_UID;
			int index = p.Mails.FindIndex(m => m.lMail_UID == req.lMail_UID);
			if (index < 0)
			{
				rpy.byRet = (byte)ENetworkErrorCode.E_RET_MAIL_NOT_EXIST;
				return rpy;
			}
			SMail mail = p.Mails[index];
			p.Mails.RemoveAt(index);
			foreach (SAppendItem append in mail.lstAppendItem)
				Give(p, append.iAdd_PID, append.iAdd_Qty, rpy.lstRewardValue, rpy.lstItem, rpy.lstCard);
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object MailTakeAll(Session s, _CommonHeader hd, Req_Mail_Take_All req)
		{
			Player p = s.Player;
			Rpy_Mail_Take_All rpy = Blank<Rpy_Mail_Take_All>();
			foreach (SMail mail in p.Mails)
			{
				rpy.lstDeleteMail.Add(mail.lMail_UID);
				foreach (SAppendItem append in mail.lstAppendItem)
					Give(p, append.iAdd_PID, append.iAdd_Qty, rpy.lstRewardValue, rpy.lstItem, null);
			}
			p.Mails.Clear();
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Gives a mail to a player (rewards of events, friends' stamina, operators).
		/// </summary>
		public static void SendMail(Player p, string title, string text, int pid, int qty)
		{
			p.Mails.Add(p.NewMail(title, text, pid, qty));
		}
		#endregion

		#region VIP
		/// <summary>
		/// Dia purchases of the VIP menu; iValue1/iValue2 carry what each type's client handler
		/// reads (Info_User.Recv_Rpy_VIP_*), iUse_Count the purchases of that type today.
		/// </summary>
		private static object Vip(Session s, _CommonHeader hd, Req_VIP req)
		{
			Player p = s.Player;
			Rpy_VIP rpy = Blank<Rpy_VIP>();
			rpy.byVIPType = req.byVIPType;
			Def.VIP_REQ_TYPE type = (Def.VIP_REQ_TYPE)req.byVIPType;
			int price;
			switch (type)
			{
				case Def.VIP_REQ_TYPE.BUY_STAMINA: price = PRICE_STAMINA; break;
				case Def.VIP_REQ_TYPE.BUY_SKILLPOINT: price = PRICE_SKILLPOINT; break;
				case Def.VIP_REQ_TYPE.BUY_CLEARTICKET: price = PRICE_CLEARTICKET; break;
				case Def.VIP_REQ_TYPE.OPEN_MARKET_HIDDEN:
				case Def.VIP_REQ_TYPE.OPEN_MARKET_BLACK: price = PRICE_OPEN_MARKET; break;
				case Def.VIP_REQ_TYPE.HEROMODE_RESET_TRY:
				case Def.VIP_REQ_TYPE.ARENA_RESET_TRY:
				case Def.VIP_REQ_TYPE.ARENA_RESET_WAITTIME:
				case Def.VIP_REQ_TYPE.RAID_RESET_TRY: price = PRICE_RESET; break;
				default:
					rpy.byRet = RET_FAIL;
					return rpy;
			}
			int count;
			p.VipUse.TryGetValue(req.byVIPType, out count);
			price = VipCost(type, count + 1, price);
			if (p.Dia < price)
			{
				rpy.byRet = NotEnough(Player.ItemDia);
				return rpy;
			}
			p.Dia -= price;
			p.VipUse[req.byVIPType] = ++count;
			rpy.iUse_Count = count;
			rpy.iValue1 = p.Dia;
			switch (type)
			{
				case Def.VIP_REQ_TYPE.BUY_STAMINA:
					p.Stamina += STAMINA_BUY;
					p.Vip.iBuyStaminaCnt = count;
					rpy.iValue2 = p.Stamina;
					break;
				case Def.VIP_REQ_TYPE.BUY_SKILLPOINT:
					p.SkillPoint += 10;
					p.Vip.iBuySkillPointCnt = count;
					rpy.iValue2 = p.SkillPoint;
					break;
				case Def.VIP_REQ_TYPE.BUY_CLEARTICKET:
					p.ClearTicket += 5;
					p.Vip.iBuyClearTicketCnt = count;
					rpy.iValue2 = p.ClearTicket;
					break;
				case Def.VIP_REQ_TYPE.OPEN_MARKET_HIDDEN:
				case Def.VIP_REQ_TYPE.OPEN_MARKET_BLACK:
					rpy.iValue1 = count;
					rpy.iValue2 = p.Dia;
					p.Bought.RemoveWhere(k => k / 1000 == (type == Def.VIP_REQ_TYPE.OPEN_MARKET_HIDDEN ? (int)Info_Market.EMARKET_TYPE.HIDDEN : (int)Info_Market.EMARKET_TYPE.BLACK));
					break;
				case Def.VIP_REQ_TYPE.HEROMODE_RESET_TRY:
					// iValue2: the hero stage whose tries are reset (the request's iValue).
					rpy.iValue2 = req.iValue;
					SStageState stage;
					if (!p.HeroStages.TryGetValue(req.iValue, out stage))
					{
						p.Dia += price;
						rpy.byRet = RET_FAIL;
						return rpy;
					}
					// The client gives the stage its 3 tries back (Info_Manager.Recv_Rpy_VIP_ResetHeroTry).
					stage.byClear_Count = HERO_TRIES;
					p.HeroStages[req.iValue] = stage;
					break;
				case Def.VIP_REQ_TYPE.ARENA_RESET_TRY:
					p.ArenaTry = 5;
					p.Vip.iReset_ArenaTryCnt = count;
					rpy.iValue2 = p.ArenaTry;
					break;
				case Def.VIP_REQ_TYPE.ARENA_RESET_WAITTIME:
					p.ArenaWaitEnd = 0;
					break;
				case Def.VIP_REQ_TYPE.RAID_RESET_TRY:
					// The raid's reply is read the other way round (Info_Raid/Info_Manager.Recv_Rpy_VIP_ResetRaidTry):
					// iValue1 the tries, iValue2 the dia.
					p.RaidTry = 3;
					p.Vip.iReset_Raid_Cnt = count;
					rpy.iValue1 = p.RaidTry;
					rpy.iValue2 = p.Dia;
					break;
			}
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// The dia price of the n-th buy of a type today as the client shows and checks it (Info_VIP.GetVIPCost: the
		/// VIP_Cost_Table row n, held at the table's last row); the fixed price for a type the table has no column for.
		/// </summary>
		private static int VipCost(Def.VIP_REQ_TYPE type, int n, int price)
		{
			Dictionary<int, Info_VIP.Master_VIPCost> costs = Table<Dictionary<int, Info_VIP.Master_VIPCost>>("VIP_Cost_Table");
			if (costs == null || costs.Count == 0)
				return price;
			int last = 0;
			foreach (int key in costs.Keys)
				last = Math.Max(last, key);
			Info_VIP.Master_VIPCost row;
			if (!costs.TryGetValue(Math.Min(n, last), out row))
				return price;
			switch (type)
			{
				case Def.VIP_REQ_TYPE.BUY_STAMINA: return row.iBuy_Stamina;
				case Def.VIP_REQ_TYPE.HEROMODE_RESET_TRY: return row.iReset_Hero_Try;
				case Def.VIP_REQ_TYPE.BUY_SKILLPOINT: return row.iBuy_SkillPoint;
				case Def.VIP_REQ_TYPE.ARENA_RESET_TRY: return row.iReset_Arena_Try;
				case Def.VIP_REQ_TYPE.BUY_CLEARTICKET: return row.iBuy_ClearPoint;
				case Def.VIP_REQ_TYPE.RAID_RESET_TRY: return row.iReset_Raid_Try;
			}
			return price;
		}
		#endregion

		#region Cards and items
		/// <summary>
		/// Enhances a card whose six artifact slots hold the items of its step's recipe (Enhance_Recipe_Table, as the
		/// client checks before asking): the artifacts are used up and the slots empty for the next step's recipe.
		/// </summary>
		private static object CardEnhance(Session s, _CommonHeader hd, Req_Card_Enhance req)
		{
			Player p = s.Player;
			Rpy_Card_Enhance rpy = Blank<Rpy_Card_Enhance>();
			rpy.lCard_UID = req.lCard_UID;
			rpy.iCard_PID = req.iCard_PID;
			int index = p.FindCard(req.lCard_UID);
			if (index < 0 || p.Cards[index].iChar_PID != req.iCard_PID)
			{
				rpy.byRet = (byte)_Define.ERROR_CARD_ENHANCE.WRONG_INPUT;
				return rpy;
			}
			SCard card = p.Cards[index];
			int[] recipe = EnhanceRecipe(card.byEnhance);
			if (recipe == null || Def.ValCheck.IsCharFullEnhance(card.byEnhance))
			{
				rpy.byRet = (byte)_Define.ERROR_CARD_ENHANCE.ALREADY_MAX;
				return rpy;
			}
			for (int slot = 0; slot < recipe.Length; slot++)
			{
				if (slot >= card.list_Artifact_PID.Count || card.list_Artifact_PID[slot] != recipe[slot])
				{
					rpy.byRet = (byte)_Define.ERROR_CARD_ENHANCE.NONE_DATA;
					return rpy;
				}
			}
			card.byEnhance = (byte)(card.byEnhance + 1);
			for (int slot = 0; slot < card.list_Artifact_PID.Count; slot++)
			{
				card.list_Artifact_PID[slot] = 0;
				card.list_Artifact_EnhancePoint[slot] = 0;
			}
			p.Cards[index] = card;
			rpy.byEnhance = card.byEnhance;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// The six artifacts an enhance step takes (the card recipe the tables give every unit), or null past the last step.
		/// </summary>
		public static int[] EnhanceRecipe(byte enhance)
		{
			Dictionary<int, Info_Card_Reference.Master_Enhance_Recipe> recipes = Table<Dictionary<int, Info_Card_Reference.Master_Enhance_Recipe>>("Enhance_Recipe_Table");
			Info_Card_Reference.Master_Enhance_Recipe recipe;
			if (recipes == null || !recipes.TryGetValue(1, out recipe) || recipe[enhance] == null)
				return null;
			int[] items = new int[6];
			for (int slot = 0; slot < items.Length; slot++)
				items[slot] = recipe[enhance][slot];
			return items;
		}

		private static object CardEvolution(Session s, _CommonHeader hd, Req_Card_Evolution req)
		{
			Player p = s.Player;
			Rpy_Card_Evolution rpy = Blank<Rpy_Card_Evolution>();
			rpy.lCard_UID = req.lCard_UID;
			rpy.iCard_PID = req.iCard_PID;
			int index = p.FindCard(req.lCard_UID);
			if (index < 0 || p.Cards[index].iChar_PID != req.iCard_PID || p.Cards[index].byEvolution >= 6)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			SCard card = p.Cards[index];
			int stonePID = req.iNeed_SummonStone_PID != 0 ? req.iNeed_SummonStone_PID : 5000 + req.iCard_PID % 1000;
			bool known = card.byEvolution < EVOLUTION_COSTS.GetLength(0);
			int stones = known ? EVOLUTION_COSTS[card.byEvolution, 0] : STONES_PER_EVOLUTION * (card.byEvolution + 1);
			int gold = known ? EVOLUTION_COSTS[card.byEvolution, 1] : GOLD_PER_EVOLUTION * (card.byEvolution + 1);
			if (p.ItemQty(stonePID) < stones)
			{
				rpy.byRet = 100;	// NetworkMsg388: not enough materials
				return rpy;
			}
			if (p.Gold < gold)
			{
				rpy.byRet = NotEnough(Player.ItemGold);
				return rpy;
			}
			p.Gold -= gold;
			SItem stone = p.AddItem(stonePID, -stones);
			card.byEvolution++;
			p.Cards[index] = card;
			rpy.byEvolution = card.byEvolution;
			rpy.lSummonStone_UID = stone.lUID;
			rpy.iSummonStone_Qty = stone.iQty;
			rpy.iGold = p.Gold;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object ItemSell(Session s, _CommonHeader hd, Req_Item_Sell req)
		{
			Player p = s.Player;
			Rpy_Item_Sell rpy = Blank<Rpy_Item_Sell>();
			List<SValue_UID> sell = req.lst_SellItem ?? new List<SValue_UID>();
			foreach (SValue_UID v in sell)
			{
				int index = p.FindItem(v.lTarget_UID);
				if (index < 0 || v.iValue <= 0 || p.Items[index].iQty < v.iValue)
				{
					rpy.byRet = RET_FAIL;
					return rpy;
				}
			}
			foreach (SValue_UID v in sell)
			{
				int index = p.FindItem(v.lTarget_UID);
				Info_Item.Master_Item row = ItemRow(p.Items[index].iPID);
				p.Gold += (row != null ? row.SellPrice : ITEM_SELL_GOLD) * v.iValue;
				SItem item = p.AddItem(p.Items[index].iPID, -v.iValue);
				SValue_UID left = new SValue_UID();
				left.lTarget_UID = v.lTarget_UID;
				left.iValue = item.iQty;
				rpy.lst_SellItem.Add(left);
			}
			rpy.iGold = p.Gold;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object IconChange(Session s, _CommonHeader hd, Req_Icon_Change req)
		{
			Player p = s.Player;
			Rpy_Icon_Change rpy = Blank<Rpy_Icon_Change>();
			rpy.byIconType = req.byIconType;
			rpy.iPID = req.iPID;
			if (req.iPID <= 0 || (req.byIconType != 0 && !p.Frames.Contains(req.iPID)))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			if (req.byIconType == 0)
				p.CharIcon = req.iPID;
			else
				p.FrameIcon = req.iPID;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object NavigationComp(Session s, _CommonHeader hd, Req_Navigation_Comp req)
		{
			Player p = s.Player;
			Rpy_Navigation_Comp rpy = Blank<Rpy_Navigation_Comp>();
			rpy.iNevi_PID = req.iNevi_PID;
			if (!p.NavigationComp.Contains(req.iNevi_PID))
				p.NavigationComp.Add(req.iNevi_PID);
			rpy.byRet = RET_OK;
			return rpy;
		}
		#endregion
	}
}
