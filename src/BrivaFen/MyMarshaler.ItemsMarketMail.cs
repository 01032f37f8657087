/*
 * Converts game request, reply and notice records to and from a Nettention.Proud Message by
 * reading or writing their fields one by one in a fixed order. Each type has a static Read and
 * Write overload, and the byte layout is nothing more than that sequence, so every Read must
 * consume fields in exactly the order its Write produced them. Records nest: a reply's Read hands
 * an element or list field to another overload, picked by C# overload resolution on the field's
 * declared type, and that overload calls the element reader in turn. Lists travel as a scalar
 * count followed by the elements, and list readers cap that count at the bytes left unread in the
 * message. Types with no fields read and write nothing, so they take up no bytes.
 */
using System.Collections.Generic;
using Nettention.Proud;

namespace BrivaFen
{
	public partial class MyMarshaler : Marshaler
	{
		/// <summary>
		/// Ntf_TimeStamp_Rpy_Temp has no serialized fields: Read only allocates a default instance
		/// and leaves the message's read offset where it was.
		/// </summary>
		public static void Read(Message msg, out Ntf_TimeStamp_Rpy_Temp value)
		{
			value=new Ntf_TimeStamp_Rpy_Temp();
		}
		/// <summary>
		/// Writes nothing, to match the Read above; if either side gained a field without the
		/// other, every value after it in the same message would be read from the wrong offset.
		/// </summary>
		public static void Write(Message msg, Ntf_TimeStamp_Rpy_Temp value)
		{
		}
		/// <summary>
		/// Like the timestamp type above, this one has no serialized fields, so reading consumes no
		/// bytes.
		/// </summary>
		public static void Read(Message msg, out Ntf_Notice_Req_Temp value)
		{
			value=new Ntf_Notice_Req_Temp();
		}
		public static void Write(Message msg, Ntf_Notice_Req_Temp value)
		{
		}
		/// <summary>
		/// Layout is byNoticeType, byIsClose, then the strNotice string; each msg.Read overload is
		/// chosen by the field's declared type, which fixes how many bytes it consumes.
		/// </summary>
		public static void Read(Message msg, out Ntf_Notice value)
		{
			value=new Ntf_Notice();
			msg.Read(out value.byNoticeType);
			msg.Read(out value.byIsClose);
			msg.Read(out value.strNotice);
		}
		/// <summary>
		/// Must write in the same three-field order that Read expects.
		/// </summary>
		public static void Write(Message msg, Ntf_Notice value)
		{
			msg.Write(value.byNoticeType);
			msg.Write(value.byIsClose);
			msg.Write(value.strNotice);
		}
		/// <summary>
		/// Four fields in order: byType, lValue, lValue2, byDeckNo; the request Write below uses
		/// the same order.
		/// </summary>
		public static void Read(Message msg, out Req_Cheat value)
		{
			value=new Req_Cheat();
			msg.Read(out value.byType);
			msg.Read(out value.lValue);
			msg.Read(out value.lValue2);
			msg.Read(out value.byDeckNo);
		}
		public static void Write(Message msg, Req_Cheat value)
		{
			msg.Write(value.byType);
			msg.Write(value.lValue);
			msg.Write(value.lValue2);
			msg.Write(value.byDeckNo);
		}
		/// <summary>
		/// Thirteen scalar fields come first, then three nested values read through the overloads
		/// that match their declared types; the nested reads start at whatever offset the scalars
		/// left.
		/// </summary>
		public static void Read(Message msg, out Rpy_Cheat value)
		{
			value=new Rpy_Cheat();
			msg.Read(out value.byRet);
			msg.Read(out value.byType);
			msg.Read(out value.lValue);
			msg.Read(out value.byDeckNo);
			msg.Read(out value.lUID);
			msg.Read(out value.iExp);
			msg.Read(out value.iKey);
			msg.Read(out value.iCash);
			msg.Read(out value.iGold);
			msg.Read(out value.iDia);
			msg.Read(out value.iStar);
			msg.Read(out value.iMax_DECKCHAR_EXP);
			msg.Read(out value.iMax_DECKCHAR_ENHANCE);
			// A nested read recurses into another Read overload, and any list inside it reads its
			// own count, so a layout change in the nested type shifts both listNomalStage and
			// listHeroStage.
			Read(msg, out value.sItem);
			Read(msg, out value.listNomalStage);
			Read(msg, out value.listHeroStage);
		}
		/// <summary>
		/// Mirrors the Read above field for field, scalars first and then the three nested values
		/// in the same order.
		/// </summary>
		public static void Write(Message msg, Rpy_Cheat value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byType);
			msg.Write(value.lValue);
			msg.Write(value.byDeckNo);
			msg.Write(value.lUID);
			msg.Write(value.iExp);
			msg.Write(value.iKey);
			msg.Write(value.iCash);
			msg.Write(value.iGold);
			msg.Write(value.iDia);
			msg.Write(value.iStar);
			msg.Write(value.iMax_DECKCHAR_EXP);
			msg.Write(value.iMax_DECKCHAR_ENHANCE);
			Write(msg, value.sItem);
			Write(msg, value.listNomalStage);
			Write(msg, value.listHeroStage);
		}
		/// <summary>
		/// Reads five fields in order and returns true in every case; the list readers in this file
		/// ignore that result.
		/// </summary>
		public static bool Read(Message msg, out SItem value)
		{
			value=new SItem();
			msg.Read(out value.lUID);
			msg.Read(out value.iPID);
			msg.Read(out value.iQty);
			msg.Read(out value.byGetCard);
			msg.Read(out value.iDeltaQty);
			return true;
		}
		/// <summary>
		/// Same five-field order as the Read above; a mismatch would misalign every later SItem in
		/// a list.
		/// </summary>
		public static void Write(Message msg, SItem value)
		{
			msg.Write(value.lUID);
			msg.Write(value.iPID);
			msg.Write(value.iQty);
			msg.Write(value.byGetCard);
			msg.Write(value.iDeltaQty);
		}
		/// <summary>
		/// Reads a scalar count, then that many SItem records appended in wire order; the result is
		/// never null, though it may be empty.
		/// </summary>
		public static void Read(Message msg, out List<SItem> value)
		{
			value=new List<SItem>();
			int count=0;
			// count starts at 0, so if ReadScalar leaves it unchanged the loop below does not run
			// and the list stays empty.
			msg.ReadScalar(ref count);
			// Caps the loop at the number of unread bytes; for example, a count of 1000 with 40
			// bytes left runs at most 40 iterations, which bounds the work a large count can
			// cause.
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			// A zero or negative count skips the loop entirely and returns an empty list.
			for(int i=0;i<count;i++) {
				SItem obj;
				Read(msg, out obj);
				value.Add(obj);
			}
		}
		/// <summary>
		/// Writes the count first so the reader knows how many elements follow; a null list throws
		/// NullReferenceException at value.Count before anything is written.
		/// </summary>
		public static void Write(Message msg, List<SItem> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			// Uses the List enumerator, so adding or removing items while this runs makes MoveNext
			// throw InvalidOperationException after some elements are already written.
			List<SItem>.Enumerator itr=value.GetEnumerator();
			while (itr.MoveNext()) {
				SItem target=itr.Current;
				Write(msg, target);
			}
		}
		/// <summary>
		/// Has no fields on the wire; only an empty instance is produced.
		/// </summary>
		public static void Read(Message msg, out Req_Inventory value)
		{
			value=new Req_Inventory();
		}
		public static void Write(Message msg, Req_Inventory value)
		{
		}
		/// <summary>
		/// Reads byRet and the two page counters, then ItemList as a count-prefixed list through
		/// its overload.
		/// </summary>
		public static void Read(Message msg, out Rpy_Inventory value)
		{
			value=new Rpy_Inventory();
			msg.Read(out value.byRet);
			msg.Read(out value.iPageCurCnt);
			msg.Read(out value.iPageMaxCnt);
			Read(msg, out value.ItemList);
		}
		/// <summary>
		/// Keeps the Read order: three scalars, then the list.
		/// </summary>
		public static void Write(Message msg, Rpy_Inventory value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iPageCurCnt);
			msg.Write(value.iPageMaxCnt);
			Write(msg, value.ItemList);
		}
		/// <summary>
		/// Four scalar fields come before the nested sItem, which is read by the overload matching
		/// its declared type.
		/// </summary>
		public static void Read(Message msg, out Req_Item_PutOn value)
		{
			value=new Req_Item_PutOn();
			msg.Read(out value.lEquip_UID);
			msg.Read(out value.iEquip_PID);
			msg.Read(out value.byIsEquipSlot);
			msg.Read(out value.iSlotNum);
			Read(msg, out value.sItem);
		}
		public static void Write(Message msg, Req_Item_PutOn value)
		{
			msg.Write(value.lEquip_UID);
			msg.Write(value.iEquip_PID);
			msg.Write(value.byIsEquipSlot);
			msg.Write(value.iSlotNum);
			Write(msg, value.sItem);
		}
		/// <summary>
		/// Same layout as the request with byRet at the front, so the two cannot share one reader.
		/// </summary>
		public static void Read(Message msg, out Rpy_Item_PutOn value)
		{
			value=new Rpy_Item_PutOn();
			msg.Read(out value.byRet);
			msg.Read(out value.lEquip_UID);
			msg.Read(out value.iEquip_PID);
			msg.Read(out value.byIsEquipSlot);
			msg.Read(out value.iSlotNum);
			Read(msg, out value.sItem);
		}
		/// <summary>
		/// byRet first, then the request's fields in their order.
		/// </summary>
		public static void Write(Message msg, Rpy_Item_PutOn value)
		{
			msg.Write(value.byRet);
			msg.Write(value.lEquip_UID);
			msg.Write(value.iEquip_PID);
			msg.Write(value.byIsEquipSlot);
			msg.Write(value.iSlotNum);
			Write(msg, value.sItem);
		}
		/// <summary>
		/// Three scalars: lCard_UID, iCard_PID, byEnhance.
		/// </summary>
		public static void Read(Message msg, out Req_Card_Enhance value)
		{
			value=new Req_Card_Enhance();
			msg.Read(out value.lCard_UID);
			msg.Read(out value.iCard_PID);
			msg.Read(out value.byEnhance);
		}
		public static void Write(Message msg, Req_Card_Enhance value)
		{
			msg.Write(value.lCard_UID);
			msg.Write(value.iCard_PID);
			msg.Write(value.byEnhance);
		}
		/// <summary>
		/// Reply adds byRet at the front and a trailing lstRefundItem list after the request's
		/// three fields.
		/// </summary>
		public static void Read(Message msg, out Rpy_Card_Enhance value)
		{
			value=new Rpy_Card_Enhance();
			msg.Read(out value.byRet);
			msg.Read(out value.lCard_UID);
			msg.Read(out value.iCard_PID);
			msg.Read(out value.byEnhance);
			Read(msg, out value.lstRefundItem);
		}
		public static void Write(Message msg, Rpy_Card_Enhance value)
		{
			msg.Write(value.byRet);
			msg.Write(value.lCard_UID);
			msg.Write(value.iCard_PID);
			msg.Write(value.byEnhance);
			Write(msg, value.lstRefundItem);
		}
		/// <summary>
		/// The request ends with iNeed_SummonStone_PID; the reply below has a different field set,
		/// so each pair keeps its own order.
		/// </summary>
		public static void Read(Message msg, out Req_Card_Evolution value)
		{
			value=new Req_Card_Evolution();
			msg.Read(out value.lCard_UID);
			msg.Read(out value.iCard_PID);
			msg.Read(out value.iNeed_SummonStone_PID);
		}
		public static void Write(Message msg, Req_Card_Evolution value)
		{
			msg.Write(value.lCard_UID);
			msg.Write(value.iCard_PID);
			msg.Write(value.iNeed_SummonStone_PID);
		}
		/// <summary>
		/// Seven scalar fields and no lists, so the reply has a fixed number of fields regardless
		/// of content.
		/// </summary>
		public static void Read(Message msg, out Rpy_Card_Evolution value)
		{
			value=new Rpy_Card_Evolution();
			msg.Read(out value.byRet);
			msg.Read(out value.lCard_UID);
			msg.Read(out value.iCard_PID);
			msg.Read(out value.byEvolution);
			msg.Read(out value.lSummonStone_UID);
			msg.Read(out value.iSummonStone_Qty);
			msg.Read(out value.iGold);
		}
		public static void Write(Message msg, Rpy_Card_Evolution value)
		{
			msg.Write(value.byRet);
			msg.Write(value.lCard_UID);
			msg.Write(value.iCard_PID);
			msg.Write(value.byEvolution);
			msg.Write(value.lSummonStone_UID);
			msg.Write(value.iSummonStone_Qty);
			msg.Write(value.iGold);
		}
		/// <summary>
		/// Three int fields read in order; returns true in every case.
		/// </summary>
		public static bool Read(Message msg, out SItem_Simple value)
		{
			value=new SItem_Simple();
			msg.Read(out value.iItem_PID);
			msg.Read(out value.iItem_Qty);
			msg.Read(out value.iDeltaQty);
			return true;
		}
		public static void Write(Message msg, SItem_Simple value)
		{
			msg.Write(value.iItem_PID);
			msg.Write(value.iItem_Qty);
			msg.Write(value.iDeltaQty);
		}
		/// <summary>
		/// Same count-clamped pattern as the SItem list reader: count from ReadScalar, capped at
		/// unread bytes, then one element read per iteration.
		/// </summary>
		public static void Read(Message msg, out List<SItem_Simple> value)
		{
			value=new List<SItem_Simple>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++) {
				SItem_Simple obj;
				Read(msg, out obj);
				value.Add(obj);
			}
		}
		/// <summary>
		/// Count first, then each element in list order; a null list throws at value.Count.
		/// </summary>
		public static void Write(Message msg, List<SItem_Simple> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			List<SItem_Simple>.Enumerator itr=value.GetEnumerator();
			while (itr.MoveNext()) {
				SItem_Simple target=itr.Current;
				Write(msg, target);
			}
		}
		/// <summary>
		/// The whole request body is the single iItem_PID field.
		/// </summary>
		public static void Read(Message msg, out Req_Item_Combine value)
		{
			value=new Req_Item_Combine();
			msg.Read(out value.iItem_PID);
		}
		public static void Write(Message msg, Req_Item_Combine value)
		{
			msg.Write(value.iItem_PID);
		}
		/// <summary>
		/// Six scalars, then lst_ItemSimple as a count-prefixed list of SItem_Simple entries.
		/// </summary>
		public static void Read(Message msg, out Rpy_Item_Combine value)
		{
			value=new Rpy_Item_Combine();
			msg.Read(out value.byRet);
			msg.Read(out value.lItem_UID);
			msg.Read(out value.iItem_PID);
			msg.Read(out value.iItem_Qty);
			msg.Read(out value.iNeedGold);
			msg.Read(out value.iGold);
			Read(msg, out value.lst_ItemSimple);
		}
		public static void Write(Message msg, Rpy_Item_Combine value)
		{
			msg.Write(value.byRet);
			msg.Write(value.lItem_UID);
			msg.Write(value.iItem_PID);
			msg.Write(value.iItem_Qty);
			msg.Write(value.iNeedGold);
			msg.Write(value.iGold);
			Write(msg, value.lst_ItemSimple);
		}
		/// <summary>
		/// Six scalar fields in fixed order, with no lists or nested records.
		/// </summary>
		public static void Read(Message msg, out Req_Char_SkillUp value)
		{
			value=new Req_Char_SkillUp();
			msg.Read(out value.lCard_UID);
			msg.Read(out value.iCard_PID);
			msg.Read(out value.bySkillSlot);
			msg.Read(out value.iSkill_PID);
			msg.Read(out value.iUser_SkillPoint);
			msg.Read(out value.iNeedGold);
		}
		public static void Write(Message msg, Req_Char_SkillUp value)
		{
			msg.Write(value.lCard_UID);
			msg.Write(value.iCard_PID);
			msg.Write(value.bySkillSlot);
			msg.Write(value.iSkill_PID);
			msg.Write(value.iUser_SkillPoint);
			msg.Write(value.iNeedGold);
		}
		/// <summary>
		/// Nine scalar fields; the reply has iSkill_Level and lRefillSkillPoint_NextTime, which the
		/// request lacks, so its layout differs from the request's.
		/// </summary>
		public static void Read(Message msg, out Rpy_Char_SkillUp value)
		{
			value=new Rpy_Char_SkillUp();
			msg.Read(out value.byRet);
			msg.Read(out value.lCard_UID);
			msg.Read(out value.iCard_PID);
			msg.Read(out value.bySkillSlot);
			msg.Read(out value.iSkill_PID);
			msg.Read(out value.iSkill_Level);
			msg.Read(out value.iUser_SkillPoint);
			msg.Read(out value.lRefillSkillPoint_NextTime);
			msg.Read(out value.iGold);
		}
		public static void Write(Message msg, Rpy_Char_SkillUp value)
		{
			msg.Write(value.byRet);
			msg.Write(value.lCard_UID);
			msg.Write(value.iCard_PID);
			msg.Write(value.bySkillSlot);
			msg.Write(value.iSkill_PID);
			msg.Write(value.iSkill_Level);
			msg.Write(value.iUser_SkillPoint);
			msg.Write(value.lRefillSkillPoint_NextTime);
			msg.Write(value.iGold);
		}
		/// <summary>
		/// Five scalars, then ItemList read through the list overload for its declared type.
		/// </summary>
		public static void Read(Message msg, out Req_Artifact_Enhance value)
		{
			value=new Req_Artifact_Enhance();
			msg.Read(out value.lCard_UID);
			msg.Read(out value.iCard_PID);
			msg.Read(out value.iTarget_SlotNum);
			msg.Read(out value.iItem_Target_PID);
			msg.Read(out value.byUseDia);
			Read(msg, out value.ItemList);
		}
		public static void Write(Message msg, Req_Artifact_Enhance value)
		{
			msg.Write(value.lCard_UID);
			msg.Write(value.iCard_PID);
			msg.Write(value.iTarget_SlotNum);
			msg.Write(value.iItem_Target_PID);
			msg.Write(value.byUseDia);
			Write(msg, value.ItemList);
		}
		/// <summary>
		/// The nested sItem_Target sits between scalar fields, so its byte length decides where
		/// iTarget_EnhancePoint starts; ItemList is last.
		/// </summary>
		public static void Read(Message msg, out Rpy_Artifact_Enhance value)
		{
			value=new Rpy_Artifact_Enhance();
			msg.Read(out value.byRet);
			msg.Read(out value.lCard_UID);
			msg.Read(out value.iCard_PID);
			msg.Read(out value.iTarget_SlotNum);
			Read(msg, out value.sItem_Target);
			msg.Read(out value.iTarget_EnhancePoint);
			msg.Read(out value.iGold);
			msg.Read(out value.byUseDia);
			msg.Read(out value.iDia);
			Read(msg, out value.ItemList);
		}
		/// <summary>
		/// Same order as Read, including the nested target between scalars.
		/// </summary>
		public static void Write(Message msg, Rpy_Artifact_Enhance value)
		{
			msg.Write(value.byRet);
			msg.Write(value.lCard_UID);
			msg.Write(value.iCard_PID);
			msg.Write(value.iTarget_SlotNum);
			Write(msg, value.sItem_Target);
			msg.Write(value.iTarget_EnhancePoint);
			msg.Write(value.iGold);
			msg.Write(value.byUseDia);
			msg.Write(value.iDia);
			Write(msg, value.ItemList);
		}
		/// <summary>
		/// Seven fields per product in fixed order; returns true in every case.
		/// </summary>
		public static bool Read(Message msg, out SMarket_Product value)
		{
			value=new SMarket_Product();
			msg.Read(out value.bySlotNum);
			msg.Read(out value.byIsBuy);
			msg.Read(out value.byCostType);
			msg.Read(out value.iCost);
			msg.Read(out value.byObjectType);
			msg.Read(out value.iProduct_PID);
			msg.Read(out value.iProductQty);
			return true;
		}
		public static void Write(Message msg, SMarket_Product value)
		{
			msg.Write(value.bySlotNum);
			msg.Write(value.byIsBuy);
			msg.Write(value.byCostType);
			msg.Write(value.iCost);
			msg.Write(value.byObjectType);
			msg.Write(value.iProduct_PID);
			msg.Write(value.iProductQty);
		}
		/// <summary>
		/// Count-prefixed product list, with the count capped at the unread bytes.
		/// </summary>
		public static void Read(Message msg, out List<SMarket_Product> value)
		{
			value=new List<SMarket_Product>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++) {
				SMarket_Product obj;
				Read(msg, out obj);
				value.Add(obj);
			}
		}
		public static void Write(Message msg, List<SMarket_Product> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			List<SMarket_Product>.Enumerator itr=value.GetEnumerator();
			while (itr.MoveNext()) {
				SMarket_Product target=itr.Current;
				Write(msg, target);
			}
		}
		/// <summary>
		/// Only byMarketType is sent.
		/// </summary>
		public static void Read(Message msg, out Req_MarketList value)
		{
			value=new Req_MarketList();
			msg.Read(out value.byMarketType);
		}
		public static void Write(Message msg, Req_MarketList value)
		{
			msg.Write(value.byMarketType);
		}
		/// <summary>
		/// Five scalars, then lstMarket_Product as a count-prefixed list.
		/// </summary>
		public static void Read(Message msg, out Rpy_MarketList value)
		{
			value=new Rpy_MarketList();
			msg.Read(out value.byRet);
			msg.Read(out value.byMarketType);
			msg.Read(out value.iRefresh_Cnt);
			msg.Read(out value.iNext_Refresh_Cost);
			msg.Read(out value.iNextFreshTime);
			Read(msg, out value.lstMarket_Product);
		}
		public static void Write(Message msg, Rpy_MarketList value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byMarketType);
			msg.Write(value.iRefresh_Cnt);
			msg.Write(value.iNext_Refresh_Cost);
			msg.Write(value.iNextFreshTime);
			Write(msg, value.lstMarket_Product);
		}
		/// <summary>
		/// Two fields, byCostType then iValue; returns true in every case.
		/// </summary>
		public static bool Read(Message msg, out SMarket_Value value)
		{
			value=new SMarket_Value();
			msg.Read(out value.byCostType);
			msg.Read(out value.iValue);
			return true;
		}
		public static void Write(Message msg, SMarket_Value value)
		{
			msg.Write(value.byCostType);
			msg.Write(value.iValue);
		}
		/// <summary>
		/// Three scalars: byMarketType, bySlotNum, iProduct_PID.
		/// </summary>
		public static void Read(Message msg, out Req_Market_Buy value)
		{
			value=new Req_Market_Buy();
			msg.Read(out value.byMarketType);
			msg.Read(out value.bySlotNum);
			msg.Read(out value.iProduct_PID);
		}
		public static void Write(Message msg, Req_Market_Buy value)
		{
			msg.Write(value.byMarketType);
			msg.Write(value.bySlotNum);
			msg.Write(value.iProduct_PID);
		}
		/// <summary>
		/// Ten scalar fields, then one SMarket_Value and two lists, read through the overloads for
		/// their declared types in that order.
		/// </summary>
		public static void Read(Message msg, out Rpy_Market_Buy value)
		{
			value=new Rpy_Market_Buy();
			msg.Read(out value.byRet);
			msg.Read(out value.byMarketType);
			msg.Read(out value.bySlotNum);
			msg.Read(out value.iProduct_PID);
			msg.Read(out value.byNormalChest_Cnt);
			msg.Read(out value.lChestNormal_NextTime);
			msg.Read(out value.iOverlapped_Dia);
			msg.Read(out value.byOpenContents);
			msg.Read(out value.byWarResetCnt);
			msg.Read(out value.lMonth_Cash_EndTime);
			Read(msg, out value.sMarket_Value);
			Read(msg, out value.lstItem);
			Read(msg, out value.lstCard);
		}
		/// <summary>
		/// Matches Read exactly: ten scalars, the market value, then lstItem and lstCard.
		/// </summary>
		public static void Write(Message msg, Rpy_Market_Buy value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byMarketType);
			msg.Write(value.bySlotNum);
			msg.Write(value.iProduct_PID);
			msg.Write(value.byNormalChest_Cnt);
			msg.Write(value.lChestNormal_NextTime);
			msg.Write(value.iOverlapped_Dia);
			msg.Write(value.byOpenContents);
			msg.Write(value.byWarResetCnt);
			msg.Write(value.lMonth_Cash_EndTime);
			Write(msg, value.sMarket_Value);
			Write(msg, value.lstItem);
			Write(msg, value.lstCard);
		}
		/// <summary>
		/// Two int fields read in order; returns true in every case.
		/// </summary>
		public static bool Read(Message msg, out SAppendItem value)
		{
			value=new SAppendItem();
			msg.Read(out value.iAdd_PID);
			msg.Read(out value.iAdd_Qty);
			return true;
		}
		public static void Write(Message msg, SAppendItem value)
		{
			msg.Write(value.iAdd_PID);
			msg.Write(value.iAdd_Qty);
		}
		/// <summary>
		/// Count-prefixed SAppendItem list, with the count capped at the unread bytes.
		/// </summary>
		public static void Read(Message msg, out List<SAppendItem> value)
		{
			value=new List<SAppendItem>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++) {
				SAppendItem obj;
				Read(msg, out obj);
				value.Add(obj);
			}
		}
		public static void Write(Message msg, List<SAppendItem> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			List<SAppendItem>.Enumerator itr=value.GetEnumerator();
			while (itr.MoveNext()) {
				SAppendItem target=itr.Current;
				Write(msg, target);
			}
		}
		/// <summary>
		/// Mixes scalars and three strings, then ends with the lstAppendItem list, whose own
		/// count-prefixed read consumes everything up to the next mail.
		/// </summary>
		public static bool Read(Message msg, out SMail value)
		{
			value=new SMail();
			msg.Read(out value.lMail_UID);
			msg.Read(out value.byMailType);
			msg.Read(out value.bySenderType);
			msg.Read(out value.strSenderName);
			msg.Read(out value.lSec);
			msg.Read(out value.lRemainTime);
			msg.Read(out value.byState);
			msg.Read(out value.strTitle);
			msg.Read(out value.strText);
			Read(msg, out value.lstAppendItem);
			return true;
		}
		public static void Write(Message msg, SMail value)
		{
			msg.Write(value.lMail_UID);
			msg.Write(value.byMailType);
			msg.Write(value.bySenderType);
			msg.Write(value.strSenderName);
			msg.Write(value.lSec);
			msg.Write(value.lRemainTime);
			msg.Write(value.byState);
			msg.Write(value.strTitle);
			msg.Write(value.strText);
			Write(msg, value.lstAppendItem);
		}
		/// <summary>
		/// Each SMail carries its own appended-item list, so a mail list holds nested counts; each
		/// nested cap is taken against the bytes still unread at that point, not against the whole
		/// message.
		/// </summary>
		public static void Read(Message msg, out List<SMail> value)
		{
			value=new List<SMail>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++) {
				SMail obj;
				Read(msg, out obj);
				value.Add(obj);
			}
		}
		/// <summary>
		/// Writes each mail in full, appended items included, after the outer count.
		/// </summary>
		public static void Write(Message msg, List<SMail> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			List<SMail>.Enumerator itr=value.GetEnumerator();
			while (itr.MoveNext()) {
				SMail target=itr.Current;
				Write(msg, target);
			}
		}
		/// <summary>
		/// The request body is only the iPage number.
		/// </summary>
		public static void Read(Message msg, out Req_MailList value)
		{
			value=new Req_MailList();
			msg.Read(out value.iPage);
		}
		public static void Write(Message msg, Req_MailList value)
		{
			msg.Write(value.iPage);
		}
		/// <summary>
		/// byRet, iPage and iMaxPage, then the mail list.
		/// </summary>
		public static void Read(Message msg, out Rpy_MailList value)
		{
			value=new Rpy_MailList();
			msg.Read(out value.byRet);
			msg.Read(out value.iPage);
			msg.Read(out value.iMaxPage);
			Read(msg, out value.lstMail);
		}
		public static void Write(Message msg, Rpy_MailList value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iPage);
			msg.Write(value.iMaxPage);
			Write(msg, value.lstMail);
		}
		/// <summary>
		/// Only lMail_UID is sent.
		/// </summary>
		public static void Read(Message msg, out Req_Mail_Read value)
		{
			value=new Req_Mail_Read();
			msg.Read(out value.lMail_UID);
		}
		public static void Write(Message msg, Req_Mail_Read value)
		{
			msg.Write(value.lMail_UID);
		}
		/// <summary>
		/// Reply echoes lMail_UID after byRet, with no other data.
		/// </summary>
		public static void Read(Message msg, out Rpy_Mail_Read value)
		{
			value=new Rpy_Mail_Read();
			msg.Read(out value.byRet);
			msg.Read(out value.lMail_UID);
		}
		public static void Write(Message msg, Rpy_Mail_Read value)
		{
			msg.Write(value.byRet);
			msg.Write(value.lMail_UID);
		}
		/// <summary>
		/// Two int fields, iItemPID then iQty; returns true in every case.
		/// </summary>
		public static bool Read(Message msg, out SReward_Value value)
		{
			value=new SReward_Value();
			msg.Read(out value.iItemPID);
			msg.Read(out value.iQty);
			return true;
		}
		public static void Write(Message msg, SReward_Value value)
		{
			msg.Write(value.iItemPID);
			msg.Write(value.iQty);
		}
		/// <summary>
		/// Count-prefixed SReward_Value list, with the count capped at the unread bytes.
		/// </summary>
		public static void Read(Message msg, out List<SReward_Value> value)
		{
			value=new List<SReward_Value>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++) {
				SReward_Value obj;
				Read(msg, out obj);
				value.Add(obj);
			}
		}
		public static void Write(Message msg, List<SReward_Value> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			List<SReward_Value>.Enumerator itr=value.GetEnumerator();
			while (itr.MoveNext()) {
				SReward_Value target=itr.Current;
				Write(msg, target);
			}
		}
		/// <summary>
		/// Only lMail_UID is sent.
		/// </summary>
		public static void Read(Message msg, out Req_Mail_Take value)
		{
			value=new Req_Mail_Take();
			msg.Read(out value.lMail_UID);
		}
		public static void Write(Message msg, Req_Mail_Take value)
		{
			msg.Write(value.lMail_UID);
		}
		/// <summary>
		/// byRet and lMail_UID, then three lists in order: rewards, items, cards.
		/// </summary>
		public static void Read(Message msg, out Rpy_Mail_Take value)
		{
			value=new Rpy_Mail_Take();
			msg.Read(out value.byRet);
			msg.Read(out value.lMail_UID);
			Read(msg, out value.lstRewardValue);
			Read(msg, out value.lstItem);
			Read(msg, out value.lstCard);
		}
		public static void Write(Message msg, Rpy_Mail_Take value)
		{
			msg.Write(value.byRet);
			msg.Write(value.lMail_UID);
			Write(msg, value.lstRewardValue);
			Write(msg, value.lstItem);
			Write(msg, value.lstCard);
		}
		/// <summary>
		/// Has no fields; reading consumes no bytes.
		/// </summary>
		public static void Read(Message msg, out Req_Mail_Take_All value)
		{
			value=new Req_Mail_Take_All();
		}
		public static void Write(Message msg, Req_Mail_Take_All value)
		{
		}
		/// <summary>
		/// byRet, then three lists in order: deleted mails, rewards, items.
		/// </summary>
		public static void Read(Message msg, out Rpy_Mail_Take_All value)
		{
			value=new Rpy_Mail_Take_All();
			msg.Read(out value.byRet);
			Read(msg, out value.lstDeleteMail);
			Read(msg, out value.lstRewardValue);
			Read(msg, out value.lstItem);
		}
		public static void Write(Message msg, Rpy_Mail_Take_All value)
		{
			msg.Write(value.byRet);
			Write(msg, value.lstDeleteMail);
			Write(msg, value.lstRewardValue);
			Write(msg, value.lstItem);
		}
		/// <summary>
		/// lTarget_UID then iValue; returns true in every case.
		/// </summary>
		public static bool Read(Message msg, out SValue_UID value)
		{
			value=new SValue_UID();
			msg.Read(out value.lTarget_UID);
			msg.Read(out value.iValue);
			return true;
		}
		public static void Write(Message msg, SValue_UID value)
		{
			msg.Write(value.lTarget_UID);
			msg.Write(value.iValue);
		}
		/// <summary>
		/// Count-prefixed SValue_UID list, with the count capped at the unread bytes.
		/// </summary>
		public static void Read(Message msg, out List<SValue_UID> value)
		{
			value=new List<SValue_UID>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++) {
				SValue_UID obj;
				Read(msg, out obj);
				value.Add(obj);
			}
		}
		public static void Write(Message msg, List<SValue_UID> value)
		{
			int count=value.Count;
			msg.WriteScalar(count);
			List<SValue_UID>.Enumerator itr=value.GetEnumerator();
			while (itr.MoveNext()) {
				SValue_UID target=itr.Current;
				Write(msg, target);
			}
		}
		/// <summary>
		/// lUse_Item_UID, then the target-card list.
		/// </summary>
		public static void Read(Message msg, out Req_Item_Use value)
		{
			value=new Req_Item_Use();
			msg.Read(out value.lUse_Item_UID);
			Read(msg, out value.lstTarget_Card);
		}
		public static void Write(Message msg, Req_Item_Use value)
		{
			msg.Write(value.lUse_Item_UID);
			Write(msg, value.lstTarget_Card);
		}
		/// <summary>
		/// byRet, then a nested item and three lists, each read through the overload for its
		/// declared type.
		/// </summary>
		public static void Read(Message msg, out Rpy_Item_Use value)
		{
			value=new Rpy_Item_Use();
			msg.Read(out value.byRet);
			Read(msg, out value.sItem);
			Read(msg, out value.lstTarget_Card);
			Read(msg, out value.lst_RewardItem);
			Read(msg, out value.lst_RewardCard);
		}
		public static void Write(Message msg, Rpy_Item_Use value)
		{
			msg.Write(value.byRet);
			Write(msg, value.sItem);
			Write(msg, value.lstTarget_Card);
			Write(msg, value.lst_RewardItem);
			Write(msg, value.lst_RewardCard);
		}
		/// <summary>
		/// The whole body is the single lst_SellItem list, so an empty list still writes its count.
		/// </summary>
		public static void Read(Message msg, out Req_Item_Sell value)
		{
			value=new Req_Item_Sell();
			Read(msg, out value.lst_SellItem);
		}
		public static void Write(Message msg, Req_Item_Sell value)
		{
			Write(msg, value.lst_SellItem);
		}
		/// <summary>
		/// byRet and iGold come before the list of sold items.
		/// </summary>
		public static void Read(Message msg, out Rpy_Item_Sell value)
		{
			value=new Rpy_Item_Sell();
			msg.Read(out value.byRet);
			msg.Read(out value.iGold);
			Read(msg, out value.lst_SellItem);
		}
		public static void Write(Message msg, Rpy_Item_Sell value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iGold);
			Write(msg, value.lst_SellItem);
		}
		/// <summary>
		/// Only byMarketType is sent.
		/// </summary>
		public static void Read(Message msg, out Req_Market_Refresh value)
		{
			value=new Req_Market_Refresh();
			msg.Read(out value.byMarketType);
		}
		public static void Write(Message msg, Req_Market_Refresh value)
		{
			msg.Write(value.byMarketType);
		}
		/// <summary>
		/// Carries much the same data as Rpy_MarketList but in a different order, with byMarketType
		/// after iValue and iNext_Refresh_Cost, so the two readers are not interchangeable.
		/// </summary>
		public static void Read(Message msg, out Rpy_Market_Refresh value)
		{
			value=new Rpy_Market_Refresh();
			msg.Read(out value.byRet);
			msg.Read(out value.iRefresh_Cnt);
			msg.Read(out value.iNext_Refresh_Cost);
			msg.Read(out value.iValue);
			msg.Read(out value.byMarketType);
			msg.Read(out value.iNextFreshTime);
			Read(msg, out value.lstMarket_Product);
		}
		/// <summary>
		/// Same order as the Read above, which differs from Rpy_MarketList's.
		/// </summary>
		public static void Write(Message msg, Rpy_Market_Refresh value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iRefresh_Cnt);
			msg.Write(value.iNext_Refresh_Cost);
			msg.Write(value.iValue);
			msg.Write(value.byMarketType);
			msg.Write(value.iNextFreshTime);
			Write(msg, value.lstMarket_Product);
		}
		/// <summary>
		/// Five fields per character in fixed order; returns true in every case.
		/// </summary>
		public static bool Read(Message msg, out SArenaMatchChar value)
		{
			value=new SArenaMatchChar();
			msg.Read(out value.byDeckType);
			msg.Read(out value.iChar_PID);
			msg.Read(out value.iExp);
			msg.Read(out value.byEvolution);
			msg.Read(out value.byEnhance);
			return true;
		}
		public static void Write(Message msg, SArenaMatchChar value)
		{
			msg.Write(value.byDeckType);
			msg.Write(value.iChar_PID);
			msg.Write(value.iExp);
			msg.Write(value.byEvolution);
			msg.Write(value.byEnhance);
		}
		/// <summary>
		/// Count-prefixed SArenaMatchChar list; the count is capped at the unread bytes, and each
		/// element is read in wire order.
		/// </summary>
		public static void Read(Message msg, out List<SArenaMatchChar> value)
		{
			value=new List<SArenaMatchChar>();
			int count=0;
			msg.ReadScalar(ref count);
			if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
			for(int i=0;i<count;i++) {
				SArenaMatchChar obj;
				Read(msg, out obj);
				value.Add(obj);
			}
		}
	}
} // namespace
