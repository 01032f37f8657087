/*
 * Converts game records to and from a ProudNet Message byte stream through pairs of static Read
 * and Write overloads. The compiler picks each overload from the type of the value or out
 * argument. Each Write appends fields in a fixed order, and the matching Read takes them back in
 * that same order, with no per-field tags or lengths, so both sides must list fields identically.
 * Collections travel as a count written with WriteScalar followed by each element, and nested
 * records recurse through these same overloads. The read position inside msg is the shared state:
 * each Read consumes bytes and leaves the offset where the next Read must begin.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace BrivaFen
{
    public partial class MyMarshaler: Marshaler
    {
        /// <summary>
        /// Reads a, b and c in the order Write emits them and returns true only if all three reads
        /// succeed. Because &amp;&amp; short-circuits, after the first failed read the later fields
        /// are not read and keep the values new MyClass() gave them, and the caller gets false with
        /// a partly filled value.
        /// </summary>
        public static bool Read( Message msg, out MyClass value )
        {   
            // Assigned before any read so the out parameter is set even when the first read fails
            // and the method returns early with false.
            value = new MyClass();
            
            if( msg.Read(out value.a) == true 
                && msg.Read(out value.b) == true 
                && msg.Read(out value.c) == true 
            )return true;
            
            return false;
        }
        
        /// <summary>
        /// Mirror of the Read above. The order a, b, c is the wire format, so reordering these
        /// lines without changing Read would make the reader put bytes into the wrong fields.
        /// </summary>
        public static void Write(Message msg, MyClass value )
        {
            msg.Write(value.a);
            msg.Write(value.b);
            msg.Write(value.c);
        }
        
        
        /// <summary>
        /// Reads a count written by WriteScalar, then that many Int64 values. The count comes from
        /// the stream, so it is clamped to the unread byte count (Length minus ReadOffset) before
        /// the loop. With Length 100, ReadOffset 60 and a count of 500, the loop runs 40 times, not
        /// 500. A negative count makes the loop run zero times and yields an empty list.
        /// </summary>
        public static void Read(Message msg, out List<System.Int64> value)
        {
	            
        value =  new List<System.Int64>();            
        int count = 0;
        msg.ReadScalar(ref count);
        // Capping at the remaining bytes bounds the loop and the list's growth by the size of the
        // message, whatever count the sender wrote.
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            System.Int64 element = 0;
            // The result of Read is not checked, so every loop pass adds an element whether or not
            // its read succeeded.
            msg.Read(out element);
            value.Add(element);
        }
        }
	        
	    /// <summary>
	    /// Writes the count with WriteScalar, which the list Read pairs with ReadScalar, then each
	    /// element in list order. An empty list writes only the count 0. A null list fails at
	    /// value.Count with NullReferenceException, so callers must pass a list, even if it is
	    /// empty.
	    /// </summary>
	    public static void Write(Message msg, List<System.Int64> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (System.Int64 element in value)
        {
            msg.Write(element);
        }
	    }
        
        /// <summary>
        /// Same count-prefixed layout and clamp to unread bytes as the Int64 list overload, with
        /// one Byte read per element.
        /// </summary>
        public static void Read(Message msg, out List<System.Byte> value)
        {
	            
        value =  new List<System.Byte>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            System.Byte element = 0;
            msg.Read(out element);
            value.Add(element);
        }
        }
	        
	    /// <summary>
	    /// Byte counterpart of the Int64 list Write: the count first, then the bytes in list order.
	    /// </summary>
	    public static void Write(Message msg, List<System.Byte> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (System.Byte element in value)
        {
            msg.Write(element);
        }
	    }
        
        /// <summary>
        /// Same layout and clamp as the other scalar list overloads, here for Int32 elements.
        /// </summary>
        public static void Read(Message msg, out List<System.Int32> value)
        {
	            
        value =  new List<System.Int32>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            System.Int32 element = 0;
            msg.Read(out element);
            value.Add(element);
        }
        }
	        
	    /// <summary>
	    /// Int32 elements follow the count in list order, which is the order the list Read rebuilds
	    /// them in.
	    /// </summary>
	    public static void Write(Message msg, List<System.Int32> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (System.Int32 element in value)
        {
            msg.Write(element);
        }
	    }
        
        /// <summary>
        /// Reads a count, then that many pairs, each an int key followed directly by its float
        /// value. Dictionary.Add throws ArgumentException on a duplicate key. A stream that carries
        /// the same key twice therefore aborts the read partway, with msg's offset left inside the
        /// pairs.
        /// </summary>
        public static void Read(Message msg, out Dictionary<int,float> value)
        {
            
        value = new Dictionary<int,float>();        
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            int subKey = 0;
            msg.Read(out subKey);
            float subValue = 0;
            msg.Read(out subValue);
            
            // Add is used rather than the indexer, so a repeated key throws instead of overwriting
            // the earlier value.
            value.Add(subKey, subValue);
        }
        }
	        
	    /// <summary>
	    /// Pairs are written in the dictionary's enumeration order, which is not guaranteed to be
	    /// sorted. Read does not depend on that order because it rebuilds the dictionary by key.
	    /// </summary>
	    public static void Write(Message msg, Dictionary<int,float> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (KeyValuePair<int,float> pair in value)
        {
            msg.Write(pair.Key);
            msg.Write( pair.Value);
        }
	    }
        
        /// <summary>
        /// Reads byIndex then iPID, the order Write uses. Unlike the bool-returning overloads it
        /// reports nothing, and the two read results are not checked.
        /// </summary>
        public static void Read(Message msg, out SIcon value )
        {   
            value = new SIcon();
            
            msg.Read(out value.byIndex);
            msg.Read(out value.iPID);
        }
        
        public static void Write(Message msg, SIcon value )
        {
            msg.Write(value.byIndex);
            msg.Write(value.iPID);
        }
        
        /// <summary>
        /// Count-prefixed like the scalar lists, but each element is decoded through the SIcon
        /// overload above. Any change to SIcon's field layout therefore applies to every list
        /// element.
        /// </summary>
        public static void Read(Message msg, out List<SIcon> value)
        {
	            
        value =  new List<SIcon>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            SIcon element;
            Read(msg, out element);
            value.Add(element);
        }
        }
	        
	    /// <summary>
	    /// Writes each element through Write(Message, SIcon), keeping element layout identical to
	    /// the single-record form that the list Read expects.
	    /// </summary>
	    public static void Write(Message msg, List<SIcon> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (SIcon element in value)
        {
            Write(msg, element);
        }
	    }
        
        /// <summary>
        /// Reads four fields and returns true only if all four succeed. &amp;&amp; stops at the
        /// first failure, leaving the later fields at their new TInfoT() values.
        /// </summary>
        public static bool Read( Message msg, out TInfoT value )
        {   
            value = new TInfoT();
            
            if( msg.Read(out value.bySlot) == true 
                && msg.Read(out value.level) == true 
                && msg.Read(out value.strID) == true 
                && msg.Read(out value.money) == true 
            )return true;
            
            return false;
        }
        
        public static void Write(Message msg, TInfoT value )
        {
            msg.Write(value.bySlot);
            msg.Write(value.level);
            msg.Write(value.strID);
            msg.Write(value.money);
        }
        
        /// <summary>
        /// Decodes each TInfoT inline instead of calling the bool Read above, in the same order:
        /// bySlot, level, strID, money. A list element and a single record are therefore laid out
        /// alike. Individual read results are not checked, and every element is added.
        /// </summary>
        public static void Read(Message msg, out List<TInfoT> value)
        {
	            
        value =  new List<TInfoT>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            TInfoT element = default(TInfoT);
            msg.Read(out element.bySlot);
            msg.Read(out element.level);
            msg.Read(out element.strID);
            msg.Read(out element.money);
            value.Add(element);
        }
        }
	        
	    /// <summary>
	    /// Writes the four fields inline in the same order as Write(Message, TInfoT). Keeping the
	    /// two in step keeps a list element byte-identical to a single record, which the inline
	    /// list Read relies on.
	    /// </summary>
	    public static void Write(Message msg, List<TInfoT> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (TInfoT element in value)
        {
            msg.Write(element.bySlot);
            msg.Write(element.level);
            msg.Write(element.strID);
            msg.Write(element.money);
        }
	    }
        
        /// <summary>
        /// Reads the nine header fields in the order Write below emits them. It returns true
        /// unconditionally because no individual read result is checked, so true here does not show
        /// that the bytes were present.
        /// </summary>
        public static bool Read( Message msg, out _CommonHeader value )
        {   
            value = new _CommonHeader();
            
            msg.Read(out value.iLoginVersion);
            msg.Read(out value.byPhone);
            msg.Read(out value.iChannelNo_CS);
            msg.Read(out value.iAlarm);
            msg.Read(out value.lLastLoginTime);
            msg.Read(out value.lServerTime);
            msg.Read(out value.lPacketSendTime);
            msg.Read(out value.iRmiNo);
            msg.Read(out value.iSeqNo);
            return true;
        }
        
        /// <summary>
        /// The nine fields go out in exactly the order the Read above consumes them; a field added
        /// here must be added to Read at the same position.
        /// </summary>
        public static void Write(Message msg, _CommonHeader value )
        {
            msg.Write(value.iLoginVersion);
            msg.Write(value.byPhone);
            msg.Write(value.iChannelNo_CS);
            msg.Write(value.iAlarm);
            msg.Write(value.lLastLoginTime);
            msg.Write(value.lServerTime);
            msg.Write(value.lPacketSendTime);
            msg.Write(value.iRmiNo);
            msg.Write(value.iSeqNo);
        }
        
        /// <summary>
        /// Reads byMasterType then iCheckSum, the order Write emits them, with no check on either
        /// read.
        /// </summary>
        public static void Read(Message msg, out SCheckSum value )
        {   
            value = new SCheckSum();
            
            msg.Read(out value.byMasterType);
            msg.Read(out value.iCheckSum);
        }
        
        public static void Write(Message msg, SCheckSum value )
        {
            msg.Write(value.byMasterType);
            msg.Write(value.iCheckSum);
        }
        
        /// <summary>
        /// Count-prefixed list whose elements go through the SCheckSum overload above, with the
        /// same clamp to the unread byte count.
        /// </summary>
        public static void Read(Message msg, out List<SCheckSum> value)
        {
	            
        value =  new List<SCheckSum>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            SCheckSum element;
            Read(msg, out element);
            value.Add(element);
        }
        }
	        
	    public static void Write(Message msg, List<SCheckSum> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (SCheckSum element in value)
        {
            Write(msg, element);
        }
	    }
        
        /// <summary>
        /// The record holds a single field, read through whichever overload matches the type of
        /// lstCheckSum. It always returns true, whatever that read did.
        /// </summary>
        public static bool Read( Message msg, out _CheckSum value )
        {   
            value = new _CheckSum();
            
            Read(msg, out value.lstCheckSum);
            return true;
        }
        
        /// <summary>
        /// Writes only lstCheckSum, so on the wire this record is exactly that field's encoding.
        /// </summary>
        public static void Write(Message msg, _CheckSum value )
        {
            Write(msg, value.lstCheckSum);
        }
        
        /// <summary>
        /// Reads byDeckSlotType then lUID and returns true whatever the reads did.
        /// </summary>
        public static bool Read( Message msg, out DeckSlot value )
        {   
            value = new DeckSlot();
            
            msg.Read(out value.byDeckSlotType);
            msg.Read(out value.lUID);
            return true;
        }
        
        public static void Write(Message msg, DeckSlot value )
        {
            msg.Write(value.byDeckSlotType);
            msg.Write(value.lUID);
        }
        
        /// <summary>
        /// Each element goes through the bool DeckSlot Read, whose result is discarded, so every
        /// pass adds an element.
        /// </summary>
        public static void Read(Message msg, out List<DeckSlot> value)
        {
	            
        value =  new List<DeckSlot>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            DeckSlot element;
            Read(msg, out element);
            value.Add(element);
        }
        }
	        
	    public static void Write(Message msg, List<DeckSlot> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (DeckSlot element in value)
        {
            Write(msg, element);
        }
	    }
        
        /// <summary>
        /// Ten scalar fields come first, then three fields read through their own overloads. The
        /// record's length on the wire therefore depends on those nested values, not only on its
        /// type. It returns true regardless of how the reads went.
        /// </summary>
        public static bool Read( Message msg, out SCard value )
        {   
            value = new SCard();
            
            msg.Read(out value.lCard_UID);
            msg.Read(out value.iChar_PID);
            msg.Read(out value.byCharType);
            msg.Read(out value.iDeckInfo);
            msg.Read(out value.iDeckLocationInfo);
            msg.Read(out value.byEvolution);
            msg.Read(out value.byEnhance);
            msg.Read(out value.iExp);
            msg.Read(out value.iSummonTrainExp);
            msg.Read(out value.byTrainDeckPos);
            Read(msg, out value.list_Artifact_PID);
            Read(msg, out value.list_Artifact_EnhancePoint);
            Read(msg, out value.list_Skill_Level);
            return true;
        }
        
        /// <summary>
        /// Must keep the exact field order of the Read above. The three trailing fields are written
        /// through the overloads for their types, after the ten scalars.
        /// </summary>
        public static void Write(Message msg, SCard value )
        {
            msg.Write(value.lCard_UID);
            msg.Write(value.iChar_PID);
            msg.Write(value.byCharType);
            msg.Write(value.iDeckInfo);
            msg.Write(value.iDeckLocationInfo);
            msg.Write(value.byEvolution);
            msg.Write(value.byEnhance);
            msg.Write(value.iExp);
            msg.Write(value.iSummonTrainExp);
            msg.Write(value.byTrainDeckPos);
            Write(msg, value.list_Artifact_PID);
            Write(msg, value.list_Artifact_EnhancePoint);
            Write(msg, value.list_Skill_Level);
        }
        
        /// <summary>
        /// Each element is an SCard of varying length, so the clamp to the unread byte count is
        /// only an upper bound on how many elements can follow.
        /// </summary>
        public static void Read(Message msg, out List<SCard> value)
        {
	            
        value =  new List<SCard>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            SCard element;
            Read(msg, out element);
            value.Add(element);
        }
        }
	        
	    /// <summary>
	    /// Writes the count, then each SCard through its own Write, so the element layout matches
	    /// what the list Read decodes.
	    /// </summary>
	    public static void Write(Message msg, List<SCard> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (SCard element in value)
        {
            Write(msg, element);
        }
	    }
        
        /// <summary>
        /// Reads byLoginType, byUserType, then strLoginToken in Write's order; no read result is
        /// checked.
        /// </summary>
        public static void Read(Message msg, out Req_Member_Check value )
        {   
            value = new Req_Member_Check();
            
            msg.Read(out value.byLoginType);
            msg.Read(out value.byUserType);
            msg.Read(out value.strLoginToken);
        }
        
        public static void Write(Message msg, Req_Member_Check value )
        {
            msg.Write(value.byLoginType);
            msg.Write(value.byUserType);
            msg.Write(value.strLoginToken);
        }
        
        /// <summary>
        /// Six fields in fixed order, beginning with byRet; the read results are not checked and
        /// nothing is returned.
        /// </summary>
        public static void Read(Message msg, out Rpy_Member_Check value )
        {   
            value = new Rpy_Member_Check();
            
            msg.Read(out value.byRet);
            msg.Read(out value.strUserID);
            msg.Read(out value.strNickName);
            msg.Read(out value.strCountryCode);
            msg.Read(out value.bySkipTuto);
            msg.Read(out value.bySkipNevi);
        }
        
        /// <summary>
        /// Mirror of the Read above: byRet first, then the three strings, then the two trailing
        /// byte fields.
        /// </summary>
        public static void Write(Message msg, Rpy_Member_Check value )
        {
            msg.Write(value.byRet);
            msg.Write(value.strUserID);
            msg.Write(value.strNickName);
            msg.Write(value.strCountryCode);
            msg.Write(value.bySkipTuto);
            msg.Write(value.bySkipNevi);
        }
        
        /// <summary>
        /// Reads three strings, then iCardPID, in the order the Write below uses.
        /// </summary>
        public static void Read(Message msg, out Req_User_Create value )
        {   
            value = new Req_User_Create();
            
            msg.Read(out value.strUserID);
            msg.Read(out value.strUserPassword);
            msg.Read(out value.strNickName);
            msg.Read(out value.iCardPID);
        }
        
        public static void Write(Message msg, Req_User_Create value )
        {
            msg.Write(value.strUserID);
            msg.Write(value.strUserPassword);
            msg.Write(value.strNickName);
            msg.Write(value.iCardPID);
        }
        
        /// <summary>
        /// Field order byRet, strUserID, strNickName, iCardPID must stay aligned with the Write
        /// below.
        /// </summary>
        public static void Read(Message msg, out Rpy_User_Create value )
        {   
            value = new Rpy_User_Create();
            
            msg.Read(out value.byRet);
            msg.Read(out value.strUserID);
            msg.Read(out value.strNickName);
            msg.Read(out value.iCardPID);
        }
        
        public static void Write(Message msg, Rpy_User_Create value )
        {
            msg.Write(value.byRet);
            msg.Write(value.strUserID);
            msg.Write(value.strNickName);
            msg.Write(value.iCardPID);
        }
        
        /// <summary>
        /// Reads byLoginType, strID and strPW in the order Write emits them.
        /// </summary>
        public static void Read(Message msg, out Req_Login value )
        {   
            value = new Req_Login();
            
            msg.Read(out value.byLoginType);
            msg.Read(out value.strID);
            msg.Read(out value.strPW);
        }
        
        public static void Write(Message msg, Req_Login value )
        {
            msg.Write(value.byLoginType);
            msg.Write(value.strID);
            msg.Write(value.strPW);
        }
        
        /// <summary>
        /// Two fields, byGameMode then byClear_Count, matching the Write below.
        /// </summary>
        public static void Read(Message msg, out SWeekday_Dungeon value )
        {   
            value = new SWeekday_Dungeon();
            
            msg.Read(out value.byGameMode);
            msg.Read(out value.byClear_Count);
        }
        
        public static void Write(Message msg, SWeekday_Dungeon value )
        {
            msg.Write(value.byGameMode);
            msg.Write(value.byClear_Count);
        }
        
        /// <summary>
        /// Count-prefixed list decoded element by element through the SWeekday_Dungeon Read, with
        /// the usual clamp to unread bytes.
        /// </summary>
        public static void Read(Message msg, out List<SWeekday_Dungeon> value)
        {
	            
        value =  new List<SWeekday_Dungeon>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            SWeekday_Dungeon element;
            Read(msg, out element);
            value.Add(element);
        }
        }
	        
	    public static void Write(Message msg, List<SWeekday_Dungeon> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (SWeekday_Dungeon element in value)
        {
            Write(msg, element);
        }
	    }
        
        /// <summary>
        /// Reads iStage_PID, byStar_Count and byClear_Count in Write's order.
        /// </summary>
        public static void Read(Message msg, out SStageState value )
        {   
            value = new SStageState();
            
            msg.Read(out value.iStage_PID);
            msg.Read(out value.byStar_Count);
            msg.Read(out value.byClear_Count);
        }
        
        public static void Write(Message msg, SStageState value )
        {
            msg.Write(value.iStage_PID);
            msg.Write(value.byStar_Count);
            msg.Write(value.byClear_Count);
        }
        
        /// <summary>
        /// Elements go through the SStageState Read above; a negative or oversized count is handled
        /// by the clamp and the loop bound.
        /// </summary>
        public static void Read(Message msg, out List<SStageState> value)
        {
	            
        value =  new List<SStageState>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            SStageState element;
            Read(msg, out element);
            value.Add(element);
        }
        }
	        
	    public static void Write(Message msg, List<SStageState> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (SStageState element in value)
        {
            Write(msg, element);
        }
	    }
        
        /// <summary>
        /// Decodes the nested tStateState record first through its own overload, then
        /// byResetTryCnt. The nested record's bytes therefore come before the trailing field.
        /// </summary>
        public static void Read(Message msg, out SStageState_Hero value )
        {   
            value = new SStageState_Hero();
            
            Read(msg, out value.tStateState);
            msg.Read(out value.byResetTryCnt);
        }
        
        /// <summary>
        /// Writes the nested record before byResetTryCnt, the order the Read above depends on.
        /// </summary>
        public static void Write(Message msg, SStageState_Hero value )
        {
            Write(msg, value.tStateState);
            msg.Write(value.byResetTryCnt);
        }
        
        /// <summary>
        /// Each element is a nested record plus a trailing field, decoded through the
        /// SStageState_Hero Read.
        /// </summary>
        public static void Read(Message msg, out List<SStageState_Hero> value)
        {
	            
        value =  new List<SStageState_Hero>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            SStageState_Hero element;
            Read(msg, out element);
            value.Add(element);
        }
        }
	        
	    public static void Write(Message msg, List<SStageState_Hero> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (SStageState_Hero element in value)
        {
            Write(msg, element);
        }
	    }
        
        /// <summary>
        /// Reads thirty-three scalar fields, then five more fields through the overloads for their
        /// types. The order here is the contract with the Write below. Inserting a field in one and
        /// not the other shifts every later field, and the reads past that point take the wrong
        /// bytes.
        /// </summary>
        public static void Read(Message msg, out Rpy_Login value )
        {   
            value = new Rpy_Login();
            
            msg.Read(out value.byRet);
            msg.Read(out value.byMemberCls);
            msg.Read(out value.iHostID);
            msg.Read(out value.lUserNo);
            msg.Read(out value.strNickname);
            msg.Read(out value.shWorldCode);
            msg.Read(out value.shServerCode);
            msg.Read(out value.lLastLoginTime);
            msg.Read(out value.iExp);
            msg.Read(out value.iStamina);
            msg.Read(out value.IStaminaNextTime);
            msg.Read(out value.iGold);
            msg.Read(out value.iDia);
            msg.Read(out value.iSkillPoint);
            msg.Read(out value.ISkillPoint_NextTime);
            msg.Read(out value.lServerTime);
            msg.Read(out value.iClearStage);
            msg.Read(out value.byDeckNo);
            msg.Read(out value.iArenaCoin);
            msg.Read(out value.iWarCoin);
            msg.Read(out value.lMonth_Cash_EndTime);
            msg.Read(out value.iAccureTime);
            msg.Read(out value.iCharIcon_PID);
            msg.Read(out value.iFrameIcon_PID);
            msg.Read(out value.byTestTowerTryCnt);
            msg.Read(out value.byTestTower1_FinalClear);
            msg.Read(out value.byTestTower2_FinalClear);
            msg.Read(out value.byFriendDelCnt);
            msg.Read(out value.lGuildNo);
            msg.Read(out value.lMyDonate);
            msg.Read(out value.iClearTicket);
            msg.Read(out value.lClearTicketNextTime);
            msg.Read(out value.lRaidCoin);
            Read(msg, out value.tVip);
            Read(msg, out value.list_Unique_Icon);
            Read(msg, out value.list_Frame_Icon);
            Read(msg, out value.lst_NavigationComp);
            Read(msg, out value.lst_GuildBuff);
        }
        
        /// <summary>
        /// Mirror of the Read above: the same thirty-three scalars, then tVip and the four trailing
        /// fields, in identical order.
        /// </summary>
        public static void Write(Message msg, Rpy_Login value )
        {
            msg.Write(value.byRet);
            msg.Write(value.byMemberCls);
            msg.Write(value.iHostID);
            msg.Write(value.lUserNo);
            msg.Write(value.strNickname);
            msg.Write(value.shWorldCode);
            msg.Write(value.shServerCode);
            msg.Write(value.lLastLoginTime);
            msg.Write(value.iExp);
            msg.Write(value.iStamina);
            msg.Write(value.IStaminaNextTime);
            msg.Write(value.iGold);
            msg.Write(value.iDia);
            msg.Write(value.iSkillPoint);
            msg.Write(value.ISkillPoint_NextTime);
            msg.Write(value.lServerTime);
            msg.Write(value.iClearStage);
            msg.Write(value.byDeckNo);
            msg.Write(value.iArenaCoin);
            msg.Write(value.iWarCoin);
            msg.Write(value.lMonth_Cash_EndTime);
            msg.Write(value.iAccureTime);
            msg.Write(value.iCharIcon_PID);
            msg.Write(value.iFrameIcon_PID);
            msg.Write(value.byTestTowerTryCnt);
            msg.Write(value.byTestTower1_FinalClear);
            msg.Write(value.byTestTower2_FinalClear);
            msg.Write(value.byFriendDelCnt);
            msg.Write(value.lGuildNo);
            msg.Write(value.lMyDonate);
            msg.Write(value.iClearTicket);
            msg.Write(value.lClearTicketNextTime);
            msg.Write(value.lRaidCoin);
            Write(msg, value.tVip);
            Write(msg, value.list_Unique_Icon);
            Write(msg, value.list_Frame_Icon);
            Write(msg, value.lst_NavigationComp);
            Write(msg, value.lst_GuildBuff);
        }
        /// <summary>
        /// The request carries no fields. Read only creates the value, and Write emits nothing, so
        /// this record adds no bytes to the message.
        /// </summary>
        public static void Read(Message msg, out Req_Card_List value )
        {   
            value = new Req_Card_List();
            
        }
        
        public static void Write(Message msg, Req_Card_List value )
        {
        }
        
        /// <summary>
        /// Reads the page counters iPageCurCnt and iPageMaxCnt after byRet, then CardList through
        /// the overload for its type.
        /// </summary>
        public static void Read(Message msg, out Rpy_Card_List value )
        {   
            value = new Rpy_Card_List();
            
            msg.Read(out value.byRet);
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.iPageMaxCnt);
            Read(msg, out value.CardList);
        }
        
        public static void Write(Message msg, Rpy_Card_List value )
        {
            msg.Write(value.byRet);
            msg.Write(value.iPageCurCnt);
            msg.Write(value.iPageMaxCnt);
            Write(msg, value.CardList);
        }
        
        /// <summary>
        /// Reads iItem_PID, iItem_Qty and fItem_DeltaRate, and returns true without checking any
        /// read.
        /// </summary>
        public static bool Read( Message msg, out SReward_Item value )
        {   
            value = new SReward_Item();
            
            msg.Read(out value.iItem_PID);
            msg.Read(out value.iItem_Qty);
            msg.Read(out value.fItem_DeltaRate);
            return true;
        }
        
        public static void Write(Message msg, SReward_Item value )
        {
            msg.Write(value.iItem_PID);
            msg.Write(value.iItem_Qty);
            msg.Write(value.fItem_DeltaRate);
        }
        
        /// <summary>
        /// Its Write counterpart appears later, after the SDrop_Item overloads; the two must keep
        /// the same count-then-elements layout.
        /// </summary>
        public static void Read(Message msg, out List<SReward_Item> value)
        {
	            
        value =  new List<SReward_Item>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            SReward_Item element;
            Read(msg, out element);
            value.Add(element);
        }
        }
	        
        /// <summary>
        /// Two scalar fields are followed by listReward_Item, which brings its own count prefix, so
        /// each drop item varies in length. It always returns true.
        /// </summary>
        public static bool Read( Message msg, out SDrop_Item value )
        {   
            value = new SDrop_Item();
            
            msg.Read(out value.iStep_PID);
            msg.Read(out value.bySlot);
            Read(msg, out value.listReward_Item);
            return true;
        }
        
        public static void Write(Message msg, SDrop_Item value )
        {
            msg.Write(value.iStep_PID);
            msg.Write(value.bySlot);
            Write(msg, value.listReward_Item);
        }
        
        /// <summary>
        /// Each element is an SDrop_Item that holds its own nested list. The clamp here limits only
        /// the outer count, and any inner list read through a count-prefixed overload applies its
        /// own clamp.
        /// </summary>
        public static void Read(Message msg, out List<SDrop_Item> value)
        {
	            
        value =  new List<SDrop_Item>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            SDrop_Item element;
            Read(msg, out element);
            value.Add(element);
        }
        }
	        
	    public static void Write(Message msg, List<SDrop_Item> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (SDrop_Item element in value)
        {
            Write(msg, element);
        }
	    }
        
	    /// <summary>
	    /// Counterpart of the List&lt;SReward_Item&gt; Read further up: the count, then each
	    /// element through Write(Message, SReward_Item).
	    /// </summary>
	    public static void Write(Message msg, List<SReward_Item> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (SReward_Item element in value)
        {
            Write(msg, element);
        }
	    }
        
        /// <summary>
        /// Five scalar fields, then lstDeckSlot through the overload for its type, in the order
        /// Write below emits them.
        /// </summary>
        public static void Read(Message msg, out Req_Game_Start value )
        {   
            value = new Req_Game_Start();

            msg.Read(out value.byGame_Mode);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.byDeckType);
            msg.Read(out value.lFriendUserNo);
            msg.Read(out value.lSoldierUID);
            Read(msg, out value.lstDeckSlot);
        }
        
        public static void Write(Message msg, Req_Game_Start value )
        {
            msg.Write(value.byGame_Mode);
            msg.Write(value.iStage_PID);
            msg.Write(value.byDeckType);
            msg.Write(value.lFriendUserNo);
            msg.Write(value.lSoldierUID);
            Write(msg, value.lstDeckSlot);
        }
        
        /// <summary>
        /// Eight scalar fields, then four fields read through their own overloads; none of the read
        /// results is checked.
        /// </summary>
        public static void Read(Message msg, out Rpy_Game_Start value )
        {   
            value = new Rpy_Game_Start();

            msg.Read(out value.byRet);
            msg.Read(out value.byGame_Mode);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.iStamina);
            msg.Read(out value.IStamina_NextTime);
            msg.Read(out value.iUser_Exp);
            msg.Read(out value.byDeckType);
            msg.Read(out value.byTestTowerTryCnt);
            Read(msg, out value.lstDeckSlot);
            Read(msg, out value.listDrop_Item);
            Read(msg, out value.CardList_Soldier);
            Read(msg, out value.lst_MyGuildBattleBuff);
        }
        
        /// <summary>
        /// Must match the Read above field for field, including the four trailing fields written
        /// through their own overloads.
        /// </summary>
        public static void Write(Message msg, Rpy_Game_Start value )
        {
            msg.Write(value.byRet);
            msg.Write(value.byGame_Mode);
            msg.Write(value.iStage_PID);
            msg.Write(value.iStamina);
            msg.Write(value.IStamina_NextTime);
            msg.Write(value.iUser_Exp);
            msg.Write(value.byDeckType);
            msg.Write(value.byTestTowerTryCnt);
            Write(msg, value.lstDeckSlot);
            Write(msg, value.listDrop_Item);
            Write(msg, value.CardList_Soldier);
            Write(msg, value.lst_MyGuildBattleBuff);
        }
        
        /// <summary>
        /// iReward_CheckSum is read like any other scalar in the sequence; this marshaler only
        /// copies it and computes nothing from it.
        /// </summary>
        public static void Read(Message msg, out Req_Game_Success value )
        {   
            value = new Req_Game_Success();

            msg.Read(out value.byDeckNo);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.byGameMode);
            msg.Read(out value.byStar_Count);
            msg.Read(out value.iReward_Gold);
            msg.Read(out value.iReward_CheckSum);
            Read(msg, out value.listReward_Item);
            Read(msg, out value.lstQuestClientAct);
            Read(msg, out value.lstCheckValue);
        }
        
        /// <summary>
        /// Scalar fields come first, then the three fields written through the overloads for their
        /// types, matching the Read above.
        /// </summary>
        public static void Write(Message msg, Req_Game_Success value )
        {
            msg.Write(value.byDeckNo);
            msg.Write(value.iStage_PID);
            msg.Write(value.byGameMode);
            msg.Write(value.byStar_Count);
            msg.Write(value.iReward_Gold);
            msg.Write(value.iReward_CheckSum);
            Write(msg, value.listReward_Item);
            Write(msg, value.lstQuestClientAct);
            Write(msg, value.lstCheckValue);
        }
        
        /// <summary>
        /// Seventeen scalar fields, then listItem through the overload for its type.
        /// </summary>
        public static void Read(Message msg, out Rpy_Game_Success value )
        {   
            value = new Rpy_Game_Success();

            msg.Read(out value.byRet);
            msg.Read(out value.byDeckNo);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.byGameMode);
            msg.Read(out value.byStar_Count);
            msg.Read(out value.byClear_Count);
            msg.Read(out value.byWday_Dungeon_Count);
            msg.Read(out value.iGold);
            msg.Read(out value.iUserExp);
            msg.Read(out value.iStamina);
            msg.Read(out value.IStamina_NextTime);
            msg.Read(out value.iAddCardExp);
            msg.Read(out value.lHiddenEndTime);
            msg.Read(out value.lBlackEndTime);
            msg.Read(out value.byTestTower1_FinalClear);
            msg.Read(out value.byTestTower2_FinalClear);
            msg.Read(out value.lMyGuildDonate);
            Read(msg, out value.listItem);
        }
        
        /// <summary>
        /// Seventeen scalars in the Read's order, then listItem; adding a field to only one side
        /// shifts listItem's bytes.
        /// </summary>
        public static void Write(Message msg, Rpy_Game_Success value )
        {
            msg.Write(value.byRet);
            msg.Write(value.byDeckNo);
            msg.Write(value.iStage_PID);
            msg.Write(value.byGameMode);
            msg.Write(value.byStar_Count);
            msg.Write(value.byClear_Count);
            msg.Write(value.byWday_Dungeon_Count);
            msg.Write(value.iGold);
            msg.Write(value.iUserExp);
            msg.Write(value.iStamina);
            msg.Write(value.IStamina_NextTime);
            msg.Write(value.iAddCardExp);
            msg.Write(value.lHiddenEndTime);
            msg.Write(value.lBlackEndTime);
            msg.Write(value.byTestTower1_FinalClear);
            msg.Write(value.byTestTower2_FinalClear);
            msg.Write(value.lMyGuildDonate);
            Write(msg, value.listItem);
        }
        
        /// <summary>
        /// Four scalar fields, then two fields through their own overloads, in the order Write
        /// below uses.
        /// </summary>
        public static void Read(Message msg, out Req_Game_Failure value )
        {   
            value = new Req_Game_Failure();

            msg.Read(out value.byDeckNo);
            msg.Read(out value.byGameMode);
            msg.Read(out value.byGamemodeResult);
            msg.Read(out value.iStage_PID);
            Read(msg, out value.lstQuestClientAct);
            Read(msg, out value.lstCheckValue);
        }
        
        public static void Write(Message msg, Req_Game_Failure value )
        {
            msg.Write(value.byDeckNo);
            msg.Write(value.byGameMode);
            msg.Write(value.byGamemodeResult);
            msg.Write(value.iStage_PID);
            Write(msg, value.lstQuestClientAct);
            Write(msg, value.lstCheckValue);
        }
        
        /// <summary>
        /// Six scalar fields in fixed order; nothing nested, so the record has a fixed set of
        /// reads.
        /// </summary>
        public static void Read(Message msg, out Rpy_Game_Failure value )
        {   
            value = new Rpy_Game_Failure();

            msg.Read(out value.byRet);
            msg.Read(out value.byGameMode);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.iUserExp);
            msg.Read(out value.iStamina);
            msg.Read(out value.IStaminaNextTime);
        }
        
        public static void Write(Message msg, Rpy_Game_Failure value )
        {
            msg.Write(value.byRet);
            msg.Write(value.byGameMode);
            msg.Write(value.iStage_PID);
            msg.Write(value.iUserExp);
            msg.Write(value.iStamina);
            msg.Write(value.IStaminaNextTime);
        }
        
        /// <summary>
        /// Reads lUID then iPID and returns true whatever the reads did.
        /// </summary>
        public static bool Read( Message msg, out SIID value )
        {   
            value = new SIID();
            
            msg.Read(out value.lUID);
            msg.Read(out value.iPID);
            return true;
        }
        
        public static void Write(Message msg, SIID value )
        {
            msg.Write(value.lUID);
            msg.Write(value.iPID);
        }
        
        /// <summary>
        /// Count-prefixed list whose elements go through the bool SIID Read; its return value is
        /// discarded.
        /// </summary>
        public static void Read(Message msg, out List<SIID> value)
        {
	            
        value =  new List<SIID>();            
        int count = 0;
        msg.ReadScalar(ref count);
        if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            
        for(int i=0; i<count; ++i)
        {
            SIID element;
            Read(msg, out element);
            value.Add(element);
        }
        }
	        
	    /// <summary>
	    /// Writes the count, then each SIID through Write(Message, SIID), the layout the list Read
	    /// above expects.
	    /// </summary>
	    public static void Write(Message msg, List<SIID> value)
	    {
        int count = value.Count;
        msg.WriteScalar(count);
            
        foreach (SIID element in value)
        {
            Write(msg, element);
        }
	    }
        
        /// <summary>
        /// Reads iReserve1, iReserve2 and iReserve3 in the order the Write below emits them.
        /// </summary>
        public static void Read(Message msg, out Ntf_TimeStamp value )
        {   
            value = new Ntf_TimeStamp();
            
            msg.Read(out value.iReserve1);
            msg.Read(out value.iReserve2);
            msg.Read(out value.iReserve3);
        }
        
        public static void Write(Message msg, Ntf_TimeStamp value )
        {
            msg.Write(value.iReserve1);
            msg.Write(value.iReserve2);
            msg.Write(value.iReserve3);
        }
        
        
    }
} // namespace BrivaFen
