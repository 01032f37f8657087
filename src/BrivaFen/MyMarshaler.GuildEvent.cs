/*
 * Converts guild, event, billing, receipt, ping, sync, quest and check-value records to and from a
 * Nettention.Proud Message. Each record type, and each list of them, has one static Read and Write
 * overload pair. Write appends fields in a fixed order with no names or tags, and the matching
 * Read takes them back in that same order, so the two halves of a pair define the layout together
 * and must change together. Composite records call the overloads for their nested records and
 * lists, chosen by each field's declared type. Lists travel as a scalar count followed by their
 * items, and list Reads cap that count by the message length left past ReadOffset before looping.
 */
using System.Collections.Generic;
using Nettention.Proud;

namespace BrivaFen
{
	public partial class MyMarshaler : Marshaler
	{
        /// <summary>
        /// Rebuilds a buff list from a count followed by that many items, each taken by the
        /// single-item overload in the order the list Write emitted them. A new list is always
        /// assigned before anything is read, so callers get an empty list, never null, when the
        /// count is zero.
        /// </summary>
        public static void Read(Message msg, out List<SGuild_Buff> value)
        {
            value = new List<SGuild_Buff>();

            int size = 0;
            // The count is written with WriteScalar and read back with ReadScalar; the two calls
            // are a pair. Reading it with a different call than the one that wrote it would leave
            // the read position misaligned for every field after the list.
            msg.ReadScalar(ref size);
            // Caps a count that is larger than what remains in the message, so a damaged count
            // cannot drive the loop far past the data. Example: count 500, Length 120 and
            // ReadOffset 100 leave room for at most 20, so size becomes 20. A negative count
            // passes this check unchanged, but the loop below then runs zero times and the list
            // stays empty.
            if (size > msg.Length - msg.ReadOffset) size = msg.Length - msg.ReadOffset;
            for (int i = 0; i < size; i++)
            {
                SGuild_Buff item;
                // Each item read moves the read position forward, so items must be taken strictly
                // one after another; the cap above was computed once, before any of them.
                Read(msg, out item);
                value.Add(item);
            }
        }
        /// <summary>
        /// Emits the count first and then each buff in list order, which is exactly what the list
        /// Read expects. value must not be null, because value.Count is read before anything is
        /// written. An empty list writes only the count.
        /// </summary>
        public static void Write(Message msg, List<SGuild_Buff> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (SGuild_Buff item in value)
            {
                Write(msg, item);
            }
        }

        /// <summary>
        /// Fills a guild record field by field in the order Write emits them, ending with its buff
        /// list. The object is created first because every read writes straight into one of its
        /// members. Those members are fields, not properties, since C# does not accept a property
        /// as an out argument.
        /// </summary>
        public static void Read(Message msg, out SGuild value)
        {
            value = new SGuild();
            msg.Read(out value.lGuildNo);
            msg.Read(out value.strGuildName);
            msg.Read(out value.byJoinType);
            msg.Read(out value.byJoinLimit_Level);
            msg.Read(out value.strGuildNotice);
            msg.Read(out value.iMaster_PID_CharIcon);
            msg.Read(out value.iMaster_PID_FrameIcon);
            msg.Read(out value.byLobby_Level);
            msg.Read(out value.byCurMemberCnt);
            // The buff list is last in the layout, so its count sits directly after
            // byCurMemberCnt; a reader that expects it anywhere else would take buff data as guild
            // fields.
            Read(msg, out value.lst_GuildBuff);
        }
        /// <summary>
        /// Mirror of the Read above: same ten fields in the same order, the buff list last. A new
        /// field has to be inserted at the same position in both methods or every later field is
        /// read from the wrong offset.
        /// </summary>
        public static void Write(Message msg, SGuild value)
        {
            msg.Write(value.lGuildNo);
            msg.Write(value.strGuildName);
            msg.Write(value.byJoinType);
            msg.Write(value.byJoinLimit_Level);
            msg.Write(value.strGuildNotice);
            msg.Write(value.iMaster_PID_CharIcon);
            msg.Write(value.iMaster_PID_FrameIcon);
            msg.Write(value.byLobby_Level);
            msg.Write(value.byCurMemberCnt);
            Write(msg, value.lst_GuildBuff);
        }

        /// <summary>
        /// Reads a guild list using the same count-then-items layout. Each guild item carries its
        /// own nested buff list with a count of its own, so one entry can take many bytes.
        /// </summary>
        public static void Read(Message msg, out List<SGuild> value)
        {
            value = new List<SGuild>();

            int size = 0;
            msg.ReadScalar(ref size);
            // The cap compares an item count with the remaining length, so it only bounds how many
            // times the loop runs; it says nothing about how many bytes each guild and its buffs
            // will consume.
            if (size > msg.Length - msg.ReadOffset) size = msg.Length - msg.ReadOffset;
            for (int i = 0; i < size; i++)
            {
                SGuild item;
                Read(msg, out item);
                value.Add(item);
            }
        }
        /// <summary>
        /// Writes the count and then each guild, buff list included, in list order; a null list
        /// fails at value.Count before anything reaches the message.
        /// </summary>
        public static void Write(Message msg, List<SGuild> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (SGuild item in value)
            {
                Write(msg, item);
            }
        }

