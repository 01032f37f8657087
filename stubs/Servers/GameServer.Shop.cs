// Stands in for the game's game server: the chest shop, friends' stamina gifts, exp items, guild donations and the daily reset asked for.
using System;
using System.Collections.Generic;
using BrivaFen;

namespace Servers
{
	public static partial class GameServer
	{
		private const int FRIEND_STAMINA = 5;
		private const byte FRIEND_NO_STAMINA = 12;	// "no stamina to take" (NetManager_GS.ErrorMessage_Friend)
		private const byte FRIEND_STAMINA_SENT = 11;	// "stamina was sent already today"
		private const int GUILD_DONATE_TRIES = 3;
		private const int EXP_PER_POTION = 100;

		/// <summary>
		/// The chest shop: PID, shop type, goods item PID (a card chest when 0), quantity, pay
		/// item PID, price, purchases a day (0: no limit), VIP grade needed. As the client's
		/// UI_ChestMainShopData reads them: the tabs are ESHOP_TYPE TREASURE_BOX (3), GOLD (4) and
		/// VIP (5), and a box's or gold's PID is its item's PID (the chests 7003 and 7007, gold 2).
		/// </summary>
		private static readonly int[,] s_chestShop =
		{
			{ 7003, 3, 0, 1, Player.ItemDia, 100, 0, 0 },
			{ 7007, 3, 0, 10, Player.ItemDia, 900, 0, 0 },
			{ 2, 4, Player.ItemGold, 5000, Player.ItemDia, 50, 0, 0 },
			{ 5, 5, 8002, 10, Player.ItemDia, 50, 1, 1 },
		};
		private static readonly int[] s_chestCards = { 1001, 1002, 1003, 1004, 1005, 1006 };
		private static readonly Random s_random = new Random();

		private static void RegisterShop()
		{
			On<Req_MainShop_List>("MainShop_List", MainShopList);
			On<Req_MainShop_Buy>("MainShop_Buy", MainShopBuy);
			On<Req_Friend_Stamina_Send>("Friend_Stamina_Send", FriendStaminaSend);
			On<Req_Friend_Stamina_Recv>("Friend_Stamina_Recv", FriendStaminaRecv);
			On<Req_Item_Use_Only_Exp>("Item_Use_Only_Exp", ItemUseOnlyExp);
			On<Req_Guild_Donate>("Guild_Donate", GuildDonate);
			On<Req_Guild_Log>("Guild_Log", GuildLog);
			On<Req_Guild_Activity_List>("Guild_Activity_List", GuildActivityList);
			On<Req_ResetEvent>("ResetEvent", ResetEvent);
		}

		private static int Purchases(Player p, int pid)
		{
			int count;
			p.ShopBuys.TryGetValue(pid, out count);
			return count;
		}

