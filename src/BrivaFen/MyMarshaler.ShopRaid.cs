/*
 * Extends the shared MyMarshaler with Read and Write overloads for check, shop, item, coupon and
 * raid messages on a Proud Message. Each Read builds a new object and consumes fields in exactly
 * the order the paired Write emits them, so any field that is added, removed or reordered must
 * change in both. Composite fields go to other overloads chosen by the field's declared type. List
 * fields go through count-prefixed list overloads that call the per-record overload once per
 * element.
 */
using Nettention.Proud;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BrivaFen
{
	public partial class MyMarshaler : Marshaler
	{
		public static void Read(Message msg, out TInGame_CheckValue value)
		{
			value = new TInGame_CheckValue();
			msg.Read(out value.lCard_UID);
			// Overload resolution on the out field's type picks the nested reader, so lstCheck is
			// decoded after the card id in whatever format the overload for its type defines.
			Read(msg, out value.lstCheck);
		}

		public static void Write(Message msg, TInGame_CheckValue value)
		{
			msg.Write(value.lCard_UID);
			Write(msg, value.lstCheck);
		}

		public static void Read(Message msg, out List<TInGame_CheckValue> value)
		{
			value = new List<TInGame_CheckValue>();
			int capacity = 0;
			// The element count comes from the message itself, cut to the bytes left in it since
			// every record takes at least one; the loop reads that many records.
			msg.ReadScalar(ref capacity);
			if (capacity > msg.Length - msg.ReadOffset) capacity = msg.Length - msg.ReadOffset;
			for (int i = 0; i < capacity; i++)
			{
				TInGame_CheckValue tInGame_CheckValue;
				MyMarshaler.Read(msg, out tInGame_CheckValue);
				value.Add(tInGame_CheckValue);
			}
		}
		public static void Write(Message msg, List<TInGame_CheckValue> value)
		{
			// value must not be null, since Count is read before anything is written; an empty
			// list writes only the zero count.
			int num = value.Count;
			msg.WriteScalar(num);
			foreach (TInGame_CheckValue current in value)
			{
				MyMarshaler.Write(msg, current);
			}
		}
		public static void Read(Message msg, out Req_Check_XignCode value)
		{
			value = new Req_Check_XignCode();
			// The request carries only strCookie and the reply only strSeed.
			msg.Read(out value.strCookie);
		}

		public static void Write(Message msg, Req_Check_XignCode value)
		{
			msg.Write(value.strCookie);
		}

		public static void Read(Message msg, out Rpy_Check_XignCode value)
		{
			value = new Rpy_Check_XignCode();
			msg.Read(out value.strSeed);
		}

		public static void Write(Message msg, Rpy_Check_XignCode value)
		{
			msg.Write(value.strSeed);
		}

		public static void Read(Message msg, out SProduct value)
		{
			// Twelve fields in fixed order; each field's declared type in SProduct picks which
			// Message overload decodes it, so changing a type changes the encoding.
			value = new SProduct();
			msg.Read(out value.iProduct_PID);
			msg.Read(out value.byShopType);
			msg.Read(out value.byShopEventType);
			msg.Read(out value.iItemPID);
			msg.Read(out value.iItem_Qty);
			msg.Read(out value.byPay_NoneItemPID);
			msg.Read(out value.iPay_Price);
			msg.Read(out value.iPay_Price_Origin);
			msg.Read(out value.lRemainTimeSec);
			msg.Read(out value.byVIPGrade);
			msg.Read(out value.byCur_PurchaseCnt);
			msg.Read(out value.byMax_PurchaseCnt);
		}

		public static void Write(Message msg, SProduct value)
		{
			msg.Write(value.iProduct_PID);
			msg.Write(value.byShopType);
			msg.Write(value.byShopEventType);
			msg.Write(value.iItemPID);
			msg.Write(value.iItem_Qty);
			msg.Write(value.byPay_NoneItemPID);
			msg.Write(value.iPay_Price);
			msg.Write(value.iPay_Price_Origin);
			msg.Write(value.lRemainTimeSec);
			msg.Write(value.byVIPGrade);
			msg.Write(value.byCur_PurchaseCnt);
			msg.Write(value.byMax_PurchaseCnt);
		}

		public static void Read(Message msg, out List<SProduct> value)
		{
			value = new List<SProduct>();
			int capacity = 0;
			msg.ReadScalar(ref capacity);
			// As in the other list readers, a count above the unread byte count is capped, and a
			// negative count leaves the list empty because the loop never runs.
			if (capacity > msg.Length - msg.ReadOffset) capacity = msg.Length - msg.ReadOffset;
			for (int i = 0; i < capacity; i++)
			{
				SProduct sProduct;
				MyMarshaler.Read(msg, out sProduct);
				value.Add(sProduct);
			}
		}
		public static void Write(Message msg, List<SProduct> value)
		{
			int num = value.Count;
			msg.WriteScalar(num);
			foreach (SProduct current in value)
			{
				MyMarshaler.Write(msg, current);
			}
		}
		public static void Read(Message msg, out Req_MainShop_List value)
		{
			// The request has no fields: Read consumes nothing and Write emits nothing, so
			// decoding leaves the read offset unchanged.
			value = new Req_MainShop_List();
		}

		public static void Write(Message msg, Req_MainShop_List value)
		{
		}

		public static void Read(Message msg, out Rpy_MainShop_List value)
		{
			value = new Rpy_MainShop_List();
			// byRet is read before the product list, so the cap on the list count is measured
			// against the bytes that remain after it.
			msg.Read(out value.byRet);
			Read(msg, out value.lstShop_Product);
		}

		public static void Write(Message msg, Rpy_MainShop_List value)
		{
			msg.Write(value.byRet);
			Write(msg, value.lstShop_Product);
		}

		public static void Read(Message msg, out Req_MainShop_Buy value)
		{
			value = new Req_MainShop_Buy();
			msg.Read(out value.iProduct_PID);
			msg.Read(out value.iPay_Value);
		}

		public static void Write(Message msg, Req_MainShop_Buy value)
		{
			msg.Write(value.iProduct_PID);
			msg.Write(value.iPay_Value);
		}

		public static void Read(Message msg, out Rpy_MainShop_Buy value)
		{
			value = new Rpy_MainShop_Buy();
			// Three scalar fields come first, then sMarket_Value, lstItem and lstCard through
			// their own overloads; each nested read starts where the previous one stopped, so a
			// format mismatch in one shifts every field after it.
			msg.Read(out value.byRet);
			msg.Read(out value.byNormal_Chest_Count);
			msg.Read(out value.lChestNormal_NextTime);
			Read(msg, out value.sMarket_Value);
			Read(msg, out value.lstItem);
			Read(msg, out value.lstCard);
		}

		public static void Write(Message msg, Rpy_MainShop_Buy value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byNormal_Chest_Count);
			msg.Write(value.lChestNormal_NextTime);
			Write(msg, value.sMarket_Value);
			Write(msg, value.lstItem);
			Write(msg, value.lstCard);
		}
		public static void Read(Message msg, out Req_Item_Use_Only_Exp value)
		{
			value = new Req_Item_Use_Only_Exp();
			msg.Read(out value.lTarget_Card_UID);
			// lstTarget_Item follows the target card id and is decoded by the overload matching
			// its declared list type.
			Read(msg, out value.lstTarget_Item);
		}

		public static void Write(Message msg, Req_Item_Use_Only_Exp value)
		{
			msg.Write(value.lTarget_Card_UID);
			Write(msg, value.lstTarget_Item);
		}

		public static void Read(Message msg, out Rpy_Item_Use_Only_Exp value)
		{
			value = new Rpy_Item_Use_Only_Exp();
			msg.Read(out value.byRet);
			// tCardInfo is a nested record read between byRet and lst_UseItem; its overload must
			// consume exactly what its writer counterpart emitted.
			Read(msg, out value.tCardInfo);
			Read(msg, out value.lst_UseItem);
		}

		public static void Write(Message msg, Rpy_Item_Use_Only_Exp value)
		{
			msg.Write(value.byRet);
			Write(msg, value.tCardInfo);
			Write(msg, value.lst_UseItem);
		}
		public static void Read(Message msg, out Req_Item_PutOn_Auto value)
		{
			value = new Req_Item_PutOn_Auto();
			msg.Read(out value.lCardUID);
			Read(msg, out value.lstCombineReceipt);
		}

		public static void Write(Message msg, Req_Item_PutOn_Auto value)
		{
			msg.Write(value.lCardUID);
			Write(msg, value.lstCombineReceipt);
		}

		public static void Read(Message msg, out Rpy_Item_PutOn_Auto value)
		{
			value = new Rpy_Item_PutOn_Auto();
			msg.Read(out value.byRet);
			msg.Read(out value.iGold);
			msg.Read(out value.iNeedGold);
			msg.Read(out value.iChar_PID);
			Read(msg, out value.list_Artifact_PID);
			Read(msg, out value.list_Artifact_EnhancePoint);
			Read(msg, out value.lst_UseItem);
		}

		public static void Write(Message msg, Rpy_Item_PutOn_Auto value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iGold);
			msg.Write(value.iNeedGold);
			msg.Write(value.iChar_PID);
			Write(msg, value.list_Artifact_PID);
			Write(msg, value.list_Artifact_EnhancePoint);
			Write(msg, value.lst_UseItem);
		}

		public static void Read(Message msg, out Req_Coupon value)
		{
			value = new Req_Coupon();
			// The coupon request carries one string, and the reply carries only byRet.
			msg.Read(out value.strCouponNum);
		}

		public static void Write(Message msg, Req_Coupon value)
		{
			msg.Write(value.strCouponNum);
		}

		public static void Read(Message msg, out Rpy_Coupon value)
		{
			value = new Rpy_Coupon();
			msg.Read(out value.byRet);
		}

		public static void Write(Message msg, Rpy_Coupon value)
		{
			msg.Write(value.byRet);
		}
		public static void Read(Message msg, out Req_Raid_MyInfo value)
		{
			// Like Req_MainShop_List, this request has no fields and occupies no bytes on the
			// wire.
			value = new Req_Raid_MyInfo();
		}

		public static void Write(Message msg, Req_Raid_MyInfo value)
		{
		}

		public static void Read(Message msg, out Rpy_Raid_MyInfo value)
		{
			value = new Rpy_Raid_MyInfo();
			// Seven scalars are read before lst_RecommendDeck, and each width follows the field's
			// declared type, so the list's count prefix is found only if every earlier width
			// matches the writer's.
			msg.Read(out value.byRet);
			msg.Read(out value.byRaidChallengeCnt);
			msg.Read(out value.iRaidPID);
			msg.Read(out value.iDamage);
			msg.Read(out value.iRaidCoin);
			msg.Read(out value.lRank);
			msg.Read(out value.lReset_RemainTime);
			Read(msg, out value.lst_RecommendDeck);
		}

		public static void Write(Message msg, Rpy_Raid_MyInfo value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byRaidChallengeCnt);
			msg.Write(value.iRaidPID);
			msg.Write(value.iDamage);
			msg.Write(value.iRaidCoin);
			msg.Write(value.lRank);
			msg.Write(value.lReset_RemainTime);
			Write(msg, value.lst_RecommendDeck);
		}

		public static void Read(Message msg, out Req_Raid_Start value)
		{
			value = new Req_Raid_Start();
			msg.Read(out value.iRaidPID);
			msg.Read(out value.byDeckType);
			// lstDeckSlot comes after the raid id and the deck type byte and is decoded by the
			// list overload for its type.
			Read(msg, out value.lstDeckSlot);
		}

		public static void Write(Message msg, Req_Raid_Start value)
		{
			msg.Write(value.iRaidPID);
			msg.Write(value.byDeckType);
			Write(msg, value.lstDeckSlot);
		}

		public static void Read(Message msg, out Rpy_Raid_Start value)
		{
			value = new Rpy_Raid_Start();
			msg.Read(out value.byRet);
			msg.Read(out value.byRaidChallengeCnt);
			// lst_MyGuildBattleBuff closes the reply, after byRet and byRaidChallengeCnt.
			Read(msg, out value.lst_MyGuildBattleBuff);
		}

		public static void Write(Message msg, Rpy_Raid_Start value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byRaidChallengeCnt);
			Write(msg, value.lst_MyGuildBattleBuff);
		}

		public static void Read(Message msg, out Req_Raid_Finish value)
		{
			value = new Req_Raid_Finish();
			msg.Read(out value.iRaidPID);
			// The finish request carries only the raid id and the damage value.
			msg.Read(out value.iDamage);
		}

		public static void Write(Message msg, Req_Raid_Finish value)
		{
			msg.Write(value.iRaidPID);
			msg.Write(value.iDamage);
		}

		public static void Read(Message msg, out Rpy_Raid_Finish value)
		{
			value = new Rpy_Raid_Finish();
			// Five scalar fields are read in the order Write emits them: byRet,
			// iBefore_BestDamage, iCur_Damage, lBefore_Rank, then lCur_Rank.
			msg.Read(out value.byRet);
			msg.Read(out value.iBefore_BestDamage);
			msg.Read(out value.iCur_Damage);
			msg.Read(out value.lBefore_Rank);
			msg.Read(out value.lCur_Rank);
		}

		public static void Write(Message msg, Rpy_Raid_Finish value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iBefore_BestDamage);
			msg.Write(value.iCur_Damage);
			msg.Write(value.lBefore_Rank);
			msg.Write(value.lCur_Rank);
		}
	}
}