        /// <summary>
        /// Reads the embedded guild block first through its own overload and then the
        /// member-specific fields. The guild part therefore has the exact layout of a standalone
        /// guild record, buff list included, and the donation and level fields begin only after the
        /// nested buff list ends.
        /// </summary>
        public static void Read(Message msg, out SMyGuild value)
        {
            value = new SMyGuild();
            // The SGuild overload is chosen here by the declared type of sGuild. It reads all
            // guild fields plus the capped buff list before lGuildDonate is touched.
            Read(msg , out value.sGuild);
            msg.Read(out value.lGuildDonate);
            msg.Read(out value.lGuildDonate_Today);
            msg.Read(out value.bySkillRoom_Level);
            msg.Read(out value.byShop_Level);
            msg.Read(out value.byMemberType);
            msg.Read(out value.lJoin_Time);
            msg.Read(out value.lQuit_Time);
            msg.Read(out value.byDonate_TryCnt);
            msg.Read(out value.lSum_MyDonate);
            msg.Read(out value.iBuffSkillPoint);
            msg.Read(out value.iBuffSkillPoint_Used);
        }
        /// <summary>
        /// Writes the guild block first, then the eleven member-specific fields, keeping the layout
        /// identical to the Read above.
        /// </summary>
        public static void Write(Message msg, SMyGuild value)
        {
            Write(msg, value.sGuild);
            msg.Write(value.lGuildDonate);
            msg.Write(value.lGuildDonate_Today);
            msg.Write(value.bySkillRoom_Level);
            msg.Write(value.byShop_Level);
            msg.Write(value.byMemberType);
            msg.Write(value.lJoin_Time);
            msg.Write(value.lQuit_Time);
            msg.Write(value.byDonate_TryCnt);
            msg.Write(value.lSum_MyDonate);
            msg.Write(value.iBuffSkillPoint);
            msg.Write(value.iBuffSkillPoint_Used);
        }

        /// <summary>
        /// Reads a list of my-guild records, each one holding a full guild block with its buff
        /// list, using the shared capped count.
        /// </summary>
        public static void Read(Message msg, out List<SMyGuild> value)
        {
            value = new List<SMyGuild>();

            int size = 0;
            msg.ReadScalar(ref size);
            if (size > msg.Length - msg.ReadOffset) size = msg.Length - msg.ReadOffset;
            for (int i = 0; i < size; i++)
            {
                SMyGuild item;
                Read(msg, out item);
                value.Add(item);
            }
        }
        /// <summary>
        /// Writes the count and then each my-guild record, nested guild and buffs included.
        /// </summary>
        public static void Write(Message msg, List<SMyGuild> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (SMyGuild item in value)
            {
                Write(msg, item);
            }
        }

        /// <summary>
        /// Reads one member record, nine scalar and string fields in the order Write emits them,
        /// with no nested lists.
        /// </summary>
        public static void Read(Message msg, out SGuildMember value)
        {
            value = new SGuildMember();
            msg.Read(out value.lUserNo);
            msg.Read(out value.strUserName);
            msg.Read(out value.byUserLevel);
            msg.Read(out value.iPID_CharIcon);
            msg.Read(out value.iPID_FrameIcon);
            msg.Read(out value.byMemberType);
            msg.Read(out value.lLogin_Time);
            msg.Read(out value.lSum_MyDonate);
            msg.Read(out value.iTotal_Donate_TryCnt);
        }
        /// <summary>
        /// Mirror of the member Read; the two field orders must stay identical.
        /// </summary>
        public static void Write(Message msg, SGuildMember value)
        {
            msg.Write(value.lUserNo);
            msg.Write(value.strUserName);
            msg.Write(value.byUserLevel);
            msg.Write(value.iPID_CharIcon);
            msg.Write(value.iPID_FrameIcon);
            msg.Write(value.byMemberType);
            msg.Write(value.lLogin_Time);
            msg.Write(value.lSum_MyDonate);
            msg.Write(value.iTotal_Donate_TryCnt);
        }

        /// <summary>
        /// Reads a member list: capped count, then each member through the single-member overload.
        /// </summary>
        public static void Read(Message msg, out List<SGuildMember> value)
        {
            value = new List<SGuildMember>();

            int size = 0;
            msg.ReadScalar(ref size);
            if (size > msg.Length - msg.ReadOffset) size = msg.Length - msg.ReadOffset;
            for (int i = 0; i < size; i++)
            {
                SGuildMember item;
                Read(msg, out item);
                value.Add(item);
            }
        }
        /// <summary>
        /// Writes the member count and then each member in list order.
        /// </summary>
        public static void Write(Message msg, List<SGuildMember> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (SGuildMember item in value)
            {
                Write(msg, item);
            }
        }

