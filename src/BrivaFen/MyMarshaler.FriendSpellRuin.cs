/*
 * Converts friend, stamina, arena, spell, explore-farm, ruin and guild-buff records to and from a
 * Nettention.Proud.Message, as pairs of static Read and Write overloads on a partial marshaler
 * class. Each Write appends a record's fields in a fixed order, and its Read consumes them in that
 * same order, so each pair defines one wire layout and the two halves must always change together.
 * Records nest: a reply's Write hands each member to that member's record or list overload. List
 * overloads put an element count before the elements and then delegate per element. The only
 * shared state is the message's read offset, which every Read call advances, so fields must be
 * read exactly in the order they were written.
 */
namespace BrivaFen
{
	// 자신만의 marshaler 클래스 파일을 만들어서 사용할 수 있습니다.
	public partial class MyMarshaler : Nettention.Proud.Marshaler
	{
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SSoldierIcon> value)
        {
            // The list goes out as a count followed by its elements. value must not be null,
            // because reading Count on a null list throws a NullReferenceException. An empty list
            // writes only a count of 0 and no elements.
            int count = value.Count;
            // The list readers in this class take the count back with ReadScalar, so the count is
            // written with the matching WriteScalar rather than plain Write.
            msg.WriteScalar(count);
            // Enumerating a List yields elements in index order, so the receiving side rebuilds
            // them at the same positions they had here.
            for (var e = value.GetEnumerator(); e.MoveNext(); )
            {
                var it = e.Current;
                // Overload resolution on the element's type picks the single-icon Write. Each
                // element's bytes follow the previous element's directly, with no separator, so
                // the reader depends only on the count and on each element's own layout.
                Write(msg, it);
            }
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out SFriend value)
        {
            // The out parameter must be definitely assigned before any of its fields can be passed
            // as out arguments, so a fresh instance is created first and then filled field by
            // field.
            value = new SFriend();
            // The read order here is name, user number, level, character icon, frame icon,
            // last-login time, then the nested soldier icon. It must mirror the SFriend Write
            // below exactly, because each read starts where the previous one stopped.
            msg.Read(out value.strUserName);
            msg.Read(out value.lUserNo);
            msg.Read(out value.iUserLevel);
            msg.Read(out value.iPID_CharIcon);
            msg.Read(out value.iPID_FrameIcon);
            msg.Read(out value.lLastLoginTime);
            // The nested icon is decoded last by its own overload, so it consumes whatever bytes
            // that overload's writer emitted after lLastLoginTime.
            Read(msg, out value.sSoldierIcon);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, SFriend value)
        {
            // Any reordering, insertion or removal of a field here must be made identically in the
            // SFriend Read above. Otherwise every later field, including the nested icon, decodes
            // from shifted bytes.
            msg.Write(value.strUserName);
            msg.Write(value.lUserNo);
            msg.Write(value.iUserLevel);
            msg.Write(value.iPID_CharIcon);
            msg.Write(value.iPID_FrameIcon);
            msg.Write(value.lLastLoginTime);
            // The nested icon is written last, matching its position in Read.
            Write(msg, value.sSoldierIcon);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SFriend> value)
        {
            // A list is always assigned on return. If the count read is zero or negative, the loop
            // body never runs and the caller gets an empty list.
            value = new System.Collections.Generic.List<SFriend>();
            int count = 0;
            // The count sits directly before the elements at the current read offset, in the
            // position where the matching Write put it with WriteScalar.
            msg.ReadScalar(ref count);
            // The claimed count is capped at the number of unread bytes in the message, which
            // bounds the loop by the payload size. For example, with Length 120, ReadOffset 20 and
            // a count of 5000, count becomes 100, so at most 100 elements are attempted. The cap
            // only lowers the count; a count within range is left as it is.
            if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            for (int i = 0; i < count; i++)
            {
                SFriend it;
                // Each iteration decodes a whole SFriend, including its nested icon, and leaves
                // the offset just past it, where the next element begins.
                Read(msg, out it);
                value.Add(it);
            }
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SFriend> value)
        {
            // This mirrors the reader above: a scalar count, then each SFriend with all of its
            // fields, in list order.
            int count = value.Count;
            msg.WriteScalar(count);
            for (var e = value.GetEnumerator(); e.MoveNext(); )
            {
                var it = e.Current;
                Write(msg, it);
            }
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out SMyFriend value)
        {
            // An SMyFriend carries three time fields ahead of an embedded SFriend, and the
            // embedded record comes last in both Read and Write.
            value = new SMyFriend();
            // The three time fields are read in the order game, receive, send, which is also the
            // order the SMyFriend Write uses.
            msg.Read(out value.byLastGameTime);
            msg.Read(out value.byLastRecvTime);
            msg.Read(out value.byLastSendTime);
            // The embedded friend is decoded by the SFriend overload, which in turn reads its
            // nested icon. One SMyFriend therefore spans its own fields plus two further nested
            // layouts.
            Read(msg, out value.sFriend);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, SMyFriend value)
        {
            // The time fields must precede the embedded friend here too; moving sFriend earlier
            // would make the reader take friend bytes as time values.
            msg.Write(value.byLastGameTime);
            msg.Write(value.byLastRecvTime);
            msg.Write(value.byLastSendTime);
            Write(msg, value.sFriend);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SMyFriend> value)
        {
            value = new System.Collections.Generic.List<SMyFriend>();
            int count = 0;
            msg.ReadScalar(ref count);
            // This is the same cap the other list readers apply. With 8 unread bytes and a count
            // of 8, the count stays 8; with 8 unread bytes and a count of 9, it drops to 8.
            if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            for (int i = 0; i < count; i++)
            {
                SMyFriend it;
                // Each element is an SMyFriend, so one iteration runs the SMyFriend, SFriend and
                // icon readers in turn before the next element.
                Read(msg, out it);
                value.Add(it);
            }
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SMyFriend> value)
        {
            // A count of 0 writes nothing after it, and the reader above then returns an empty
            // list.
            int count = value.Count;
            msg.WriteScalar(count);
            for (var e = value.GetEnumerator(); e.MoveNext(); )
            {
                var it = e.Current;
                Write(msg, it);
            }
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out SSoldierCard value)
        {
            // A soldier card is the owner's name and user number, followed by the nested card,
            // which is decoded by the overload for sCard's type.
            value = new SSoldierCard();
            msg.Read(out value.strUserName);
            msg.Read(out value.lUserNo);
            Read(msg, out value.sCard);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, SSoldierCard value)
        {
            // The name and user number precede the card, matching the SSoldierCard Read above.
            msg.Write(value.strUserName);
            msg.Write(value.lUserNo);
            Write(msg, value.sCard);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SSoldierCard> value)
        {
            value = new System.Collections.Generic.List<SSoldierCard>();
            int count = 0;
            msg.ReadScalar(ref count);
            // This cap uses the same rule as the other list readers. With 30 unread bytes and a
            // count of 2, the count stays 2, and both cards are then read in full, each advancing
            // the offset.
            if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            for (int i = 0; i < count; i++)
            {
                SSoldierCard it;
                Read(msg, out it);
                value.Add(it);
            }
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SSoldierCard> value)
        {
            // The count comes first, then each card in list order; an empty list writes only the
            // count.
            int count = value.Count;
            msg.WriteScalar(count);
            for (var e = value.GetEnumerator(); e.MoveNext(); )
            {
                var it = e.Current;
                Write(msg, it);
            }
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Friend_My_List value)
        {
            // In this request, iPageCurCnt comes before byRefresh. The reply below puts byRefresh
            // before iPageCurCnt, so the two records are laid out differently, and each keeps its
            // own order.
            value = new Req_Friend_My_List();
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.byRefresh);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Friend_My_List value)
        {
            // The order must match the Req_Friend_My_List Read above: iPageCurCnt, then byRefresh.
            msg.Write(value.iPageCurCnt);
            msg.Write(value.byRefresh);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Friend_My_List value)
        {
            // The reply starts with byRet, as the other replies in this class do, and then carries
            // four scalar fields ahead of two nested collections.
            value = new Rpy_Friend_My_List();
            msg.Read(out value.byRet);
            msg.Read(out value.byRefresh);
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.iPageMaxCnt);
            // sSoldierInfo is decoded before lstMyFriend, each by the overload for its own type,
            // in the same order the reply's Write emits them.
            Read(msg, out value.sSoldierInfo);
            Read(msg, out value.lstMyFriend);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Friend_My_List value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byRefresh);
            msg.Write(value.iPageCurCnt);
            msg.Write(value.iPageMaxCnt);
            // The nested members are written after all four scalars; the reader expects
            // sSoldierInfo and then lstMyFriend at that point.
            Write(msg, value.sSoldierInfo);
            Write(msg, value.lstMyFriend);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Friend_Popup_List value)
        {
            // This request carries only a request type and a refresh flag, read in that order.
            value = new Req_Friend_Popup_List();
            msg.Read(out value.byReqType);
            msg.Read(out value.byRefresh);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Friend_Popup_List value)
        {
            msg.Write(value.byReqType);
            msg.Write(value.byRefresh);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Friend_Popup_List value)
        {
            // Here the reply echoes byReqType right after byRet, followed by the page counters and
            // then the friend list.
            value = new Rpy_Friend_Popup_List();
            msg.Read(out value.byRet);
            msg.Read(out value.byReqType);
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.iPageMaxCnt);
            // lstFriend is decoded by the list overload for its type. When it holds SFriend
            // elements, that reader caps the count and reads each SFriend in full.
            Read(msg, out value.lstFriend);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Friend_Popup_List value)
        {
            // The write order byRet, byReqType, iPageCurCnt, iPageMaxCnt, lstFriend must stay
            // identical to the Rpy_Friend_Popup_List Read above.
            msg.Write(value.byRet);
            msg.Write(value.byReqType);
            msg.Write(value.iPageCurCnt);
            msg.Write(value.iPageMaxCnt);
            Write(msg, value.lstFriend);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Friend_Find value)
        {
            // The search request is a single string, the user name.
            value = new Req_Friend_Find();
            msg.Read(out value.strUserName);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Friend_Find value)
        {
            msg.Write(value.strUserName);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Friend_Find value)
        {
            // The search reply is a result code followed by the friend list, in that order.
            value = new Rpy_Friend_Find();
            msg.Read(out value.byRet);
            Read(msg, out value.lstFriend);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Friend_Find value)
        {
            // An empty lstFriend still writes its count, so the reader always finds a list header
            // after byRet.
            msg.Write(value.byRet);
            Write(msg, value.lstFriend);
        }


        
        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Friend_Soldier_Reg value)
        {
            // This request carries nothing but the nested icon, so its payload is exactly the
            // bytes that the icon's overload writes.
            value = new Req_Friend_Soldier_Reg();
            Read(msg, out value.sSoldierIcon);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Friend_Soldier_Reg value)
        {
            // The icon's own overload does all the work here; the request adds no other fields
            // around it.
            Write(msg, value.sSoldierIcon);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Friend_Soldier_Reg value)
        {
            // The reply puts byRet ahead of the same nested icon that the request carries.
            value = new Rpy_Friend_Soldier_Reg();
            msg.Read(out value.byRet);
            Read(msg, out value.sSoldierIcon);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Friend_Soldier_Reg value)
        {
            msg.Write(value.byRet);
            Write(msg, value.sSoldierIcon);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Friend_Management value)
        {
            // Read decodes both fields with msg.Read, while the matching Write goes through the
            // base Marshaler; both sides keep byManagementType before strUserName.
            value = new Req_Friend_Management();
            msg.Read(out value.byManagementType);
            msg.Read(out value.strUserName);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Friend_Management value)
        {
            // Qualifying the call with Nettention.Proud.Marshaler binds it to the base class's
            // static Write instead of any Write overload declared on MyMarshaler.
            Nettention.Proud.Marshaler.Write(msg, value.byManagementType);
            Nettention.Proud.Marshaler.Write(msg, value.strUserName);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Friend_Management value)
        {
            // The reply echoes the management type and user name after byRet, then carries an
            // SMyFriend record.
            value = new Rpy_Friend_Management();
            msg.Read(out value.byRet);
            msg.Read(out value.byManagementType);
            msg.Read(out value.strUserName);
            // sMyFriend is decoded by the SMyFriend overload above, which reads the three time
            // fields and then the embedded SFriend.
            Read(msg, out value.sMyFriend);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Friend_Management value)
        {
            // The order must match the Rpy_Friend_Management Read: byRet, type, name, then the
            // nested SMyFriend.
            msg.Write(value.byRet);
            msg.Write(value.byManagementType);
            msg.Write(value.strUserName);
            Write(msg, value.sMyFriend);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out SFriendStamina value)
        {
            // One stamina record is a time type, a user number and a last time, read in that
            // order.
            value = new SFriendStamina();
            msg.Read(out value.byTimeType);
            msg.Read(out value.lUserNo);
            msg.Read(out value.lLastTime);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, SFriendStamina value)
        {
            // This writes the same three fields in the same order that the SFriendStamina Read
            // consumes them.
            msg.Write(value.byTimeType);
            msg.Write(value.lUserNo);
            msg.Write(value.lLastTime);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SFriendStamina> value)
        {
            value = new System.Collections.Generic.List<SFriendStamina>();
            int count = 0;
            msg.ReadScalar(ref count);
            // This is the shared cap rule. With 3 unread bytes and a count of 40, the count
            // becomes 3, and the loop then tries at most 3 records.
            if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            for (int i = 0; i < count; i++)
            {
                // it is only ever assigned by the out call on the next line, which satisfies
                // definite assignment before it is added to the list.
                SFriendStamina it;
                Read(msg, out it);
                value.Add(it);
            }
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SFriendStamina> value)
        {
            // The count comes first, then each SFriendStamina's three fields in list order.
            int count = value.Count;
            msg.WriteScalar(count);
            for (var e = value.GetEnumerator(); e.MoveNext(); )
            {
                var it = e.Current;
                Write(msg, it);
            }
        }


        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Friend_Stamina_Send value)
        {
            // The send request carries only the target user number.
            value = new Req_Friend_Stamina_Send();
            msg.Read(out value.lUserNo);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Friend_Stamina_Send value)
        {
            // As in the management request, the base Marshaler's static Write is called explicitly
            // for the single field.
            Nettention.Proud.Marshaler.Write(msg, value.lUserNo);
        }


        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Friend_Stamina_Send value)
        {
            // The send reply is a result code followed by the updated stamina list.
            value = new Rpy_Friend_Stamina_Send();
            msg.Read(out value.byRet);
            Read(msg, out value.lstFriendStamina);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Friend_Stamina_Send value)
        {
            // byRet must precede the list; the reader takes byRet first and then the list's count.
            msg.Write(value.byRet);
            Write(msg, value.lstFriendStamina);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Friend_Stamina_Recv value)
        {
            // The receive request has the same single-field shape as the send request.
            value = new Req_Friend_Stamina_Recv();
            msg.Read(out value.lUserNo);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Friend_Stamina_Recv value)
        {
            // The base Marshaler's static Write is used for the user number, matching the single
            // msg.Read in the Read above.
            Nettention.Proud.Marshaler.Write(msg, value.lUserNo);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Friend_Stamina_Recv value)
        {
            value = new Rpy_Friend_Stamina_Recv();
            msg.Read(out value.byRet);
            msg.Read(out value.iStamina);
            msg.Read(out value.IStaminaNextTime);
            Read(msg, out value.lstFriendStamina);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Friend_Stamina_Recv value)
        {
            // The write order byRet, iStamina, IStaminaNextTime, list must stay identical to the
            // Rpy_Friend_Stamina_Recv Read.
            msg.Write(value.byRet);
            msg.Write(value.iStamina);
            msg.Write(value.IStaminaNextTime);
            Write(msg, value.lstFriendStamina);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Friend_Arena_Start value)
        {
            // The arena start request carries only the friend's user number.
            value = new Req_Friend_Arena_Start();
            msg.Read(out value.lFriendUserNo);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Friend_Arena_Start value)
        {
            Nettention.Proud.Marshaler.Write(msg, value.lFriendUserNo);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Friend_Arena_Start value)
        {
            // Five collections follow byRet in a fixed order, and each is decoded by the overload
            // for its declared type. Swapping any two of them on one side only would feed one
            // collection's bytes to another collection's reader.
            value = new Rpy_Friend_Arena_Start();
            msg.Read(out value.byRet);
            Read(msg, out value.lstMatchUser_CardList);
            Read(msg, out value.lstMatchUser_Spell);
            Read(msg, out value.lstMatchUser_GuildBattleBuff);
            Read(msg, out value.lstDeckSlot);
            Read(msg, out value.lst_MyGuildBattleBuff);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Friend_Arena_Start value)
        {
            // The write order byRet, card list, spell list, match-user buff list, deck slots, own
            // buff list mirrors the Rpy_Friend_Arena_Start Read above.
            msg.Write(value.byRet);
            Write(msg, value.lstMatchUser_CardList);
            Write(msg, value.lstMatchUser_Spell);
            Write(msg, value.lstMatchUser_GuildBattleBuff);
            Write(msg, value.lstDeckSlot);
            Write(msg, value.lst_MyGuildBattleBuff);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_TestTower_Floor_Reset value)
        {
            // This request carries only the game mode byte.
            value = new Req_TestTower_Floor_Reset();
            msg.Read(out value.byGameMode);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_TestTower_Floor_Reset value)
        {
            Nettention.Proud.Marshaler.Write(msg, value.byGameMode);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_TestTower_Floor_Reset value)
        {
            // The reply carries five scalars: byRet, the echoed byGameMode, the try count, iDia
            // and iTestTowerFinalClear.
            value = new Rpy_TestTower_Floor_Reset();
            msg.Read(out value.byRet);
            msg.Read(out value.byGameMode);
            msg.Read(out value.byTestTower_TryCnt);
            msg.Read(out value.iDia);
            msg.Read(out value.iTestTowerFinalClear);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_TestTower_Floor_Reset value)
        {
            // The five scalars are written in the same order the Rpy_TestTower_Floor_Reset Read
            // takes them, with no nested members.
            msg.Write(value.byRet);
            msg.Write(value.byGameMode);
            msg.Write(value.byTestTower_TryCnt);
            msg.Write(value.iDia);
            msg.Write(value.iTestTowerFinalClear);
        }
        
        

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out SSpell value)
        {
            // A spell record is its UID, its PID, an evolution byte and an enhance byte, in that
            // order.
            value = new SSpell();
            msg.Read(out value.lSpell_UID);
            msg.Read(out value.iSpell_PID);
            msg.Read(out value.byEvolution);
            msg.Read(out value.byEnhance);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, SSpell value)
        {
            // The order lSpell_UID, iSpell_PID, byEvolution, byEnhance must match the SSpell Read
            // above.
            msg.Write(value.lSpell_UID);
            msg.Write(value.iSpell_PID);
            msg.Write(value.byEvolution);
            msg.Write(value.byEnhance);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SSpell> value)
        {
            value = new System.Collections.Generic.List<SSpell>();
            int count = 0;
            msg.ReadScalar(ref count);
            // This is the shared cap rule. With 0 unread bytes after the count, any positive count
            // becomes 0 and an empty list is returned.
            if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            for (int i = 0; i < count; i++)
            {
                SSpell it;
                // Each iteration reads exactly the four SSpell fields before moving to the next
                // element.
                Read(msg, out it);
                value.Add(it);
            }
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SSpell> value)
        {
            // The count comes first, then each SSpell's four fields in list order.
            int count = value.Count;
            msg.WriteScalar(count);
            for (var e = value.GetEnumerator(); e.MoveNext(); )
            {
                var it = e.Current;
                Write(msg, it);
            }
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Spell_List value)
        {
            // Req_Spell_List has no fields. Read only creates the instance and consumes nothing,
            // and the matching Write appends nothing, so this request has an empty payload.
            value = new Req_Spell_List();
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Spell_List value)
        {
        }
        
        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Spell_List value)
        {
            // The reply carries byRet and two page counters ahead of the spell list.
            value = new Rpy_Spell_List();
            msg.Read(out value.byRet);
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.iPageMaxCnt);
            Read(msg, out value.lstSpell);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Spell_List value)
        {
            // lstSpell is written last, after the three scalars, matching the Rpy_Spell_List Read.
            msg.Write(value.byRet);
            msg.Write(value.iPageCurCnt);
            msg.Write(value.iPageMaxCnt);
            Write(msg, value.lstSpell);
        }
        
        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Spell_Inprint value)
        {
            // This request is a spell PID followed by an inprint type byte.
            value = new Req_Spell_Inprint();
            msg.Read(out value.iSpell_PID);
            msg.Read(out value.byInprintType);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Spell_Inprint value)
        {
            msg.Write(value.iSpell_PID);
            msg.Write(value.byInprintType);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Spell_Inprint value)
        {
            // The reply returns the new spell's UID, PID and evolution after byRet, then the gold
            // and iDia amounts.
            value = new Rpy_Spell_Inprint();
            msg.Read(out value.byRet);
            msg.Read(out value.lSpell_UID);
            msg.Read(out value.iSpell_PID);
            msg.Read(out value.byEvolution);
            msg.Read(out value.iGold);
            msg.Read(out value.iDia);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Spell_Inprint value)
        {
            // The six fields are written in the same order the Rpy_Spell_Inprint Read consumes
            // them.
            msg.Write(value.byRet);
            msg.Write(value.lSpell_UID);
            msg.Write(value.iSpell_PID);
            msg.Write(value.byEvolution);
            msg.Write(value.iGold);
            msg.Write(value.iDia);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Spell_Train value)
        {
            // This request is byTryType followed by lCard_UID.
            value = new Req_Spell_Train();
            msg.Read(out value.byTryType);
            msg.Read(out value.lCard_UID);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Spell_Train value)
        {
            msg.Write(value.byTryType);
            msg.Write(value.lCard_UID);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Spell_Train value)
        {
            // In the reply, lCard_UID comes after iGold rather than right after byTryType as in
            // the request, and the nested crystal item is read last.
            value = new Rpy_Spell_Train();
            msg.Read(out value.byRet);
            msg.Read(out value.byTrain_Pos);
            msg.Read(out value.byTryType);
            msg.Read(out value.iTrain_Exp);
            msg.Read(out value.iGold);
            msg.Read(out value.lCard_UID);
            // sItem_Crystal is decoded by the overload for its own type, so its bytes must be the
            // last ones this reply wrote.
            Read(msg, out value.sItem_Crystal);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Spell_Train value)
        {
            // The seven fields are written in the Rpy_Spell_Train Read order, ending with the
            // nested crystal item.
            msg.Write(value.byRet);
            msg.Write(value.byTrain_Pos);
            msg.Write(value.byTryType);
            msg.Write(value.iTrain_Exp);
            msg.Write(value.iGold);
            msg.Write(value.lCard_UID);
            Write(msg, value.sItem_Crystal);
        }
        
        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Spell_Puton value)
        {
            // This request consists solely of lst_SpellDeck, decoded by the list overload for its
            // type.
            value = new Req_Spell_Puton();
            Read(msg, out value.lst_SpellDeck);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Spell_Puton value)
        {
            Write(msg, value.lst_SpellDeck);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Spell_Puton value)
        {
            // The reply prefixes the same deck list with byRet.
            value = new Rpy_Spell_Puton();
            msg.Read(out value.byRet);
            Read(msg, out value.lst_SpellDeck);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Spell_Puton value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lst_SpellDeck);
        }
        
        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Spell_Evolution value)
        {
            // The evolution request carries only the spell UID.
            value = new Req_Spell_Evolution();
            msg.Read(out value.lSpell_UID);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Spell_Evolution value)
        {
            msg.Write(value.lSpell_UID);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Spell_Evolution value)
        {
            // After byRet, the reply carries gold, the new evolution byte and the spell UID, then
            // the nested tSpritStoneInfo, named as it stands in both Read and Write.
            value = new Rpy_Spell_Evolution();
            msg.Read(out value.byRet);
            msg.Read(out value.iGold);
            msg.Read(out value.byEvolution);
            msg.Read(out value.lSpell_UID);
            Read(msg, out value.tSpritStoneInfo);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Spell_Evolution value)
        {
            // tSpritStoneInfo is written last, after the four scalars, matching the
            // Rpy_Spell_Evolution Read.
            msg.Write(value.byRet);
            msg.Write(value.iGold);
            msg.Write(value.byEvolution);
            msg.Write(value.lSpell_UID);
            Write(msg, value.tSpritStoneInfo);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Spell_Enhance value)
        {
            // This request is the spell UID followed by the enhance type.
            value = new Req_Spell_Enhance();
            msg.Read(out value.lSpell_UID);
            msg.Read(out value.byEnhanceType);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Spell_Enhance value)
        {
            msg.Write(value.lSpell_UID);
            msg.Write(value.byEnhanceType);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Spell_Enhance value)
        {
            // The reply carries six scalars and then lstSrcItem, which is decoded by the list
            // overload for its type.
            value = new Rpy_Spell_Enhance();
            msg.Read(out value.byRet);
            msg.Read(out value.byEnhanceType);
            msg.Read(out value.lSpell_UID);
            msg.Read(out value.byEnhance);
            msg.Read(out value.iMyDia);
            msg.Read(out value.iMyGold);
            Read(msg, out value.lstSrcItem);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Spell_Enhance value)
        {
            // The write order must match the Rpy_Spell_Enhance Read, with lstSrcItem last.
            msg.Write(value.byRet);
            msg.Write(value.byEnhanceType);
            msg.Write(value.lSpell_UID);
            msg.Write(value.byEnhance);
            msg.Write(value.iMyDia);
            msg.Write(value.iMyGold);
            Write(msg, value.lstSrcItem);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Explore_Farm_Invite value)
        {
            // This request is a farm slot byte followed by lstTargetUserno, a collection decoded
            // by the overload for its type.
            value = new Req_Explore_Farm_Invite();
            msg.Read(out value.byFarmSlot);
            Read(msg, out value.lstTargetUserno);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Explore_Farm_Invite value)
        {
            // The slot must precede the target list, because the reader takes the single byte
            // first.
            msg.Write(value.byFarmSlot);
            Write(msg, value.lstTargetUserno);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Explore_Farm_Invite value)
        {
            // This reply carries only byRet.
            value = new Rpy_Explore_Farm_Invite();
            msg.Read(out value.byRet);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Explore_Farm_Invite value)
        {
            msg.Write(value.byRet);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out SFarmInfo value)
        {
            // A farm entry is its explore UID, farm type, farm time, invite time, sender name and
            // slot, read in that order.
            value = new SFarmInfo();
            msg.Read(out value.lExplore_UID);
            msg.Read(out value.byExplore_FarmType);
            msg.Read(out value.byExplore_FarmTime);
            msg.Read(out value.lInviteTime);
            msg.Read(out value.szSender);
            msg.Read(out value.bySlot);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, SFarmInfo value)
        {
            // The order must match the SFarmInfo Read above; szSender stays between lInviteTime
            // and bySlot.
            msg.Write(value.lExplore_UID);
            msg.Write(value.byExplore_FarmType);
            msg.Write(value.byExplore_FarmTime);
            msg.Write(value.lInviteTime);
            msg.Write(value.szSender);
            msg.Write(value.bySlot);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SFarmInfo> value)
        {
            value = new System.Collections.Generic.List<SFarmInfo>();
            int count = 0;
            msg.ReadScalar(ref count);
            // This is the shared cap rule. With 50 unread bytes and a count of 3, the count stays
            // 3, and each SFarmInfo then reads its six fields.
            if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            for (int i = 0; i < count; i++)
            {
                SFarmInfo it;
                Read(msg, out it);
                value.Add(it);
            }
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SFarmInfo> value)
        {
            // The count comes first, then each SFarmInfo in list order.
            int count = value.Count;
            msg.WriteScalar(count);
            for (var e = value.GetEnumerator(); e.MoveNext(); )
            {
                var it = e.Current;
                Write(msg, it);
            }
        }
        
        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Explore_Invite_List value)
        {
            // This request carries only the page number.
            value = new Req_Explore_Invite_List();
            msg.Read(out value.iPage);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Explore_Invite_List value)
        {
            msg.Write(value.iPage);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Explore_Invite_List value)
        {
            // The reply returns the requested page and iMaxPage after byRet, then the invite list.
            value = new Rpy_Explore_Invite_List();
            msg.Read(out value.byRet);
            msg.Read(out value.iPage);
            msg.Read(out value.iMaxPage);
            Read(msg, out value.lstInvite);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Explore_Invite_List value)
        {
            // lstInvite is written last, matching the Rpy_Explore_Invite_List Read.
            msg.Write(value.byRet);
            msg.Write(value.iPage);
            msg.Write(value.iMaxPage);
            Write(msg, value.lstInvite);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Explore_Farm_Lookup value)
        {
            // The lookup request carries only the explore UID.
            value = new Req_Explore_Farm_Lookup();
            msg.Read(out value.lExplore_UID);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Explore_Farm_Lookup value)
        {
            msg.Write(value.lExplore_UID);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Explore_Farm_Lookup value)
        {
            // The reply echoes the explore UID after byRet, then lstFarmUser, which is decoded by
            // the overload for its type.
            value = new Rpy_Explore_Farm_Lookup();
            msg.Read(out value.byRet);
            msg.Read(out value.lExplore_UID);
            Read(msg, out value.lstFarmUser);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Explore_Farm_Lookup value)
        {
            // The order byRet, lExplore_UID, lstFarmUser mirrors the Rpy_Explore_Farm_Lookup Read.
            msg.Write(value.byRet);
            msg.Write(value.lExplore_UID);
            Write(msg, value.lstFarmUser);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out SRuinGuardian value)
        {
            // A guardian entry is a stage PID and a completion byte.
            value = new SRuinGuardian();
            msg.Read(out value.iStagePID);
            msg.Read(out value.byComplete);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, SRuinGuardian value)
        {
            // The stage PID precedes the completion byte, matching the SRuinGuardian Read.
            msg.Write(value.iStagePID);
            msg.Write(value.byComplete);
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SRuinGuardian> value)
        {
            value = new System.Collections.Generic.List<SRuinGuardian>();
            int count = 0;
            msg.ReadScalar(ref count);
            // This is the shared cap rule. With 10 unread bytes and a count of 12, the count
            // becomes 10.
            if (count > msg.Length - msg.ReadOffset) count = msg.Length - msg.ReadOffset;
            for (int i = 0; i < count; i++)
            {
                SRuinGuardian it;
                // Each iteration reads one stage PID and one completion byte.
                Read(msg, out it);
                value.Add(it);
            }
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SRuinGuardian> value)
        {
            // The count comes first, then each guardian's two fields in list order.
            int count = value.Count;
            msg.WriteScalar(count);
            for (var e = value.GetEnumerator(); e.MoveNext(); )
            {
                var it = e.Current;
                Write(msg, it);
            }
        }

        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out SRuinInfo value)
        {
            // A ruin state is four scalars, the guardian list, and then three deck lists read in
            // the numeric order 1, 2, 3.
            value = new SRuinInfo();
            msg.Read(out value.lUserNo);
            msg.Read(out value.byGameMode);
            msg.Read(out value.lEndTime);
            msg.Read(out value.byReward);
            // lstRuinGuardian is decoded by the SRuinGuardian list reader above, which caps its
            // count and reads two fields per entry.
            Read(msg, out value.lstRuinGuardian);
            // Each deck list is read by the overload for its type, and deck 1 must come before
            // decks 2 and 3 on both sides.
            Read(msg, out value.lstCard_Deck_1);
            Read(msg, out value.lstCard_Deck_2);
            Read(msg, out value.lstCard_Deck_3);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, SRuinInfo value)
        {
            // The write order must match the SRuinInfo Read: the four scalars, the guardians, then
            // decks 1, 2 and 3.
            msg.Write(value.lUserNo);
            msg.Write(value.byGameMode);
            msg.Write(value.lEndTime);
            msg.Write(value.byReward);
            Write(msg, value.lstRuinGuardian);
            Write(msg, value.lstCard_Deck_1);
            Write(msg, value.lstCard_Deck_2);
            Write(msg, value.lstCard_Deck_3);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Ruin_My_Info value)
        {
            // Req_Ruin_My_Info has no fields, so Read consumes nothing and the matching Write
            // appends nothing.
            value = new Req_Ruin_My_Info();
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Ruin_My_Info value)
        {
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Ruin_My_Info value)
        {
            // The reply is byRet followed by one SRuinInfo, decoded by the overload above.
            value = new Rpy_Ruin_My_Info();
            msg.Read(out value.byRet);
            Read(msg, out value.sRuinInfo);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Ruin_My_Info value)
        {
            // sRuinInfo follows byRet, so the reader meets the ruin state's scalars immediately
            // after the result code.
            msg.Write(value.byRet);
            Write(msg, value.sRuinInfo);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Ruin_Attack_Start value)
        {
            // The attack request is the slot number, stage PID and deck type, then lstDeckSlot,
            // which is decoded by the overload for its type.
            value = new Req_Ruin_Attack_Start();
            msg.Read(out value.bySlotNum);
            msg.Read(out value.iStagePID);
            msg.Read(out value.byDeckType);
            Read(msg, out value.lstDeckSlot);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Ruin_Attack_Start value)
        {
            // The three scalars precede the deck slot list, matching the Req_Ruin_Attack_Start
            // Read.
            msg.Write(value.bySlotNum);
            msg.Write(value.iStagePID);
            msg.Write(value.byDeckType);
            Write(msg, value.lstDeckSlot);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Ruin_Attack_Start value)
        {
            // The reply echoes the slot number after byRet and then carries the full ruin state.
            value = new Rpy_Ruin_Attack_Start();
            msg.Read(out value.byRet);
            msg.Read(out value.bySlotNum);
            Read(msg, out value.sRuinInfo);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Ruin_Attack_Start value)
        {
            // The write order byRet, bySlotNum, sRuinInfo mirrors the Rpy_Ruin_Attack_Start Read.
            msg.Write(value.byRet);
            msg.Write(value.bySlotNum);
            Write(msg, value.sRuinInfo);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Ruin_Attack_Finish value)
        {
            // The finish request is the slot number, stage PID and game-mode result, then
            // lstCheckValue.
            value = new Req_Ruin_Attack_Finish();
            msg.Read(out value.bySlotNum);
            msg.Read(out value.iStagePID);
            msg.Read(out value.byGamemodeResult);
            // lstCheckValue is decoded last by the overload for its type, using the bytes its
            // writer put after byGamemodeResult.
            Read(msg, out value.lstCheckValue);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Ruin_Attack_Finish value)
        {
            // The order must match the Req_Ruin_Attack_Finish Read, with lstCheckValue last.
            msg.Write(value.bySlotNum);
            msg.Write(value.iStagePID);
            msg.Write(value.byGamemodeResult);
            Write(msg, value.lstCheckValue);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Ruin_Attack_Finish value)
        {
            // The reply echoes the slot and result after byRet, then carries the updated ruin
            // state.
            value = new Rpy_Ruin_Attack_Finish();
            msg.Read(out value.byRet);
            msg.Read(out value.bySlotNum);
            msg.Read(out value.byGamemodeResult);
            Read(msg, out value.sRuinInfo);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Ruin_Attack_Finish value)
        {
            // sRuinInfo is written after the three scalars, matching the Rpy_Ruin_Attack_Finish
            // Read.
            msg.Write(value.byRet);
            msg.Write(value.bySlotNum);
            msg.Write(value.byGamemodeResult);
            Write(msg, value.sRuinInfo);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Req_Ruin_Reward value)
        {
            // Req_Ruin_Reward has no fields, so its payload is empty in both directions.
            value = new Req_Ruin_Reward();
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Req_Ruin_Reward value)
        {
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out Rpy_Ruin_Reward value)
        {
            // The reward reply carries three reward lists after byRet, read in the order 1, 2, 3,
            // each by the overload for its type.
            value = new Rpy_Ruin_Reward();
            msg.Read(out value.byRet);
            Read(msg, out value.lstRewardItem1);
            Read(msg, out value.lstRewardItem2);
            Read(msg, out value.lstRewardItem3);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, Rpy_Ruin_Reward value)
        {
            // The three reward lists are written in the order 1, 2, 3, matching the
            // Rpy_Ruin_Reward Read.
            msg.Write(value.byRet);
            Write(msg, value.lstRewardItem1);
            Write(msg, value.lstRewardItem2);
            Write(msg, value.lstRewardItem3);
        }



        //! ====================================================================
        public static void Read(Nettention.Proud.Message msg, out SGuild_Buff value)
        {
            // A guild buff is a buff PID followed by a level.
            value = new SGuild_Buff();
            msg.Read(out value.iBuffPID);
            msg.Read(out value.iLevel);
        }
        //? ====================================================================
        public static void Write(Nettention.Proud.Message msg, SGuild_Buff value)
        {
            // The buff PID precedes the level, matching the SGuild_Buff Read above.
            msg.Write(value.iBuffPID);
            msg.Write(value.iLevel);
        }
    }
}