		private static object MainShopList(Session s, _CommonHeader hd, Req_MainShop_List req)
		{
			Player p = s.Player;
			Rpy_MainShop_List rpy = Blank<Rpy_MainShop_List>();
			long toMidnight = (long)(DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds;
			for (int i = 0; i < s_chestShop.GetLength(0); i++)
			{
				SProduct product = new SProduct();
				product.iProduct_PID = s_chestShop[i, 0];
				product.byShopType = (byte)s_chestShop[i, 1];
				product.iItemPID = s_chestShop[i, 2];
				// A box's quantity is its free purchases left (none here).
				product.iItem_Qty = s_chestShop[i, 1] == (int)ESHOP_TYPE.TREASURE_BOX ? 0 : s_chestShop[i, 3];
				product.byVIPGrade = (byte)s_chestShop[i, 7];
				product.byPay_NoneItemPID = (byte)s_chestShop[i, 4];
				product.iPay_Price = s_chestShop[i, 5];
				product.iPay_Price_Origin = s_chestShop[i, 5];
				product.byMax_PurchaseCnt = (byte)s_chestShop[i, 6];
				product.byCur_PurchaseCnt = (byte)Purchases(p, product.iProduct_PID);
				product.lRemainTimeSec = s_chestShop[i, 6] > 0 ? toMidnight : 0;
				rpy.lstShop_Product.Add(product);
			}
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Buys a chest-shop product: a card chest gives random units (GiveUnit), the others items.
		/// </summary>
		private static object MainShopBuy(Session s, _CommonHeader hd, Req_MainShop_Buy req)
		{
			Player p = s.Player;
			Rpy_MainShop_Buy rpy = Blank<Rpy_MainShop_Buy>();
			int row = -1;
			for (int i = 0; i < s_chestShop.GetLength(0); i++)
			{
				if (s_chestShop[i, 0] == req.iProduct_PID)
					row = i;
			}
			if (row < 0 || (s_chestShop[row, 6] > 0 && Purchases(p, req.iProduct_PID) >= s_chestShop[row, 6]) || p.Vip.byVIP_Grade < s_chestShop[row, 7])
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			int payPID = s_chestShop[row, 4];
			int price = s_chestShop[row, 5];
			if (p.Value(payPID) < price)
			{
				rpy.byRet = NotEnough(payPID);
				return rpy;
			}
			rpy.sMarket_Value.byCostType = (byte)payPID;
			rpy.sMarket_Value.iValue = p.AddValue(payPID, -price);
			p.ShopBuys[req.iProduct_PID] = Purchases(p, req.iProduct_PID) + 1;
			if (s_chestShop[row, 2] == 0)
			{
				for (int i = 0; i < s_chestShop[row, 3]; i++)
				{
					int pid;
					lock (s_random)
						pid = s_chestCards[s_random.Next(s_chestCards.Length)];
					GiveUnit(p, pid, rpy.lstItem, rpy.lstCard);
					// The notice's stars (Info_Chat.PushMessagePlayerGetNotice) are the evolution of the player's card of that unit.
					ChatServer.PlayerGet(p.NickName, (byte)ENoticeType.eNoticeType_Card_Chest, pid, p.Cards.Find(c => c.iChar_PID == pid).byEvolution);
				}
			}
			else
			{
				SItem item = p.AddItem(s_chestShop[row, 2], s_chestShop[row, 3]);
				if (s_chestShop[row, 2] >= 1 && s_chestShop[row, 2] <= 9)
					item.iQty = s_chestShop[row, 3];	// a user value goes as the amount given (Info_Manager.Recv_Rpy_Items_Take adds it)
				rpy.lstItem.Add(item);
			}
			rpy.byNormal_Chest_Count = (byte)Purchases(p, s_chestShop[0, 0]);
			rpy.lChestNormal_NextTime = (long)(DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Sends a friend stamina once a day; the friend collects it with Friend_Stamina_Recv. A user number of -1 sends
		/// to (or collects from) every friend at once (UI_FriendManager.OnAllSend/OnAllReceive).
		/// </summary>
		private static object FriendStaminaSend(Session s, _CommonHeader hd, Req_Friend_Stamina_Send req)
		{
			Player p = s.Player;
			Rpy_Friend_Stamina_Send rpy = Blank<Rpy_Friend_Stamina_Send>();
			bool sentAlready = false;
			foreach (Player f in AllPlayers())
			{
				if ((req.lUserNo != -1 && f.UserNo != req.lUserNo) || !p.Friends.Contains(f.UserID))
					continue;
				if (p.StaminaSent.Contains(f.UserNo))
				{
					sentAlready = true;
					continue;
				}
				p.StaminaSent.Add(f.UserNo);
				f.StaminaGifts.Add(p.UserNo);
				SFriendStamina sent = new SFriendStamina();
				sent.lUserNo = f.UserNo;
				sent.lLastTime = Now;
				rpy.lstFriendStamina.Add(sent);
			}
			rpy.byRet = rpy.lstFriendStamina.Count > 0 ? RET_OK : sentAlready ? FRIEND_STAMINA_SENT : RET_FAIL;
			return rpy;
		}

		private static object FriendStaminaRecv(Session s, _CommonHeader hd, Req_Friend_Stamina_Recv req)
		{
			Player p = s.Player;
			Rpy_Friend_Stamina_Recv rpy = Blank<Rpy_Friend_Stamina_Recv>();
			foreach (long from in new List<long>(p.StaminaGifts))
			{
				if (req.lUserNo != -1 && from != req.lUserNo)
					continue;
				p.StaminaGifts.Remove(from);
				p.Stamina += FRIEND_STAMINA;
				SFriendStamina got = new SFriendStamina();
				got.lUserNo = from;
				got.lLastTime = Now;
				rpy.lstFriendStamina.Add(got);
			}
			rpy.iStamina = p.Stamina;
			rpy.byRet = rpy.lstFriendStamina.Count > 0 ? RET_OK : FRIEND_NO_STAMINA;
			return rpy;
		}

		/// <summary>
		/// Feeds exp items (100 exp each) to a card.
		/// </summary>
		private static object ItemUseOnlyExp(Session s, _CommonHeader hd, Req_Item_Use_Only_Exp req)
		{
			Player p = s.Player;
			Rpy_Item_Use_Only_Exp rpy = Blank<Rpy_Item_Use_Only_Exp>();
			int card = p.FindCard(req.lTarget_Card_UID);
			List<SValue_UID> items = req.lstTarget_Item ?? new List<SValue_UID>();
			if (card < 0 || items.Count == 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			foreach (SValue_UID v in items)
			{
				int index = p.FindItem(v.lTarget_UID);
				if (index < 0 || v.iValue <= 0 || p.Items[index].iQty < v.iValue || ExpOf(p.Items[index].iPID) <= 0)
				{
					rpy.byRet = RET_FAIL;
					return rpy;
				}
			}
			SCard c = p.Cards[card];
			foreach (SValue_UID v in items)
			{
				int index = p.FindItem(v.lTarget_UID);
				c.iExp += ExpOf(p.Items[index].iPID) * v.iValue;
				rpy.lst_UseItem.Add(p.AddItem(p.Items[index].iPID, -v.iValue));
			}
			p.Cards[card] = c;
			rpy.tCardInfo.lTarget_UID = c.lCard_UID;
			rpy.tCardInfo.iValue = c.iExp;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// The exp an item gives a unit: the unit panel feeds equipment pieces (PIECE of sub type 0) by their Value1; an exp
		/// potion gives EXP_PER_POTION.
		/// </summary>
		private static int ExpOf(int pid)
		{
			if (pid == EXP_POTION)
				return EXP_PER_POTION;
			Info_Item.Master_Item row = ItemRow(pid);
			return row != null && row.CheckItemType(Info_Item.EITEM_TYPE.PIECE, (sbyte)Info_Item.EITEMSUB_PIECE_TYPE.EQUIP_PIECE) ? row.Value1 : 0;
		}

		private static object GuildDonate(Session s, _CommonHeader hd, Req_Guild_Donate req)
		{
			Player p = s.Player;
			Rpy_Guild_Donate rpy = Blank<Rpy_Guild_Donate>();
			rpy.lGuildNo = req.lGuildNo;
			Guild g = FindGuild(p.GuildNo);
			if (g == null || req.lGuildNo != p.GuildNo || p.GuildDonateTries >= GUILD_DONATE_TRIES)
			{
				rpy.byRet = g == null ? (byte)e_NET_ERROR_Guild.Guild_Get_NoGuild : RET_FAIL;
				return rpy;
			}
			// The gold and the guild points of the grade asked (byDonateType, a row of the donation table).
			Dictionary<int, Info_Guild.Master_GuildDonation> grades = Table<Dictionary<int, Info_Guild.Master_GuildDonation>>("Guild/Guild_GoldDonate_Table");
			Info_Guild.Master_GuildDonation grade;
			if (grades == null || !grades.TryGetValue(req.byDonateType, out grade))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			if (p.Gold < grade.iDonationGold)
			{
				rpy.byRet = NotEnough(Player.ItemGold);
				return rpy;
			}
			p.Gold -= grade.iDonationGold;
			p.GuildDonateTries++;
			p.GuildDonate += grade.iGivePoint;
			p.GuildCoin += grade.iGivePoint;
			g.Donate += grade.iGivePoint;
			g.DonateToday += grade.iGivePoint;
			AddGuildLog(g, p, DEFGuildManageType.DONATE);
			rpy.lGuildDonate = g.Donate;
			rpy.lGuildTodayDonate = g.DonateToday;
			rpy.lMemberSumDonate = p.GuildDonate;
			rpy.lMyDonate = p.GuildCoin;
			rpy.iGold = p.Gold;
			rpy.byDonateTryCnt = (byte)p.GuildDonateTries;
			rpy.iTotal_DonateTryCnt = p.GuildDonateTries;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object GuildLog(Session s, _CommonHeader hd, Req_Guild_Log req)
		{
			Rpy_Guild_Log rpy = Blank<Rpy_Guild_Log>();
			rpy.iPageCurCnt = req.iPageCurCnt;
			rpy.iPageMaxCnt = 1;
			Guild g = FindGuild(s.Player.GuildNo);
			rpy.byRet = g != null ? RET_OK : (byte)e_NET_ERROR_Guild.Guild_Get_NoGuild;
			if (g != null)
			{
				lock (s_guilds)
					rpy.lstGuildLog.AddRange(g.Log);
			}
			return rpy;
		}

		private static object GuildActivityList(Session s, _CommonHeader hd, Req_Guild_Activity_List req)
		{
			Rpy_Guild_Activity_List rpy = Blank<Rpy_Guild_Activity_List>();
			Guild g = FindGuild(s.Player.GuildNo);
			if (g == null)
			{
				rpy.byRet = (byte)e_NET_ERROR_Guild.Guild_Get_NoGuild;
				return rpy;
			}
			foreach (string id in g.Members)
			{
				Player m = FindPlayer(id);
				if (m == null)
					continue;
				SMemberActivity a = new SMemberActivity();
				a.lUserNo = m.UserNo;
				a.lDonate = m.GuildDonate;
				rpy.lstGuildLog.Add(a);
			}
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// The player's daily counters as they stand (the reset itself runs at midnight).
		/// </summary>
		private static object ResetEvent(Session s, _CommonHeader hd, Req_ResetEvent req)
		{
			Player p = s.Player;
			Rpy_ResetEvent rpy = Blank<Rpy_ResetEvent>();
			rpy.iBuyStaminaCnt = p.Vip.iBuyStaminaCnt;
			rpy.iBuySkillPointCnt = p.Vip.iBuySkillPointCnt;
			rpy.iReset_ArenaTryCnt = p.Vip.iReset_ArenaTryCnt;
			rpy.iBuyClearTicketCnt = p.Vip.iBuyClearTicketCnt;
			rpy.iReset_Raid_TryCnt = p.Vip.iReset_Raid_Cnt;
			rpy.iMarket_Normal_Refresh_Cnt = p.MarketRefreshCount;
			rpy.iAccureTime = p.AccureTime;
			rpy.byGuildDonateTryCnt = (byte)p.GuildDonateTries;
			rpy.byRet = RET_OK;
			return rpy;
		}
	}
}