        /// <summary>
        /// The request body is the page value alone.
        /// </summary>
        public static void Read(Message msg, out Req_Guild_List value)
        {
            value = new Req_Guild_List();
            msg.Read(out value.iPage);
        }
        public static void Write(Message msg, Req_Guild_List value)
        {
            msg.Write(value.iPage);
        }

        /// <summary>
        /// Reply layout: byRet, lEnd_Time and iPage, then the guild list. Each listed guild brings
        /// its own buff list, so the reply length grows with both guilds and buffs.
        /// </summary>
        public static void Read(Message msg, out Rpy_Guild_List value)
        {
            value = new Rpy_Guild_List();
            msg.Read(out value.byRet);
            msg.Read(out value.lEnd_Time);
            msg.Read(out value.iPage);
            Read(msg, out value.lstGuild);
        }
        /// <summary>
        /// Writes the three scalars before the guild list, matching the order the Read expects.
        /// </summary>
        public static void Write(Message msg, Rpy_Guild_List value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lEnd_Time);
            msg.Write(value.iPage);
            Write(msg, value.lstGuild);
        }

        /// <summary>
        /// The search request carries only the guild name string.
        /// </summary>
        public static void Read(Message msg, out Req_Guild_Search value)
        {
            value = new Req_Guild_Search();
            msg.Read(out value.strGuildName);
        }
        public static void Write(Message msg, Req_Guild_Search value)
        {
            msg.Write(value.strGuildName);
        }

