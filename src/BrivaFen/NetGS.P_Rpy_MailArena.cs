/*
 * Handles server replies for mail, items, the market, arena and ranking, attendance rewards and
 * war character state, with one method per reply in the shared NetGS partial class. Every handler
 * follows the same path: inside one try block it logs an arrival line and the reply's fields
 * through SendLogMessage, walks any lists in the reply to log one line per entry, then passes the
 * reply object, the common header and a fixed integer to the matching Recv_ method on the
 * NetManager_GS singleton. Because logging comes first, a throw while building a log line skips
 * that hand-off, and the catch only reports the exception text through SendLogErrorMessage. Each
 * handler returns true on both paths, and none of them reads the remote or rmiContext arguments.
 */
using UnityEngine;
using DG.Tweening;
using LitJson;
using System;
using System.Collections.Concurrent;

using Nettention.Proud;

namespace BrivaFen
{
    public partial class NetGS : MonoSingleton<NetGS>
    {
        // 우편 목록 정보
        public bool P_Rpy_MailList(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MailList rpy)
        {
            // The try covers logging and forwarding together, so Recv_Rpy_MailList runs only if
            // every log line before it was built without throwing.
            try
            {
                string sbuff = "Rpy_MailList도착,로그확인";
                SendLogMessage(sbuff);
                // iPage and iMaxPage are only logged here; nothing in this handler acts on them or
                // checks that iPage stays within iMaxPage.
                sbuff = "byRet:" + rpy.byRet.ToString() + ",iPage:" + rpy.iPage.ToString() + ",iMaxPage:" + rpy.iMaxPage.ToString();
                SendLogMessage(sbuff);
                // Count is read once, so the loop bound and the total printed in each "[i/count]"
                // prefix agree. With three mails the prefixes are [0/3], [1/3] and [2/3],
                // zero-based over the total. An empty list logs no mail lines and still reaches
                // the forward.
                int iMailCount = rpy.lstMail.Count;
                for (int i = 0; i < iMailCount; i++)
                {
                    SMail smail = rpy.lstMail[i];
                    // Every field is converted with an explicit ToString(), so a null
                    // strSenderName, strTitle or strText throws NullReferenceException here.
                    // Control then jumps to the catch, and the forward below is skipped for the
                    // whole reply.
                    sbuff = "[" + i.ToString() + "/" + iMailCount.ToString() + "]우편,lMail_UID:" + smail.lMail_UID.ToString()
                             + "byMailType:" + smail.byMailType.ToString()
                             + "bySenderType:" + smail.bySenderType.ToString()
                             + "strSenderName:" + smail.strSenderName.ToString()
                             + "lRemainTime:" + smail.lRemainTime.ToString()
                             + "byState:" + smail.byState.ToString()
                             + "strTitle:" + smail.strTitle.ToString()
                             + "strTitle:" + smail.strText.ToString();
                    SendLogMessage(sbuff);
                    // smail2, and smail3 inside the inner loop, index the same element i as smail.
                    // They are used only to reach that mail's attachment list.
                    SMail smail2 = rpy.lstMail[i];
                    int imailAppendCount = smail2.lstAppendItem.Count;
                    // Attachment lines use their own zero-based counter, so a mail with two
                    // attachments is followed directly by [0/2] and [1/2]. Each mail's attachments
                    // therefore appear right under its own line in the log.
                    for (int j = 0; j < imailAppendCount; j++)
                    {
                        SMail smail3 = rpy.lstMail[i];
                        SAppendItem sappendItem = smail3.lstAppendItem[j];
                        sbuff = "[" + j.ToString() + "/" + imailAppendCount.ToString() + "]첨부,iAdd_PID:" + sappendItem.iAdd_PID.ToString()
                                 + "iAdd_PID:" + sappendItem.iAdd_PID.ToString() + "iAdd_Qty:" + sappendItem.iAdd_Qty.ToString();
                        SendLogMessage(sbuff);
                    }
                }

                // The result code only selects a log message and never changes whether the reply
                // is forwarded; failures are passed on like successes. For example, byRet 1 sets
                // the success text and byRet 8 the mail-does-not-exist text. Either one replaces
                // sbuff only after all per-mail lines have been sent.
                switch (rpy.byRet)
                {
                    case 0:
                        sbuff = ",실패.";
                        break;
                    case 1:
                        sbuff = ",성공";
                        break;
                    case 2:
                        sbuff = ",유저정보를 찾을수 없다..";
                        break;
                    case 3:
                        sbuff = ",더이상 보유할수 없다..";
                        break;
                    case 4:
                        sbuff = ", 유효하지 않은 메일 UID\t";
                        break;
                    case 5:
                        sbuff = ", 이미 읽은 메일 입니다.\t";
                        break;
                    case 6:
                        sbuff = ", 읽지 않은 메일 입니다.\t";
                        break;
                    case 7:
                        sbuff = ", 공지 메일 입니다. 지워지지 않습니다. ";
                        break;
                    case 8:
                        sbuff = ",  메일이 존재하지 않습니다.\t";
                        break;
                    case 9:
                        sbuff = ", 이미 보유하고 있는 메일 첨부물 입니다.\t";
                        break;
                    default:
                        sbuff += ",실패";
                        break;

                }
                SendLogMessage(sbuff);
                // The reply is passed on as received, together with the common header and a fixed
                // integer. Each handler in this class supplies its own value for that integer.
                Singleton<NetManager_GS>.instance.Recv_Rpy_MailList(rpy, Hd, 6019);

                return true;
            }
            catch (System.Exception ex)
            {
                // ex.ToString() carries the exception type, message and stack trace. This log line
                // is the only record of a failed reply, because the method still returns true
                // below.
                string sbuffDebug = "### P_Rpy_MailList catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            // This return is reached only after the catch, so a caller sees the same true result
            // whether or not the reply was forwarded.
            return true;
        }

        // 읽은 우편 정보
        public bool P_Rpy_Mail_Read(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Read rpy)
        {
            try
            {
                string sbuff = "Rpy_Mail_Read도착,로그확인";
                SendLogMessage(sbuff);
                // No result-code table is applied here; byRet is logged as its raw number,
                // followed by the UID of the mail the reply concerns.
                sbuff = "byRet:" + rpy.byRet.ToString() + ",lMail_UID:" + rpy.lMail_UID.ToString();
                SendLogMessage(sbuff);
                // The forward runs for any byRet value, so the receiver gets failed read replies
                // as well.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Mail_Read(rpy, Hd, 6020);
                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Mail_Read catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }
        // 우편 지급 요청 정보
        public bool P_Rpy_Mail_Take(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Take rpy)
        {
            try
            {
                string sbuff = "P_Rpy_Mail_Take도착,로그확인";
                SendLogMessage(sbuff);
                // Only the result code and the single mail UID of the reply are logged on this
                // line; the reward and item lists follow in two separate passes.
                sbuff = "byRet:" + rpy.byRet.ToString() + ",lMail_UID:" + rpy.lMail_UID.ToString() ;
                SendLogMessage(sbuff);
                // Each reward line repeats the reply's lMail_UID, because the UID comes from the
                // reply and not from the entry. The quantity is printed under the iValue label,
                // although the field read is iQty.
                int iMailCount = rpy.lstRewardValue.Count;
                for (int i = 0; i < iMailCount; i++)
                {
                    SReward_Value smail = rpy.lstRewardValue[i];
                    sbuff = "[" + i.ToString() + "/" + iMailCount.ToString() + "]우편,lMail_UID:" + rpy.lMail_UID.ToString()
                             + "iItemPID:" + smail.iItemPID.ToString()
                             + "iValue:" + smail.iQty.ToString();
                    SendLogMessage(sbuff);
                }
                // Granted items are logged in a second pass with their own zero-based counter. The
                // two lists are read independently, so their lengths need not match. For example,
                // three rewards and one item give [0/3] to [2/3], then [0/1].
                int iAppendCount = rpy.lstItem.Count;
                for (int j = 0; j < iAppendCount; j++)
                {
                    SItem sappendItem = rpy.lstItem[j];
                    sbuff = "[" + j.ToString() + "/" + iAppendCount.ToString() + "]첨부Item, UID:" + sappendItem.lUID.ToString()
                             + " Add_PID: " + sappendItem.iPID.ToString() + " Add_Qty: " + sappendItem.iQty.ToString();
                    SendLogMessage(sbuff);
                }

                // Forwarding happens only after both lists have been logged, so a throw in either
                // loop prevents the receiver from seeing this reply.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Mail_Take(rpy, Hd, 6021);
                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Mail_Take catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }
        // 우편 모두 받기 (첨부 아이템 지급 완료됨)
        public bool P_Rpy_Mail_Take_All(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Take_All rpy)
        {
            try
            {
                // Only the arrival line is logged. No field of the reply is read before the
                // forward, so formatting cannot throw here.
                string sbuff = "Rpy_Mail_Take_All 도착,로그확인";
                SendLogMessage(sbuff);

                // The whole reply goes to Recv_Rpy_Mail_Take_All without any of its contents being
                // inspected in this handler.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Mail_Take_All(rpy, Hd, 6022);

                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Mail_Take_All catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }
        // 아이템 사용
        public bool P_Rpy_Item_Use(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Use rpy)
        {
            try
            {
                string sbuff = "Rpy_Item_Use도착,로그확인";
                SendLogMessage(sbuff);
                // rpy.sItem is dereferenced for three fields. If the reply carries no item object,
                // a NullReferenceException is thrown here and the forward is skipped.
                sbuff = "byRet:" + rpy.byRet.ToString()
                    + ",sItem.lUID:" + rpy.sItem.lUID.ToString()
                    + ",sItem.iPID:" + rpy.sItem.iPID.ToString()
                    + ",sItem.iQty:" + rpy.sItem.iQty.ToString();
                SendLogMessage(sbuff);

                // Codes 2 to 7 cover card or item UID/PID mismatches, UIDs that cannot be found,
                // items that cannot be used and too small a quantity. Any code outside 0 to 7 gets
                // the generic failure text. For example, byRet 7 logs the insufficient-quantity
                // text, and the reply is still forwarded unchanged.
                switch (rpy.byRet)
                {
                    case 0:
                        sbuff = ",실패.";
                        break;
                    case 1:
                        sbuff = ",성공";
                        break;
                    case 2:
                        sbuff = ", 카드정보 오류(요청시보낸 uid와 pid가 다르다)..";
                        break;
                    case 3:
                        sbuff = ",실패 , 카드(uid)를 찾을수없다.";
                        break;
                    case 4:
                        sbuff = ", 실패 , 아이템정보 오류(요청시보낸 uid와 pid가 다르다)";
                        break;
                    case 5:
                        sbuff = ",실패 , 아이템(uid)를 찾을수없다.";
                        break;
                    case 6:
                        sbuff = ", 실패 , 사용할 수 없는 아이템이다.";
                        break;
                    case 7:
                        sbuff = ", 실패 , 아이템 수량이 부족하다.";
                        break;

                    default:
                        sbuff = ",실패";
                        break;

                }
                SendLogMessage(sbuff);
                // The forward follows the result log for every code, including the failure codes.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Item_Use(rpy, Hd, 6023); // 데이터 전달

                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Item_Use catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }
        // 아이템 판매
        public bool P_Rpy_Item_Sell(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Sell rpy)
        {
            try
            {
                string sbuff = "Rpy_Item_Sell도착,로그확인";
                SendLogMessage(sbuff);

                // Count is re-read on each pass, and byRet is repeated at the start of every line.
                // With an empty lst_SellItem only the arrival line is logged. The number printed
                // as RemainCount is the entry's iValue.
                for (int i = 0; i < rpy.lst_SellItem.Count; i++)
                {
                    sbuff = "byRet:" + rpy.byRet.ToString() + ",lTarget_UID:" + rpy.lst_SellItem[i].lTarget_UID.ToString() + ",RemainCount:" + rpy.lst_SellItem[i].iValue.ToString();
                    SendLogMessage(sbuff);
                }

                // The sale reply is forwarded whatever byRet holds; this handler does no check of
                // its own on the result.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Item_Sell(rpy, Hd, 6024); // 데이터 전달
                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Item_Sell catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }
        // 마켓 제품 목록, 리렌더링을 위한 다른 곳에서 요청 가능
        public bool P_Rpy_Market_Refresh(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Market_Refresh rpy)
        {
            try
            {
                string sbuff = "P_Rpy_Market_Refresh도착,로그확인";
                SendLogMessage(sbuff);
                // byMarketType and iNextFreshTime are logged as raw numbers, and this handler does
                // not interpret them.
                sbuff = "byRet:" + rpy.byRet.ToString() + ",iValue:" + rpy.iValue.ToString()
                    + ",byMarketType:" + rpy.byMarketType.ToString() + ",iNextFreshTime:" + rpy.iNextFreshTime.ToString();
                SendLogMessage(sbuff);

                // Each product line indexes lstMarket_Product[i] seven times. The labels are
                // joined without separators, so the fields run together, as in
                // SlotNum:3IsBuy:0CostType:1.
                int imarketCount = rpy.lstMarket_Product.Count;
                for (int i = 0; i < imarketCount; i++)
                {
                    sbuff = "[" + i.ToString() + "/" + imarketCount.ToString() + "]일반 상점,SlotNum:" + rpy.lstMarket_Product[i].bySlotNum.ToString()
                                                              + "IsBuy:" + rpy.lstMarket_Product[i].byIsBuy.ToString()
                                                              + "CostType:" + rpy.lstMarket_Product[i].byCostType.ToString()
                                                              + "iCost:" + rpy.lstMarket_Product[i].iCost.ToString()
                                                              + "ObjectType:" + rpy.lstMarket_Product[i].byObjectType.ToString()
                                                              + "Product_PID:" + rpy.lstMarket_Product[i].iProduct_PID.ToString()
                                                              + "iProductQty:" + rpy.lstMarket_Product[i].iProductQty.ToString();
                    SendLogMessage(sbuff);
                }

                // The product list reaches the receiver in the order the reply holds it; nothing
                // here sorts or filters it.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Market_Refresh(rpy, Hd, 6025); // 데이터 전달
                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Market_Refresh catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }

        #region 아레나,랭킹
        // 대전상대 후보 리스트
        public bool P_Rpy_Arena_MatchUserList(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_MatchUserList rpy)
        {
            try
            {
                string sbuff = "Rpy_Arena_MatchUserList도착,로그확인";
                SendLogMessage(sbuff);
                sbuff = "byRet:" + rpy.byRet.ToString();
                SendLogMessage(sbuff);

                // imarketCount here holds lstMatchUser.Count. One comma-separated line is logged
                // per candidate, in reply order.
                int imarketCount = rpy.lstMatchUser.Count;
                for (int i = 0; i < imarketCount; i++)
                {
                    // strName is converted with an explicit ToString(), so a candidate with a null
                    // name throws here and the whole list is not forwarded.
                    sbuff = "[" + i.ToString() + "/" + imarketCount.ToString() + "]대전상태후보,bySlotNum:" + rpy.lstMatchUser[i].bySlotNum.ToString()
                                                             + ",User_UID:" + rpy.lstMatchUser[i].lUser_UID.ToString()
                                                             + ",strName:" + rpy.lstMatchUser[i].strName.ToString()
                                                             + ",iExp:" + rpy.lstMatchUser[i].iExp.ToString()
                                                             + ",Rank:" + rpy.lstMatchUser[i].lRank.ToString()
                                                             + ",Battle_Power:" + rpy.lstMatchUser[i].iBattle_Power.ToString()
                                                             + ",iCharIconPID:" + rpy.lstMatchUser[i].iCharIconPID.ToString()
                                                             + ",iFrameIconPID:" + rpy.lstMatchUser[i].iFrameIconPID.ToString()
                                                             + ",iAddPossible_ArenaPoint:" + rpy.lstMatchUser[i].iAddPossible_ArenaPoint.ToString();

                    SendLogMessage(sbuff);

                }// 대전 상대 리스트 정보

                Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_MatchUserList(rpy, Hd, 6026); // 데이터 전달

                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Arena_MatchUserList catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }

        // 대전 시작
        public bool P_Rpy_Arena_Start(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Start rpy)
        {
            try
            {
                string sbuff = "Rpy_Arena_Start도착,로그확인";
                SendLogMessage(sbuff);
                sbuff = "byRet:" + rpy.byRet.ToString();
                SendLogMessage(sbuff);

                // Each card produces one summary line with the sizes of its three sub-lists. That
                // line is followed by one line per artifact PID, then per artifact enhance point,
                // then per skill level, in that order.
                int arenaUserCount = rpy.lstMatchUser_CardList.Count;
                for (int i = 0; i < arenaUserCount; i++)
                {
                    // The Count reads on list_Artifact_PID, list_Artifact_EnhancePoint and
                    // list_Skill_Level mean that a card with any of these lists null throws here,
                    // before its detail lines are logged.
                    sbuff = "[" + i.ToString() + "/" + arenaUserCount.ToString() + "]카드,UID:" + rpy.lstMatchUser_CardList[i].lCard_UID.ToString()
                                                              + ",PID:" + rpy.lstMatchUser_CardList[i].iChar_PID.ToString()
                                                              + ",byCharType:" + rpy.lstMatchUser_CardList[i].byCharType.ToString()
                                                              + ",iDeckInfo:" + rpy.lstMatchUser_CardList[i].iDeckInfo.ToString()
                                                              + ",iDeckLocationInfo:" + rpy.lstMatchUser_CardList[i].iDeckLocationInfo.ToString()
                                                              + ",byEvolution:" + rpy.lstMatchUser_CardList[i].byEvolution.ToString()
                                                              + ",byEnhance:" + rpy.lstMatchUser_CardList[i].byEnhance.ToString()
                                                              + ",iExp:" + rpy.lstMatchUser_CardList[i].iExp.ToString()
                                                              + ",아티팩트cnt:" + rpy.lstMatchUser_CardList[i].list_Artifact_PID.Count.ToString()
                                                              + ",아티팩트강화포인트cnt:" + rpy.lstMatchUser_CardList[i].list_Artifact_EnhancePoint.Count.ToString()
                                                              + ",스킬레벨cnt:" + rpy.lstMatchUser_CardList[i].list_Skill_Level.Count.ToString() 
                                                              + ",iSummonTrainExp:" + rpy.lstMatchUser_CardList[i].iSummonTrainExp.ToString()   
                                                              + ",byTrainDeckPos:" + rpy.lstMatchUser_CardList[i].byTrainDeckPos.ToString() ;


                    SendLogMessage(sbuff);

                    // arenaartifactCount is reused for all three sub-lists and is reset from each
                    // list's own Count before its loop. A card with 2 artifacts, 2 enhance points
                    // and 4 skill levels therefore logs [0/2], [1/2], then [0/2], [1/2], then
                    // [0/4] to [3/4].
                    int arenaartifactCount = rpy.lstMatchUser_CardList[i].list_Artifact_PID.Count;
                    for (int artifactConunt = 0; artifactConunt < arenaartifactCount; artifactConunt++)
                    {
                        sbuff = "[" + artifactConunt.ToString() + "/" + arenaartifactCount.ToString() + "]아티팩트,PID:" + rpy.lstMatchUser_CardList[i].list_Artifact_PID[artifactConunt].ToString();

                        SendLogMessage(sbuff);
                    }

                    arenaartifactCount = rpy.lstMatchUser_CardList[i].list_Artifact_EnhancePoint.Count;
                    for (int artifactConunt = 0; artifactConunt < arenaartifactCount; artifactConunt++)
                    {
                        sbuff = "[" + artifactConunt.ToString() + "/" + arenaartifactCount.ToString() + "]아티팩트강화포인트:" + rpy.lstMatchUser_CardList[i].list_Artifact_EnhancePoint[artifactConunt].ToString();

                        SendLogMessage(sbuff);
                    }

                    arenaartifactCount = rpy.lstMatchUser_CardList[i].list_Skill_Level.Count;
                    for (int artifactConunt = 0; artifactConunt < arenaartifactCount; artifactConunt++)
                    {
                        sbuff = "[" + artifactConunt.ToString() + "/" + arenaartifactCount.ToString() + "]스킬레벨:" + rpy.lstMatchUser_CardList[i].list_Skill_Level[artifactConunt].ToString();

                        SendLogMessage(sbuff);
                    }

                }// 대전 상대 리스트

                // Spell lines print only the index, not a total, and Count is re-read on each
                // pass. This list belongs to the reply as a whole rather than to any single card.
                for (int arenaspellConunt = 0; arenaspellConunt < rpy.lstMatchUser_lstSpell.Count; arenaspellConunt++)
                {
                    sbuff = "[lstSpell][" + arenaspellConunt + "],lSpell_UID:" + rpy.lstMatchUser_lstSpell[arenaspellConunt].lSpell_UID.ToString()
                                                                  + ",iSpell_PID:" + rpy.lstMatchUser_lstSpell[arenaspellConunt].iSpell_PID.ToString()
                                                                  + ",byEvolution:" + rpy.lstMatchUser_lstSpell[arenaspellConunt].byEvolution.ToString()
                                                                  + ",byEnhance:" + rpy.lstMatchUser_lstSpell[arenaspellConunt].byEnhance.ToString();


                    SendLogMessage(sbuff);
                }// 대전 상대 리스트

                // buffCount is reused, first for the opponent's guild battle buffs and then reset
                // for the player's own list. The two lists are logged under different bracket tags
                // so their lines can be told apart.
                int buffCount = rpy.lstMatchUser_GuildBattleBuff.Count;
                for (int matchBuffCount = 0; matchBuffCount < buffCount; matchBuffCount++)
                {
                    sbuff = "[lstMatchUser_GuildBattleBuff]iBuffPID:" + rpy.lstMatchUser_GuildBattleBuff[matchBuffCount].iBuffPID.ToString()
                                                                  + "iLevel:" + rpy.lstMatchUser_GuildBattleBuff[matchBuffCount].iLevel.ToString();


                    SendLogMessage(sbuff);
                }// 상대 길드 전투 버프 정보

                buffCount = rpy.lst_MyGuildBattleBuff.Count;
                for (int matchBuffCount = 0; matchBuffCount < buffCount; matchBuffCount++)
                {
                    sbuff = "[lst_GuildBattleBuff]iBuffPID:" + rpy.lst_MyGuildBattleBuff[matchBuffCount].iBuffPID.ToString()
                                                                  + "iLevel:" + rpy.lst_MyGuildBattleBuff[matchBuffCount].iLevel.ToString();


                    SendLogMessage(sbuff);
                }// 자신 길드 전투 버프 정보

                // The forward happens only after cards, spells and both buff lists have all been
                // logged without a throw.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_Start(rpy, Hd, 6027); // 데이터 전달

                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Arena_MatchUserList catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }

        // 요청시 처리 완료와 보상 정보까지 같이 옴(싱글게임)
        public bool P_Rpy_Arena_Finish(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Finish rpy)
        {
            try
            {
                string sbuff = "Rpy_Arena_Finish도착,로그확인";
                SendLogMessage(sbuff);
                // The value logged under the byIsWin label is byGamemodeResult. byArenaCnt,
                // lRemainStartTime and lArenaPoint are logged as raw numbers.
                sbuff = "byRet:" + rpy.byRet.ToString()
            + ",byIsWin:" + rpy.byGamemodeResult.ToString()
            + ",byArenaCnt:" + rpy.byArenaCnt.ToString()
            + ",lRemainStartTime:" + rpy.lRemainStartTime.ToString()
            + ",lArenaPoint:" + rpy.lArenaPoint.ToString();
                SendLogMessage(sbuff);

                // One line is logged per lstWinReward item, with its UID, PID and quantity. An
                // empty reward list logs nothing more, and the reply is still forwarded.
                int iRewardSize = rpy.lstWinReward.Count;
                for (int i = 0; i < iRewardSize; i++)
                {
                    SItem pReward = rpy.lstWinReward[i];
                    sbuff = "[" + i.ToString() + "/" + iRewardSize.ToString() + "]보상,UID:" + pReward.lUID.ToString() + ",PID:" + pReward.iPID.ToString()
                    + ",iQty:" + pReward.iQty.ToString();

                    SendLogMessage(sbuff);

                }

                Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_Finish(rpy, Hd, 6028); // 데이터 전달


                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Arena_Finish catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }

        // 내 대전 정보
        public bool P_Rpy_Arena_My_Info(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_My_Info rpy)
        {
            try
            {
                string sbuff = "Rpy_Arena_My_Info도착,로그확인";
                SendLogMessage(sbuff);
                // fRankPer is a float, so its ToString() follows the current culture. It can print
                // a comma as the decimal separator, which then blends with the comma separators of
                // this line.
                sbuff = "byRet:" + rpy.byRet.ToString()
                + ",iArenaCoin:" + rpy.iArenaCoin.ToString()
                + ",lRank:" + rpy.lRank.ToString()
                + ",iBattle_Power:" + rpy.iBattle_Power.ToString()
                + ",byArenaCnt:" + rpy.byArenaCnt.ToString()
                + ",lRemainStartTime:" + rpy.lRemainStartTime.ToString()
                + ",fRankPer:" + rpy.fRankPer.ToString()
                + ",byArenaTear:" + rpy.byArenaTear.ToString()
                + ",iArenaPoint:" + rpy.iArenaPoint.ToString()
                + ",iBestPoint:" + rpy.iBestPoint.ToString()
                + ",iWin_Cnt:" + rpy.iWin_Cnt.ToString()
                + ",iLose_Cnt:" + rpy.iLose_Cnt.ToString()
                + ",iStraight_Cnt:" + rpy.iStraight_Cnt.ToString()
                + ",iFirstDia_Display:" + rpy.iFirstDia_Display.ToString()
                + ",iFirstArenaCoin_Display:" + rpy.iFirstArenaCoin_Display.ToString();
                SendLogMessage(sbuff);
                // Defence deck slots are logged by UID and slot type only, one line per entry of
                // lstArenaDefenceDeck.
                int iSlotSize = rpy.lstArenaDefenceDeck.Count;
                for (int i = 0; i < iSlotSize; i++)
                {
                    DeckSlot pSlot = rpy.lstArenaDefenceDeck[i];
                    sbuff = "[" + i.ToString() + "/" + iSlotSize.ToString() + "]수비덱,UID:" + pSlot.lUID.ToString()
+ "]수비덱,DeckType:" + pSlot.byDeckSlotType.ToString();
                    SendLogMessage(sbuff);
                }

                // The full reply, including coin, point and count fields not otherwise used here,
                // goes to Recv_Rpy_Arena_My_Info unchanged.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_My_Info(rpy, Hd, 6029); // 데이터 전달


                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Arena_My_Info catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }


        // 요청시 처리 (내정보, 리스트)
        public bool P_Rpy_Rank_List(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Rank_List rpy)
        {
            try
            {
                string sbuff = "Rpy_Rank_List도착,로그확인";
                SendLogMessage(sbuff);
                sbuff = "byRet:" + rpy.byRet.ToString()
                + ",byRankType:" + rpy.byRankType.ToString();
                SendLogMessage(sbuff);
                // RankList entries are logged in reply order. strName is joined without
                // ToString(), so a null name prints as empty instead of throwing, unlike the
                // numeric fields around it.
                int iRankCount = rpy.RankList.Count;
                for (int i = 0; i < iRankCount; i++)
                {
                    SRank pRank = rpy.RankList[i];
                    sbuff = "[" + i.ToString() + "/" + iRankCount.ToString() + "]RankList,iRank:" + pRank.iRank.ToString()
                        + "strName:" + pRank.strName
                        + "nUserNo:" + pRank.nUserNo.ToString()
                        + "iLevel:" + pRank.iLevel.ToString()
                        + "iBattlePower:" + pRank.iBattlePower.ToString()
                        + "iCommonValue:" + pRank.iCommonValue.ToString();

                    SendLogMessage(sbuff);
                }

                Singleton<NetManager_GS>.instance.Recv_Rpy_Rank_List(rpy, Hd, 6030); // 데이터 전달


                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Rank_List catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }

        // 덱 설정 결과
        public bool P_Rpy_Deck_Set(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Deck_Set rpy)
        {
            try
            {
                string sbuff = "Rpy_Deck_Set도착,로그확인";
                SendLogMessage(sbuff);
                sbuff = "byRet:" + rpy.byRet.ToString()
                + ",byDeckType:" + rpy.byDeckType.ToString();
                SendLogMessage(sbuff);

                // The slot list is logged for whatever byDeckType the reply names. Each slot logs
                // its UID and slot type with no separator between them.
                int arenaDeckSize = rpy.lstDeckSlot.Count;

                for (int i = 0; i < arenaDeckSize; i++)
                {
                    DeckSlot pSlot = rpy.lstDeckSlot[i];
                    sbuff = "[" + i.ToString() + "/" + arenaDeckSize.ToString() + "]deck,uid:" + pSlot.lUID.ToString()
                             + "decktype:" + pSlot.byDeckSlotType.ToString();

                    SendLogMessage(sbuff);

                }

                // The deck result is forwarded for every byRet value, after all slots have been
                // logged.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Deck_Set(rpy, Hd, 6031); // 데이터 전달


                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Deck_Set catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;

        }
        #endregion


        #region 출첵 보상 리스트, 아이템
        // 출석체크 보상 리스트        
        public bool P_Rpy_Attendance_RewardList(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Attendance_RewardList rpy)
        {
            try
            {
                string sbuff = "P_Rpy_Attendance_RewardList 도착,로그확인";
                // The arrival text and the result fields are joined into one line here, rather
                // than logged as two messages as in most handlers.
                sbuff = sbuff + "byRet:" + rpy.byRet.ToString()
                        + ",byRecv_AttendReward_Count:" + rpy.byRecv_AttendReward_Count.ToString();
                SendLogMessage(sbuff);
                // arenaDeckSize holds lstRewardList.Count. Each reward line shows the object type,
                // PID, quantity, byVIP and byRate as raw numbers, without separators.
                int arenaDeckSize = rpy.lstRewardList.Count;

                for (int i = 0; i < arenaDeckSize; i++)
                {
                    SAttendance_RewardList listSlot = rpy.lstRewardList[i];
                    sbuff = "[" + i.ToString() + "/" + arenaDeckSize.ToString() + "]Attendance_RewardList, byObjectType:" + listSlot.byObject_type.ToString()
                             + "iPID:" + listSlot.iPid.ToString()
                             + "iQty:" + listSlot.iQty.ToString()
                             + "byVIP:" + listSlot.byVIP.ToString()
                             + "byRate:" + listSlot.byRate.ToString();

                    SendLogMessage(sbuff);

                }

                // The reward list reaches the receiver in reply order, after every entry has been
                // logged.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Attendance_RewardList(rpy, Hd, 6038); // 데이터 전달

                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Attendance_RewardList catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }

        // 출석 지급 보상(item)        
        public bool P_Rpy_Attendance_Reward_Item(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Attendance_Reward_Item rpy)
        {
            try
            {
                string sbuff = "Rpy_Rank_List도착,로그확인";
                SendLogMessage(sbuff);
                // sItem and sCard are both logged on every reply, whatever byObjectType holds.
                // Both objects must therefore be non-null, or the ToString() calls throw and the
                // forward is skipped.
                sbuff = "[Rpy_Attendance_Reward_Item] byObjectTypet:" + rpy.byObjectType.ToString()
                        + "lUID: " + rpy.sItem.lUID.ToString()
                        + "iPID: " + rpy.sItem.iPID.ToString()
                        + "iQty: " + rpy.sItem.iQty.ToString()
                        + "iGrade: ";
                SendLogMessage(sbuff);
                sbuff = "[Rpy_Attendance_Reward_Item] byObjectTypet:" + rpy.byObjectType.ToString()
                        + "lUID: " + rpy.sCard.lCard_UID.ToString()
                        + "iPID: " + rpy.sCard.iChar_PID.ToString()
                        + "byEnhance: " + rpy.sCard.byEnhance.ToString();
                SendLogMessage(sbuff);

                // Both the item and the card parts of the reply are forwarded together, so
                // choosing between them by byObjectType is left to the receiving method.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Attendance_Reward_Item(rpy, Hd, 6039); // 데이터 전달


                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_Attendance_Reward_Item catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }
       

        #endregion

        #region 전쟁
        public bool P_Rpy_War_MyCharList(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_War_MyCharList rpy)
        {
            try
            {
                string sbuff = "Rpy_War_MyCharList도착,로그확인";
                sbuff = "byMyWarMatch_Step:" + rpy.byMyWarMatch_Step.ToString() + ",byWarResetCnt:" + rpy.byWarResetCnt.ToString() + ",iWarCoin:" + rpy.iWarCoin.ToString();
                SendLogMessage(sbuff);
                // The buff fields are joined without ToString(), which C# applies implicitly to
                // the numbers. sGuildWarBuff itself must be non-null, or this line throws.
                sbuff = "BuffPID : " + rpy.sGuildWarBuff.iBuffPID + "BuffLevel : " + rpy.sGuildWarBuff.iLevel;
                SendLogMessage(sbuff);
                // One line is logged per lstChar_State entry, with card UID, HP and energy. An
                // empty list logs nothing here.
                int warCount = rpy.lstChar_State.Count;
                for (int i = 0; i < warCount; i++)
                {

                    sbuff = "[" + i.ToString() + "/" + warCount.ToString() + "]char_state,lCard_UID:" + rpy.lstChar_State[i].lCard_UID.ToString()
                                                     + ",iHP:" + rpy.lstChar_State[i].iHP.ToString()
                                                      + ",iEnergy:" + rpy.lstChar_State[i].iEnergy.ToString();
                    SendLogMessage(sbuff);

                }
                // The character states are forwarded only after every entry has been logged, using
                // the same integer-tagged call as the other handlers.
                Singleton<NetManager_GS>.instance.Recv_Rpy_War_MyCharList(rpy, Hd, 6032); // 데이터 전달
                return true;
            }
            catch (System.Exception ex)
            {
                string sbuffDebug = "### P_Rpy_War_MyCharList catch! e : " + ex.ToString();
                SendLogErrorMessage(sbuffDebug);
            }
            return true;
        }

        #endregion
    }

}