        /// <summary>
        /// Search reply: result byte, then a guild list in the same layout as the list reply.
        /// </summary>
        public static void Read(Message msg, out Rpy_Guild_Search value)
        {
            value = new Rpy_Guild_Search();
            msg.Read(out value.byRet);
            Read(msg, out value.lstGuild);
        }
        public static void Write(Message msg, Rpy_Guild_Search value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lstGuild);
        }

        /// <summary>
        /// The create request carries only the guild name string.
        /// </summary>
        public static void Read(Message msg, out Req_Guild_Create value)
        {
            value = new Req_Guild_Create();
            msg.Read(out value.strGuildName);
        }
        public static void Write(Message msg, Req_Guild_Create value)
        {
            msg.Write(value.strGuildName);
        }

        /// <summary>
        /// The my-guild block sits between lMyDonate and iDia. iDia and iGold are therefore read
        /// only after the whole nested guild and its buff list. Example: byRet, lMyDonate, guild
        /// fields, buff count 2 and two buffs, then the guild-member fields, then iDia and iGold.
        /// </summary>
        public static void Read(Message msg, out Rpy_Guild_Create value)
        {
            value = new Rpy_Guild_Create();
            msg.Read(out value.byRet);
            msg.Read(out value.lMyDonate);
            Read(msg, out value.sMyGuild);
            msg.Read(out value.iDia);
            msg.Read(out value.iGold);
        }
        /// <summary>
        /// Writes the same five parts in the same order, the nested block through its own overload.
        /// </summary>
        public static void Write(Message msg, Rpy_Guild_Create value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lMyDonate);
            Write(msg, value.sMyGuild);
            msg.Write(value.iDia);
            msg.Write(value.iGold);
        }

        /// <summary>
        /// The join request carries only the guild number.
        /// </summary>
        public static void Read(Message msg, out Req_Guild_Join value)
        {
            value = new Req_Guild_Join();
            msg.Read(out value.lGuildNo);
        }
        public static void Write(Message msg, Req_Guild_Join value)
        {
            msg.Write(value.lGuildNo);
        }

        /// <summary>
        /// Join reply: result, lMyDonate, then the full my-guild block.
        /// </summary>
        public static void Read(Message msg, out Rpy_Guild_Join value)
        {
            value = new Rpy_Guild_Join();
            msg.Read(out value.byRet);
            msg.Read(out value.lMyDonate);
            Read(msg, out value.sMyGuild);
        }
        public static void Write(Message msg, Rpy_Guild_Join value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lMyDonate);
            Write(msg, value.sMyGuild);
        }

        /// <summary>
        /// The quit request carries only the guild number.
        /// </summary>
        public static void Read(Message msg, out Req_Guild_Quit value)
        {
            value = new Req_Guild_Quit();
            msg.Read(out value.lGuildNo);
        }
        public static void Write(Message msg, Req_Guild_Quit value)
        {
            msg.Write(value.lGuildNo);
        }

        /// <summary>
        /// The quit reply carries only the result byte.
        /// </summary>
        public static void Read(Message msg, out Rpy_Guild_Quit value)
        {
            value = new Rpy_Guild_Quit();
            msg.Read(out value.byRet);
        }
        public static void Write(Message msg, Rpy_Guild_Quit value)
        {
            msg.Write(value.byRet);
        }

        /// <summary>
        /// This request has no body. Read only creates the object and Write adds nothing, so no
        /// bytes are read from or written to msg for it.
        /// </summary>
        public static void Read(Message msg, out Req_Guild_My_Guild_Info value)
        {
            value = new Req_Guild_My_Guild_Info();
        }
        public static void Write(Message msg, Req_Guild_My_Guild_Info value)
        {
            
        }

        /// <summary>
        /// Reads three scalars, then the my-guild block, then the member list. The member list
        /// comes last, so its count follows the whole nested guild and its buffs.
        /// </summary>
        public static void Read(Message msg, out Rpy_Guild_My_Guild_Info value)
        {
            value = new Rpy_Guild_My_Guild_Info();
            msg.Read(out value.byRet);
            msg.Read(out value.lMyDonate);
            msg.Read(out value.byGuildDonateTryCnt);
            Read(msg, out value.sMyGuild);
            Read(msg, out value.lstGuildMember);
        }
        /// <summary>
        /// Same order as the Read: scalars, my-guild block, member list.
        /// </summary>
        public static void Write(Message msg, Rpy_Guild_My_Guild_Info value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lMyDonate);
            msg.Write(value.byGuildDonateTryCnt);
            Write(msg, value.sMyGuild);
            Write(msg, value.lstGuildMember);
        }

        /// <summary>
        /// All five fields are always read and written, strGuildNotice included, whatever
        /// byManageType holds. There is no branch on the manage type in either direction, so the
        /// layout is the same for every kind of manage request.
        /// </summary>
        public static void Read(Message msg, out Req_Guild_Manage value)
        {
            value = new Req_Guild_Manage();
            msg.Read(out value.lGuildNo);
            msg.Read(out value.byManageType);
            msg.Read(out value.lUserNo);
            msg.Read(out value.iManageVal);
            msg.Read(out value.strGuildNotice);
        }
        public static void Write(Message msg, Req_Guild_Manage value)
        {
            msg.Write(value.lGuildNo);
            msg.Write(value.byManageType);
            msg.Write(value.lUserNo);
            msg.Write(value.iManageVal);
            msg.Write(value.strGuildNotice);
        }

        /// <summary>
        /// After the seven scalars, tMember and sGuild are read through the overloads matching
        /// their declared types, member first and guild second. Write keeps that order; swapping
        /// them on one side only would misread both.
        /// </summary>
        public static void Read(Message msg, out Rpy_Guild_Manage value)
        {
            value = new Rpy_Guild_Manage();
            msg.Read(out value.byRet);
            msg.Read(out value.byManageType);
            msg.Read(out value.lUserNo);
            msg.Read(out value.lQuitTime);
            msg.Read(out value.iGuild_BuffPoint);
            msg.Read(out value.iGuild_Used_BuffPoint);
            msg.Read(out value.lGuildDonate);
            Read(msg, out value.tMember);
            Read(msg, out value.sGuild);
        }
        /// <summary>
        /// Writes the scalars, then tMember, then sGuild, mirroring the Read.
        /// </summary>
        public static void Write(Message msg, Rpy_Guild_Manage value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byManageType);
            msg.Write(value.lUserNo);
            msg.Write(value.lQuitTime);
            msg.Write(value.iGuild_BuffPoint);
            msg.Write(value.iGuild_Used_BuffPoint);
            msg.Write(value.lGuildDonate);
            Write(msg, value.tMember);
            Write(msg, value.sGuild);
        }

        /// <summary>
        /// The donate request is the guild number followed by the donate type.
        /// </summary>
        public static void Read(Message msg, out Req_Guild_Donate value)
        {
            value = new Req_Guild_Donate();
            msg.Read(out value.lGuildNo);
            msg.Read(out value.byDonateType);
        }
        public static void Write(Message msg, Req_Guild_Donate value)
        {
            msg.Write(value.lGuildNo);
            msg.Write(value.byDonateType);
        }

        /// <summary>
        /// Reads nine scalar fields in Write's order; this reply has no nested records or lists.
        /// </summary>
        public static void Read(Message msg, out Rpy_Guild_Donate value)
        {
            value = new Rpy_Guild_Donate();
            msg.Read(out value.byRet);
            msg.Read(out value.lGuildNo);
            msg.Read(out value.lGuildDonate);
            msg.Read(out value.lGuildTodayDonate);
            msg.Read(out value.iGold);
            msg.Read(out value.lMyDonate);
            msg.Read(out value.byDonateTryCnt);
            msg.Read(out value.iTotal_DonateTryCnt);
            msg.Read(out value.lMemberSumDonate);
        }
        /// <summary>
        /// Mirror of the donate reply Read.
        /// </summary>
        public static void Write(Message msg, Rpy_Guild_Donate value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lGuildNo);
            msg.Write(value.lGuildDonate);
            msg.Write(value.lGuildTodayDonate);
            msg.Write(value.iGold);
            msg.Write(value.lMyDonate);
            msg.Write(value.byDonateTryCnt);
            msg.Write(value.iTotal_DonateTryCnt);
            msg.Write(value.lMemberSumDonate);
        }

        /// <summary>
        /// The level-up request carries only the level type.
        /// </summary>
        public static void Read(Message msg, out Req_Guild_Levelup value)
        {
            value = new Req_Guild_Levelup();
            msg.Read(out value.byLevelType);
        }
        public static void Write(Message msg, Req_Guild_Levelup value)
        {
            msg.Write(value.byLevelType);
        }

        /// <summary>
        /// Level-up reply: result, lMyDonate, then the full my-guild block with its nested guild
        /// and buffs.
        /// </summary>
        public static void Read(Message msg, out Rpy_Guild_Levelup value)
        {
            value = new Rpy_Guild_Levelup();
            msg.Read(out value.byRet);
            msg.Read(out value.lMyDonate);
            Read(msg, out value.sMyGuild);
        }
        public static void Write(Message msg, Rpy_Guild_Levelup value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lMyDonate);
            Write(msg, value.sMyGuild);
        }

        /// <summary>
        /// Reads one log entry. The reserve fields are always read and written like any other
        /// field, so they take space in every entry.
        /// </summary>
        public static void Read(Message msg, out SGuildLog value)
        {
            value = new SGuildLog();
            msg.Read(out value.byManageType);
            msg.Read(out value.byMemberType);
            msg.Read(out value.strUserName);
            msg.Read(out value.lLogDate);
            msg.Read(out value.strReserve);
            msg.Read(out value.iReserve);
        }
        /// <summary>
        /// Writes the six log fields in the order the Read expects.
        /// </summary>
        public static void Write(Message msg, SGuildLog value)
        {
            msg.Write(value.byManageType);
            msg.Write(value.byMemberType);
            msg.Write(value.strUserName);
            msg.Write(value.lLogDate);
            msg.Write(value.strReserve);
            msg.Write(value.iReserve);
        }

        /// <summary>
        /// Reads a log list using the shared capped count.
        /// </summary>
        public static void Read(Message msg, out List<SGuildLog> value)
        {
            value = new List<SGuildLog>();

            int size = 0;
            msg.ReadScalar(ref size);
            if (size > msg.Length - msg.ReadOffset) size = msg.Length - msg.ReadOffset;
            for (int i = 0; i < size; i++)
            {
                SGuildLog item;
                Read(msg, out item);
                value.Add(item);
            }
        }
        /// <summary>
        /// Writes the log count and then each entry in list order.
        /// </summary>
        public static void Write(Message msg, List<SGuildLog> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (SGuildLog item in value)
            {
                Write(msg, item);
            }
        }

        /// <summary>
        /// The log request carries only iPageCurCnt.
        /// </summary>
        public static void Read(Message msg, out Req_Guild_Log value)
        {
            value = new Req_Guild_Log();
            msg.Read(out value.iPageCurCnt);
        }
        public static void Write(Message msg, Req_Guild_Log value)
        {
            msg.Write(value.iPageCurCnt);
        }

        /// <summary>
        /// The page counter appears in both request and reply. The reply adds iPageMaxCnt before
        /// the log list, so the list count comes after both page values.
        /// </summary>
        public static void Read(Message msg, out Rpy_Guild_Log value)
        {
            value = new Rpy_Guild_Log();
            msg.Read(out value.byRet);
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.iPageMaxCnt);
            Read(msg, out value.lstGuildLog);
        }
        public static void Write(Message msg, Rpy_Guild_Log value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iPageCurCnt);
            msg.Write(value.iPageMaxCnt);
            Write(msg, value.lstGuildLog);
        }

        /// <summary>
        /// Reads one activity record: user number, then donation.
        /// </summary>
        public static void Read(Message msg, out SMemberActivity value)
        {
            value = new SMemberActivity();
            msg.Read(out value.lUserNo);
            msg.Read(out value.lDonate);
        }
        public static void Write(Message msg, SMemberActivity value)
        {
            msg.Write(value.lUserNo);
            msg.Write(value.lDonate);
        }

        /// <summary>
        /// Reads an activity list using the same capped count and per-item loop as the other lists.
        /// </summary>
        public static void Read(Message msg, out List<SMemberActivity> value)
        {
            value = new List<SMemberActivity>();

            int size = 0;
            msg.ReadScalar(ref size);
            if (size > msg.Length - msg.ReadOffset) size = msg.Length - msg.ReadOffset;
            for (int i = 0; i < size; i++)
            {
                SMemberActivity item;
                Read(msg, out item);
                value.Add(item);
            }
        }
        /// <summary>
        /// Writes the activity count and then each record in list order.
        /// </summary>
        public static void Write(Message msg, List<SMemberActivity> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (SMemberActivity item in value)
            {
                Write(msg, item);
            }
        }

        /// <summary>
        /// An empty request: nothing is read from or written to msg.
        /// </summary>
        public static void Read(Message msg, out Req_Guild_Activity_List value)
        {
            value = new Req_Guild_Activity_List();
        }
        public static void Write(Message msg, Req_Guild_Activity_List value)
        {

        }

        /// <summary>
        /// lstGuildLog is read by the overload for its declared type, immediately after byRet.
        /// </summary>
        public static void Read(Message msg, out Rpy_Guild_Activity_List value)
        {
            value = new Rpy_Guild_Activity_List();
            msg.Read(out value.byRet);
            Read(msg, out value.lstGuildLog);
        }
        public static void Write(Message msg, Rpy_Guild_Activity_List value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lstGuildLog);
        }

        /// <summary>
        /// The billing check request carries only the product id.
        /// </summary>
        public static void Read(Message msg, out Req_Billing_Check value)
        {
            value = new Req_Billing_Check();
            msg.Read(out value.iProductPID);
        }
        public static void Write(Message msg, Req_Billing_Check value)
        {
            msg.Write(value.iProductPID);
        }

        /// <summary>
        /// Billing check reply: result byte, then the payload string.
        /// </summary>
        public static void Read(Message msg, out Rpy_Billing_Check value)
        {
            value = new Rpy_Billing_Check();
            msg.Read(out value.byRet);
            msg.Read(out value.szDevelopPayload);
        }
        public static void Write(Message msg, Rpy_Billing_Check value)
        {
            msg.Write(value.byRet);
            msg.Write(value.szDevelopPayload);
        }

        /// <summary>
        /// Reads nine receipt fields in Write's order. The string fields pass through unchanged and
        /// no check is done here on any of them.
        /// </summary>
        public static void Read(Message msg, out Req_Verify_Receipt value)
        {
            value = new Req_Verify_Receipt();
            msg.Read(out value.byStoreType);
            msg.Read(out value.iProductPID);
            msg.Read(out value.szOrderID);
            msg.Read(out value.szPackageName);
            msg.Read(out value.szProductID);
            msg.Read(out value.szPurchaseToken);
            msg.Read(out value.szDevelopPayload);
            msg.Read(out value.lPurchaseTime);
            msg.Read(out value.iPurchaseState);
        }
        public static void Write(Message msg, Req_Verify_Receipt value)
        {
            msg.Write(value.byStoreType);
            msg.Write(value.iProductPID);
            msg.Write(value.szOrderID);
            msg.Write(value.szPackageName);
            msg.Write(value.szProductID);
            msg.Write(value.szPurchaseToken);
            msg.Write(value.szDevelopPayload);
            msg.Write(value.lPurchaseTime);
            msg.Write(value.iPurchaseState);
        }

        /// <summary>
        /// Each field goes through the Read overload for its own declared type. Changing a field's
        /// type therefore changes its bytes on the wire, and both peers must change together.
        /// </summary>
        public static void Read(Message msg, out Rpy_Verify_Receipt value)
        {
            value = new Rpy_Verify_Receipt();
            msg.Read(out value.iRet);
            msg.Read(out value.iProductPID);
            msg.Read(out value.iDia);
            msg.Read(out value.iOverlapped_Dia);
            msg.Read(out value.byOpenContents);
            msg.Read(out value.byWarResetCount);
            msg.Read(out value.lMonth_Cash_EndTime);
        }
        /// <summary>
        /// Mirror of the receipt reply Read, iRet first.
        /// </summary>
        public static void Write(Message msg, Rpy_Verify_Receipt value)
        {
            msg.Write(value.iRet);
            msg.Write(value.iProductPID);
            msg.Write(value.iDia);
            msg.Write(value.iOverlapped_Dia);
            msg.Write(value.byOpenContents);
            msg.Write(value.byWarResetCount);
            msg.Write(value.lMonth_Cash_EndTime);
        }

        /// <summary>
        /// The ping request has no body; Read only creates the object.
        /// </summary>
        public static void Read(Message msg, out Req_Ping value)
        {
            value = new Req_Ping();
        }
        public static void Write(Message msg, Req_Ping value)
        {

        }

        /// <summary>
        /// The ping reply has no body either; Write adds nothing to msg.
        /// </summary>
        public static void Read(Message msg, out Rpy_Ping value)
        {
            value = new Rpy_Ping();
        }
        public static void Write(Message msg, Rpy_Ping value)
        {

        }

        /// <summary>
        /// Reads one reward value: object type, id, quantity.
        /// </summary>
        public static void Read(Message msg, out SEvent_Reward_Value value)
        {
            value = new SEvent_Reward_Value();
            msg.Read(out value.byObj_Type);
            msg.Read(out value.iPID);
            msg.Read(out value.iQty);
        }
        public static void Write(Message msg, SEvent_Reward_Value value)
        {
            msg.Write(value.byObj_Type);
            msg.Write(value.iPID);
            msg.Write(value.iQty);
        }

        /// <summary>
        /// Reads a reward-value list using the shared capped count.
        /// </summary>
        public static void Read(Message msg, out List<SEvent_Reward_Value> value)
        {
            value = new List<SEvent_Reward_Value>();

            int size = 0;
            msg.ReadScalar(ref size);
            if (size > msg.Length - msg.ReadOffset) size = msg.Length - msg.ReadOffset;
            for (int i = 0; i < size; i++)
            {
                SEvent_Reward_Value item;
                Read(msg, out item);
                value.Add(item);
            }
        }
        /// <summary>
        /// Writes the count and then each reward value.
        /// </summary>
        public static void Write(Message msg, List<SEvent_Reward_Value> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (SEvent_Reward_Value item in value)
            {
                Write(msg, item);
            }
        }

        /// <summary>
        /// Each reward entry reads three scalars and then its own list of reward values.
        /// </summary>
        public static void Read(Message msg, out SEvent_Reward value)
        {
            value = new SEvent_Reward();
            msg.Read(out value.bySubType_Index);
            msg.Read(out value.iSubType);
            msg.Read(out value.byIsReward);
            Read(msg, out value.lstReward_Value);
        }
        public static void Write(Message msg, SEvent_Reward value)
        {
            msg.Write(value.bySubType_Index);
            msg.Write(value.iSubType);
            msg.Write(value.byIsReward);
            Write(msg, value.lstReward_Value);
        }

        /// <summary>
        /// Reads a reward list. Each entry holds a value list, so every entry has a count of its
        /// own on the wire.
        /// </summary>
        public static void Read(Message msg, out List<SEvent_Reward> value)
        {
            value = new List<SEvent_Reward>();

            int size = 0;
            msg.ReadScalar(ref size);
            if (size > msg.Length - msg.ReadOffset) size = msg.Length - msg.ReadOffset;
            for (int i = 0; i < size; i++)
            {
                SEvent_Reward item;
                Read(msg, out item);
                value.Add(item);
            }
        }
        /// <summary>
        /// Writes the count and then each reward entry with its value list.
        /// </summary>
        public static void Write(Message msg, List<SEvent_Reward> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (SEvent_Reward item in value)
            {
                Write(msg, item);
            }
        }

        /// <summary>
        /// An event reads seven scalars and then a reward list whose entries each hold a value
        /// list. That gives two levels of nested counts, each capped independently when read.
        /// </summary>
        public static void Read(Message msg, out SEvent value)
        {
            value = new SEvent();
            msg.Read(out value.iPID);
            msg.Read(out value.byEventType);
            msg.Read(out value.lStartTime);
            msg.Read(out value.lEndTime);
            msg.Read(out value.lLast_Update_Time);
            msg.Read(out value.byState);
            msg.Read(out value.iEventValue);
            Read(msg, out value.lstEventReward);
        }
        /// <summary>
        /// Mirror of the event Read; the reward list must stay last.
        /// </summary>
        public static void Write(Message msg, SEvent value)
        {
            msg.Write(value.iPID);
            msg.Write(value.byEventType);
            msg.Write(value.lStartTime);
            msg.Write(value.lEndTime);
            msg.Write(value.lLast_Update_Time);
            msg.Write(value.byState);
            msg.Write(value.iEventValue);
            Write(msg, value.lstEventReward);
        }

        /// <summary>
        /// Reads an event list. Every count below it, for rewards and for values, is capped on its
        /// own against the remaining length.
        /// </summary>
        public static void Read(Message msg, out List<SEvent> value)
        {
            value = new List<SEvent>();

            int size = 0;
            msg.ReadScalar(ref size);
            if (size > msg.Length - msg.ReadOffset) size = msg.Length - msg.ReadOffset;
            for (int i = 0; i < size; i++)
            {
                SEvent item;
                Read(msg, out item);
                value.Add(item);
            }
        }
        /// <summary>
        /// Writes the event count and then each event with all its nested lists.
        /// </summary>
        public static void Write(Message msg, List<SEvent> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (SEvent item in value)
            {
                Write(msg, item);
            }
        }

        /// <summary>
        /// An empty request: nothing is read from or written to msg.
        /// </summary>
        public static void Read(Message msg, out Req_Event_List value)
        {
            value = new Req_Event_List();
        }
        public static void Write(Message msg, Req_Event_List value)
        {

        }

        /// <summary>
        /// Event list reply: result, iAccureTime and the attendance value, then the event list.
        /// </summary>
        public static void Read(Message msg, out Rpy_Event_List value)
        {
            value = new Rpy_Event_List();
            msg.Read(out value.byRet);
            msg.Read(out value.iAccureTime);
            msg.Read(out value.iCurMonth_Char_AttendanceReward);
            Read(msg, out value.lstEvent);
        }
        public static void Write(Message msg, Rpy_Event_List value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iAccureTime);
            msg.Write(value.iCurMonth_Char_AttendanceReward);
            Write(msg, value.lstEvent);
        }

        /// <summary>
        /// The read request carries only the event id.
        /// </summary>
        public static void Read(Message msg, out Req_Event_Read value)
        {
            value = new Req_Event_Read();
            msg.Read(out value.iPID);
        }
        public static void Write(Message msg, Req_Event_Read value)
        {
            msg.Write(value.iPID);
        }

        /// <summary>
        /// The read reply echoes the event id after the result byte.
        /// </summary>
        public static void Read(Message msg, out Rpy_Event_Read value)
        {
            value = new Rpy_Event_Read();
            msg.Read(out value.byRet);
            msg.Read(out value.iPID);
        }
        public static void Write(Message msg, Rpy_Event_Read value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iPID);
        }

        /// <summary>
        /// The reward request is the event id followed by the sub-type index.
        /// </summary>
        public static void Read(Message msg, out Req_Event_Reward value)
        {
            value = new Req_Event_Reward();
            msg.Read(out value.iPID);
            msg.Read(out value.bySubType_Index);
        }
        public static void Write(Message msg, Req_Event_Reward value)
        {
            msg.Write(value.iPID);
            msg.Write(value.bySubType_Index);
        }

        /// <summary>
        /// lstItem is read through the overload for its declared type, after bySubType_Index.
        /// </summary>
        public static void Read(Message msg, out Rpy_Event_Reward value)
        {
            value = new Rpy_Event_Reward();
            msg.Read(out value.byRet);
            msg.Read(out value.iPID);
            msg.Read(out value.bySubType_Index);
            Read(msg, out value.lstItem);
        }
        public static void Write(Message msg, Rpy_Event_Reward value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iPID);
            msg.Write(value.bySubType_Index);
            Write(msg, value.lstItem);
        }

        /// <summary>
        /// The sync request carries only the sync type.
        /// </summary>
        public static void Read(Message msg, out Req_C2S_Sync value)
        {
            value = new Req_C2S_Sync();
            msg.Read(out value.bySyncType);
        }
        public static void Write(Message msg, Req_C2S_Sync value)
        {
            msg.Write(value.bySyncType);
        }

        /// <summary>
        /// The sync reply carries only iAccureTime.
        /// </summary>
        public static void Read(Message msg, out Rpy_C2S_Sync value)
        {
            value = new Rpy_C2S_Sync();
            msg.Read(out value.iAccureTime);
        }
        public static void Write(Message msg, Rpy_C2S_Sync value)
        {
            msg.Write(value.iAccureTime);
        }

        /// <summary>
        /// Reads one client action: type byte, then count.
        /// </summary>
        public static void Read(Message msg, out TQuestClientAct value)
        {
            value = new TQuestClientAct();
            msg.Read(out value.byType);
            msg.Read(out value.iCount);
        }
        public static void Write(Message msg, TQuestClientAct value)
        {
            msg.Write(value.byType);
            msg.Write(value.iCount);
        }

        /// <summary>
        /// Reads a client-action list using the shared capped count.
        /// </summary>
        public static void Read(Message msg, out List<TQuestClientAct> value)
        {
            value = new List<TQuestClientAct>();

            int size = 0;
            msg.ReadScalar(ref size);
            if (size > msg.Length - msg.ReadOffset) size = msg.Length - msg.ReadOffset;
            for (int i = 0; i < size; i++)
            {
                TQuestClientAct item;
                Read(msg, out item);
                value.Add(item);
            }
        }
        /// <summary>
        /// Writes the count and then each action.
        /// </summary>
        public static void Write(Message msg, List<TQuestClientAct> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (TQuestClientAct item in value)
            {
                Write(msg, item);
            }
        }

        /// <summary>
        /// An empty request: nothing is read from or written to msg.
        /// </summary>
        public static void Read(Message msg, out Req_Quest_Info value)
        {
            value = new Req_Quest_Info();
        }
        public static void Write(Message msg, Req_Quest_Info value)
        {

        }

        /// <summary>
        /// Quest reply: quest id, three counters, then the completion flag, in Write's order.
        /// </summary>
        public static void Read(Message msg, out Rpy_Quest_Info value)
        {
            value = new Rpy_Quest_Info();
            msg.Read(out value.iQuestPID);
            msg.Read(out value.iRequireCnt1);
            msg.Read(out value.iRequireCnt2);
            msg.Read(out value.iRequireCnt3);
            msg.Read(out value.byQuestAllComplete);
        }
        public static void Write(Message msg, Rpy_Quest_Info value)
        {
            msg.Write(value.iQuestPID);
            msg.Write(value.iRequireCnt1);
            msg.Write(value.iRequireCnt2);
            msg.Write(value.iRequireCnt3);
            msg.Write(value.byQuestAllComplete);
        }

        /// <summary>
        /// Reads one check value: type, then value.
        /// </summary>
        public static void Read(Message msg, out TCheckValue value)
        {
            value = new TCheckValue();
            msg.Read(out value.byType);
            msg.Read(out value.iValue);
        }
        public static void Write(Message msg, TCheckValue value)
        {
            msg.Write(value.byType);
            msg.Write(value.iValue);
        }

        /// <summary>
        /// Reads a check-value list using the shared capped count; a count past the remaining
        /// length is cut down to it.
        /// </summary>
        public static void Read(Message msg, out List<TCheckValue> value)
        {
            value = new List<TCheckValue>();

            int size = 0;
            msg.ReadScalar(ref size);
            if (size > msg.Length - msg.ReadOffset) size = msg.Length - msg.ReadOffset;
            for (int i = 0; i < size; i++)
            {
                TCheckValue item;
                Read(msg, out item);
                value.Add(item);
            }
        }
        /// <summary>
        /// Writes the count and then each check value; a null list fails at value.Count.
        /// </summary>
        public static void Write(Message msg, List<TCheckValue> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (TCheckValue item in value)
            {
                Write(msg, item);
            }
        }
    }
}
