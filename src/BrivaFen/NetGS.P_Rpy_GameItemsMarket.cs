/*
 * Handles game-server replies about cards, games, items and the market that arrive through the
 * Nettention ProudNet RMI layer. Each handler takes the same path: it logs that the reply arrived,
 * logs the reply's scalar fields and walks any lists inside it through SendLogMessage, then passes
 * the reply and header unchanged to the matching Recv_ method on the NetManager_GS singleton,
 * along with a fixed constant that differs per handler. A try/catch wraps each body and sends the
 * exception text to SendLogErrorMessage instead of letting it escape. Every handler returns true
 * whether its body finished or an exception was caught.
 */
using Nettention.Proud;

namespace BrivaFen
{
    public partial class NetGS : MonoSingleton<NetGS>
    {
        /// <summary>
        /// Logs every card with its artifact PIDs, artifact enhance points and skill levels, then
        /// logs which decks hold which cards, and only then forwards the reply. Forwarding is the
        /// last step inside the try, so any exception thrown while logging a card means
        /// NetManager_GS never receives this reply.
        /// </summary>
        public bool P_Rpy_Card_List(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_List rpy)
        {
            try
            {
                string strLogText = "";
                // The result code is logged before any list is walked, so it still appears when
                // CardList is empty and no card lines follow.
                strLogText = "P_Rpy_Card_List도착,로그확인 : ret:" + rpy.byRet.ToString();
                SendLogMessage(strLogText);

                // n is read once and is used again by the deck loop below. Card lines are prefixed
                // with a zero-based index over the count: the third of five cards shows "[2/5]".
                int n = rpy.CardList.Count;
                for (int i = 0; i < n; i++)
                {// 카드들
                    SCard v = rpy.CardList[i];
                    strLogText = "[" + i + "/" + n + "]카드,UID:" + v.lCard_UID + ",PID:" + v.iChar_PID + ",byCharType:" + v.byCharType + ",iDeckInfo:" + v.iDeckInfo + ",iDeckLocationInfo:" + v.iDeckLocationInfo + ",byEvolution:" + v.byEvolution + ",byEnhance:" + v.byEnhance + ",iExp:" + v.iExp + ",iSummonTrainExp:" + v.iSummonTrainExp + ",byTrainDeckPos:" + v.byTrainDeckPos;
                    SendLogMessage(strLogText);

                    // The three per-card lists are walked one after another, each with its own
                    // count in the reused m. Their lengths are never compared, so each list can be
                    // empty or have a different size without affecting the others.
                    int m = v.list_Artifact_PID.Count;
                    for (int j = 0; j < m; j++)
                    {//카드에 장착된 아티팩트 (리스트)
                        int UID = v.list_Artifact_PID[j];
                        strLogText = "[" + j + "/" + m + "]아티팩트,PID:" + UID;
                        SendLogMessage(strLogText);
                    }
                    m = v.list_Artifact_EnhancePoint.Count;
                    for (int j = 0; j < m; j++)
                    {//아티팩트별 강화포인트(리스트, 슬롯별)
                        int fPoint = v.list_Artifact_EnhancePoint[j];
                        strLogText = "[" + j + "/" + m + "]아티팩트강화포인트:" + fPoint;
                        SendLogMessage(strLogText);
                    }
                    m = v.list_Skill_Level.Count;
                    for (int j = 0; j < m; j++)
                    {//카드에 장착된 스킬레벨(리스트)
                        byte bSLevel = v.list_Skill_Level[j];
                        strLogText = "[" + j + "/" + m + "]스킬레벨:" + bSLevel;
                        SendLogMessage(strLogText);
                    }
                }

                //덱리스트생성
                System.Collections.Generic.List<SDeck> deckList = new System.Collections.Generic.List<SDeck>();
                SDeck deck;
                deck = new SDeck();

                // Deck numbers run from 1 to 32 (i + 1), and the outer loop is over decks, so the
                // log is grouped by deck and not by card. With 10 cards this makes 320
                // GetCardLocaion calls. A card whose GetCardLocaion(3) returns 2 produces a line
                // for deck 3 with location 2.
                for (int i = 0; i < 32; i++)
                {
                    for (int j = 0; j<n; j++)
                    {
                        SCard c = rpy.CardList[j];
                        byte byLocation = c.GetCardLocaion(i + 1);
                        // A location of 0 means the card is not in this deck, so no entry is added
                        // or logged for that card and deck.
                        if(byLocation == 0)
                        {
                            continue;
                        }
                        deck.iDeckNo = i + 1;
                        deck.lCard_UID = c.lCard_UID;
                        deck.byCardLocaion = byLocation;
                        deckList.Add(deck);
                        strLogText = "[덱" + deck.iDeckNo + "]UID:" + deck.lCard_UID + ",byCardLocaion:" + deck.byCardLocaion;
                        SendLogMessage(strLogText);
                    }
                }

                // This runs only after every log step above has succeeded. The third argument is a
                // fixed constant, and each handler in this file passes its own.
                NetManager_GS.instance.Recv_Rpy_Card_List(rpy, Hd, 6003);
                
                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Rpy_Card_List catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            // Reached only after an exception has been caught. It still returns true, so the
            // caller cannot tell from the return value whether handling failed.
            return true;
        }

        /// <summary>
        /// Logs the start-of-game fields (mode, stage, stamina, user experience, tower try count),
        /// each soldier card, each drop entry and each guild-battle buff, then forwards the reply.
        /// strLogText is declared outside the try so the catch block reuses the same variable.
        /// </summary>
        public bool P_Rpy_Game_Start(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Game_Start rpy)
        {
            string strLogText = "";
            try
            {
                strLogText = "P_Rpy_Game_Start도착,로그확인";
                SendLogMessage(strLogText);
                strLogText = "byRet:" + rpy.byRet + ",byGame_Mode:" + rpy.byGame_Mode + ",iStage_PID:" + rpy.iStage_PID + ",iStamina:" + rpy.iStamina + ",IStamina_NextTime:" + rpy.IStamina_NextTime + ",iUser_Exp:" + rpy.iUser_Exp + ",byTestTowerTryCnt:" + rpy.byTestTowerTryCnt;
                SendLogMessage(strLogText);

                // Only a few fields are logged for each soldier card, and the labels have no
                // separators between them. The artifact and skill lists are not walked here as
                // they are in P_Rpy_Card_List.
                int n = rpy.CardList_Soldier.Count;
                for (int i = 0; i < n; i++)
                {// 카드들
                    SCard v = rpy.CardList_Soldier[i];
                    strLogText = "[CardList_Soldier]" + "lCard_UID:" + v.lCard_UID + "iChar_PID:" + v.iChar_PID + "iExp:" + v.iExp + "byEnhance:" + v.byEnhance + "byCharType:" + v.byCharType + "byEvolution:" + v.byEvolution;
                    SendLogMessage(strLogText);
                }

                // Each drop entry carries a step PID, a slot and its own list of reward items.
                // Rewards are read through the nested listReward_Item list of the current entry.
                int n2 = rpy.listDrop_Item.Count;
                for (int i = 0; i < n2; i++)
                {
                    strLogText = "[listDrop_Item]" + "iStep_UID:" + rpy.listDrop_Item[i].iStep_PID + "bySlot:" + rpy.listDrop_Item[i].bySlot;
                    SendLogMessage(strLogText);

                    int n3 = rpy.listDrop_Item[i].listReward_Item.Count;
                    for (int j = 0; j < n3; j++)
                    {
                        strLogText = "[listDrop_Item]" + "iItem_PID:" + rpy.listDrop_Item[i].listReward_Item[j].iItem_PID + "iItem_Qty:" + rpy.listDrop_Item[i].listReward_Item[j].iItem_Qty + "fItem_DeltaRate:" + rpy.listDrop_Item[i].listReward_Item[j].fItem_DeltaRate;
                    }
                    SendLogMessage(strLogText);

                }

                // Guild-battle buffs are logged one line per entry, with buff PID and level. An
                // empty list logs nothing.
                int n4 = rpy.lst_MyGuildBattleBuff.Count;
                for (int i = 0; i < n4; i++)
                {   //내 길드 버프 (길드전)
                    strLogText = "[lst_GuildBattleBuff]" + "iBuffPID:" + rpy.lst_MyGuildBattleBuff[i].iBuffPID + "iLevel:" + rpy.lst_MyGuildBattleBuff[i].iLevel;
                    SendLogMessage(strLogText);
                }

                // The stage, drop and buff data are all forwarded untouched. Nothing in this
                // handler changes the reply before NetManager_GS receives it.
                NetManager_GS.instance.Recv_Rpy_Game_Start(rpy, Hd, 6004);

                return true;
            }
            catch (System.Exception e)
            {
                strLogText = "### P_Rpy_Game_Start catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }

        /// <summary>
        /// Logs the end-of-game summary (deck, stage, gold, experience, stamina, hidden and black
        /// end times, tower final-clear flags, guild donation), each item in listItem, and a
        /// message chosen from byRet, then forwards the reply. The result code only picks log text:
        /// the reply is forwarded for every code, failures included.
        /// </summary>
        public bool P_Rpy_Game_Success(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Game_Success rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "P_Rpy_Game_Success도착,로그확인";
                SendLogMessage(strLogText);
                strLogText = "byRet:" + rpy.byRet + ",byDeckNo:" + rpy.byDeckNo + ",iStage_PID:" + rpy.iStage_PID + ",iGold:" + rpy.iGold + ",iUserExp:" + rpy.iUserExp + ",iStamina:" + rpy.iStamina + ",IStamina_NextTime:" + rpy.IStamina_NextTime + ",iAddCardExp:" + rpy.iAddCardExp + ",lHiddenEndTime:" + rpy.lHiddenEndTime + ",lBlackEndTime:" + rpy.lBlackEndTime + ",byTestTower1_FinalClear:" + rpy.byTestTower1_FinalClear + ",byTestTower2_FinalClear:" + rpy.byTestTower2_FinalClear + ",lMyGuildDonate:" + rpy.lMyGuildDonate;
                SendLogMessage(strLogText);

                //드랍아이템 파싱
                int n = rpy.listItem.Count;
                for (int i = 0; i < n; i++)
                {
                    SItem v = rpy.listItem[i];
                    // Item lines start with "[i/n]" followed directly by a comma, so the first
                    // field reads "[0/3],lUID:".
                    strLogText = "[" + i + "/" + n + "]" + ",lUID:" + v.lUID + ",iPID:" + v.iPID + ",iQty:" + v.iQty;
                    SendLogMessage(strLogText);
                }

                // Codes 0 to 8 each select a fixed message: for example 1 is the success text, 6 a
                // defeat, 7 giving up and 8 a timeout. Any other value falls to default.
                switch (rpy.byRet)
                {
                    case 0:
                        strLogText = "실패.";
                        break;
                    case 1:
                        strLogText = "게임성공";
                        break;
                    case 2:
                        strLogText = "유저정보를 찾을수 없다.";
                        break;
                    case 3:
                        strLogText = "아이템을 더이상 보유할수 없다.(보상아이템 지급시 슬롯초과)";
                        break;
                    case 4:
                        strLogText = "스테미너 부족";
                        break;
                    case 5:
                        strLogText = "유효하지 않은 스테이지(PID)";
                        break;
                    case 6:
                        strLogText = "패배";
                        break;
                    case 7:
                        strLogText = "포기";
                        break;
                    case 8:
                        strLogText = "타임아웃";
                        break;
                    default:
                        // The default replaces the field dump with a bare generic failure text, so
                        // an unknown code logs only that suffix and not the code itself. The code
                        // still appears on the earlier byRet line.
                        strLogText = ",실패";
                        break;
                }
                SendLogMessage(strLogText);

                NetManager_GS.instance.Recv_Rpy_Game_Success(rpy, Hd, 6005);

                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Rpy_Game_Success catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }

        /// <summary>
        /// Logs the failure reply's mode, stage, experience and stamina fields, then a message
        /// chosen from byRet, then forwards the reply. Unlike the success reply, this one carries
        /// no item list. The field names here are byGameMode and IStaminaNextTime, without the
        /// underscores used in the success reply.
        /// </summary>
        public bool P_Rpy_Game_Failure(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Game_Failure rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "P_Rpy_Game_Failure도착,로그확인";
                SendLogMessage(strLogText);
                strLogText = "byRet:" + rpy.byRet + ",byGameMode:" + rpy.byGameMode + ",iStage_PID:" + rpy.iStage_PID + ",iUserExp:" + rpy.iUserExp + ",iStamina:" + rpy.iStamina + ",IStaminaNextTime:" + rpy.IStaminaNextTime;
                SendLogMessage(strLogText);

                // This table repeats P_Rpy_Game_Success's mapping for codes 0 to 8 word for word.
                // A change in the meaning of a code has to be made in both switches to keep the
                // two logs consistent.
                switch (rpy.byRet)
                {
                    case 0:
                        strLogText = "실패.";
                        break;
                    case 1:
                        strLogText = "게임성공";
                        break;
                    case 2:
                        strLogText = "유저정보를 찾을수 없다.";
                        break;
                    case 3:
                        strLogText = "아이템을 더이상 보유할수 없다.(보상아이템 지급시 슬롯초과)";
                        break;
                    case 4:
                        strLogText = "스테미너 부족";
                        break;
                    case 5:
                        strLogText = "유효하지 않은 스테이지(PID)";
                        break;
                    case 6:
                        strLogText = "패배";
                        break;
                    case 7:
                        strLogText = "포기";
                        break;
                    case 8:
                        strLogText = "타임아웃";
                        break;
                    default:
                        strLogText = ",실패";
                        break;
                }
                SendLogMessage(strLogText);

                // Forwarded for every result code, as in the success handler.
                NetManager_GS.instance.Recv_Rpy_Game_Failure(rpy, Hd, 6006);

                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Rpy_Game_Failure catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }

        /// <summary>
        /// Logs the arrival of a notice and forwards it. The notice type, close flag and text are
        /// read while building a string before the forward, so anything thrown while reading them
        /// is caught and the notice is not forwarded.
        /// </summary>
        public bool P_Ntf_Notice(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Ntf_Notice rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "Ntf_Notice도착,로그확인";
                SendLogMessage(strLogText);
                strLogText = "byNoticeType:" + rpy.byNoticeType + ",byIsClose:" + rpy.byIsClose + ",strNotice:" + rpy.strNotice.ToString();
                NetManager_GS.instance.Recv_Ntf_Notice(rpy, Hd, 6008);
                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Ntf_Notice catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }

        /// <summary>
        /// Logs every scalar of the cheat reply on one line, including the nested sItem's UID, PID
        /// and quantity. For the normal and hero stage lists it logs only their sizes, not their
        /// contents, then forwards the reply.
        /// </summary>
        public bool P_Rpy_Cheat(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Cheat rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "Rpy_Cheat도착,로그확인";
                SendLogMessage(strLogText);
                // Reading rpy.sItem and both stage lists happens before forwarding. An exception
                // from any of them skips Recv_Rpy_Cheat and goes to the catch.
                strLogText = "byType:" + rpy.byType + ",byRet:" + rpy.byRet + ",lValue:" + rpy.lValue + ",byDeckNo:" + rpy.byDeckNo + ",lUID:" + rpy.lUID + ",iExp:" + rpy.iExp + ",iKey:" + rpy.iKey + ",iCash:" + rpy.iCash + ",iGold:" + rpy.iGold + ",iDia:" + rpy.iDia + ",iStar:" + rpy.iStar + ",iMax_DECKCHAR_EXP:" + rpy.iMax_DECKCHAR_EXP + ",iMax_DECKCHAR_ENHANCE:" + rpy.iMax_DECKCHAR_ENHANCE + ",itemlUID:" + rpy.sItem.lUID + ",itemPID:" + rpy.sItem.iPID + ",itemQTY:" + rpy.sItem.iQty + ",listNomalStage_size:" + rpy.listNomalStage.Count + ",listHeroStage_size:" + rpy.listHeroStage.Count;
                SendLogMessage(strLogText);

                NetManager_GS.instance.Recv_Rpy_Cheat(rpy, Hd, 6009);

                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Rpy_Cheat catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }


        /// <summary>
        /// Logs only the arrival line: no item from ItemList is written to the log. It then
        /// forwards the whole reply, so inventory contents are visible only to NetManager_GS.
        /// </summary>
        public bool P_Rpy_Inventory(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Inventory rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "Rpy_Inventory도착,로그확인";
                SendLogMessage(strLogText);

                int n = rpy.ItemList.Count;
                NetManager_GS.instance.Recv_Rpy_Inventory(rpy, Hd, 6010);

                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Rpy_Inventory catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }


        /// <summary>
        /// Logs the equip result: the equipped UID and PID, the slot flag and slot number, and the
        /// resulting item's UID, PID and count. Then it forwards the reply.
        /// </summary>
        public bool P_Rpy_Item_PutOn(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_PutOn rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "Rpy_Item_PutOn도착,로그확인";
                SendLogMessage(strLogText);

                // The expression spans two lines but builds a single log entry, sent once below.
                strLogText = "byRet:" + rpy.byRet + ",lEquip_UID:" + rpy.lEquip_UID + ",iEquip_PID:" + rpy.iEquip_PID + ",byIsEquipSlot:" + rpy.byIsEquipSlot + ",iSlotNum:" + rpy.iSlotNum
                    + ",itemUID:" + rpy.sItem.lUID + ",itemPID:" + rpy.sItem.iPID + ",itemCnt:" + rpy.sItem.iQty;
                SendLogMessage(strLogText);

                NetManager_GS.instance.Recv_Rpy_Item_PutOn(rpy, Hd, 6011);

                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Rpy_Item_PutOn catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }

        /// <summary>
        /// Logs the card's new enhance level and each refund item as "[i/n]" with UID, PID and
        /// count, then forwards the reply. An empty refund list logs nothing after the summary
        /// line.
        /// </summary>
        public bool P_Rpy_Card_Enhance(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_Enhance rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "Rpy_Card_Enhance도착,로그확인";
                SendLogMessage(strLogText);

                strLogText = "byRet:" + rpy.byRet + ",lCard_UID:" + rpy.lCard_UID + ",iCard_PID:" + rpy.iCard_PID + ",byEnhance:" + rpy.byEnhance;
                SendLogMessage(strLogText);

                int n = rpy.lstRefundItem.Count;
                for (int i = 0; i < n; i++)
                {
                    SItem v = rpy.lstRefundItem[i];
                    strLogText = "[" + i + "/" + n + "]환급아이템,UID:" + v.lUID +", PID:" + v.iPID +", CNT" + v.iQty;
                    SendLogMessage(strLogText);
                }

                NetManager_GS.instance.Recv_Rpy_Card_Enhance(rpy, Hd, 6012);

                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Rpy_Card_Enhance catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }

        /// <summary>
        /// Logs the evolution result with the summon stone used, its quantity and the remaining
        /// gold, then a message chosen from byRet, then forwards the reply for every code. The
        /// field labels say Need_ while the values come from lSummonStone_UID and iSummonStone_Qty,
        /// so log text and field names differ.
        /// </summary>
        public bool P_Rpy_Card_Evolution(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_Evolution rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "Rpy_Card_Evolution도착,로그확인";
                SendLogMessage(strLogText);
                strLogText = "byRet:" + rpy.byRet + ",lCard_UID:" + rpy.lCard_UID + ",iCard_PID:" + rpy.iCard_PID + ",byEvolution:" + rpy.byEvolution +
                              ",lNeed_SummonStone_UID:" + rpy.lSummonStone_UID + ",iNeed_SummonStone_Qty:" + rpy.iSummonStone_Qty + ",iGold:" + rpy.iGold;
                SendLogMessage(strLogText);

                // Codes 0 to 3 carry general meanings (failure, success, user not found, cannot
                // hold more). Codes 50 to 57 are specific to evolution, such as cost too low, a
                // unit placed in a deck or guardian, or the card already summoned.
                switch (rpy.byRet)
                {
                    case 0:
                        strLogText = ",진화실패.";
                        break;
                    case 1:
                        strLogText = ",진화성공";
                        break;
                    case 2:
                        strLogText = ",유저정보를 찾을수 없다.";
                        break;
                    case 3:
                        strLogText = ",더이상 보유할수 없다.";
                        break;
                    case 50:
                        strLogText = ",진화비용이 부족하다.";
                        break;
                    case 51:
                        strLogText = ",덱,가디언에 있는 유닛은 진화재료로 쓰일수없다.";
                        break;
                    case 52:
                        strLogText = "재료 정보가 올바르지 않습니다.";
                        break;
                    case 53:
                        strLogText = ",타겟정보를 찾을 수 없다.";
                        break;
                    case 54:
                        strLogText = ",해당 소환석으로 진화할수 없습니다.";
                        break;
                    case 55:
                        strLogText = ",더 이상 진화할 수 없습니다";
                        break;
                    case 56:
                        strLogText = ",재료가 부족하다.";
                        break;
                    case 57:
                        strLogText = "이미 소환한 카드 입니다.";
                        break;
                    // Unlike the game-result tables, the default uses +=, so the suffix is added
                    // to the field dump built above. An unlisted code such as 9 therefore logs the
                    // whole field line a second time with the failure suffix at its end.
                    default:
                        strLogText += ",실패";
                        break;
                }
                SendLogMessage(strLogText);

                NetManager_GS.instance.Recv_Rpy_Card_Evolution(rpy, Hd, 6013);

                return true;
            }
            catch (System.Exception e)
            {
                // The catch text names P_Rpy_Evolution, not the method's full name, so error logs
                // for this handler are found under that label.
                string strLogText = "### P_Rpy_Evolution catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }

        /// <summary>
        /// Logs the combine result, the resulting item's UID, PID and quantity, the gold needed and
        /// the gold left, and each simple item entry as "[i/n]". It then logs a message chosen from
        /// byRet and forwards the reply for every code.
        /// </summary>
        public bool P_Rpy_Item_Combine(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Combine rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "Rpy_Item_Combine도착,로그확인";
                SendLogMessage(strLogText);

                strLogText = "byRet:" + rpy.byRet + ",lItem_UID:" + rpy.lItem_UID + ",iItem_PID:" + rpy.iItem_PID + ",iItem_Qty:" + rpy.iItem_Qty + ",iNeedGold:" + rpy.iNeedGold + ",iGold:" + rpy.iGold;
                SendLogMessage(strLogText);

                // Simple entries carry only PID and quantity, with no UID.
                int n2 = rpy.lst_ItemSimple.Count;
                for (int i = 0; i < n2; i++)
                {
                    SItem_Simple v = rpy.lst_ItemSimple[i];
                    strLogText = "[" + i + "/" + n2 + "]아이템,iItem_PID:" + v.iItem_PID + ",iItem_Qty:" + v.iItem_Qty;
                    SendLogMessage(strLogText);
                }

                // Codes 0 to 3 match the general meanings used in the evolution reply. Codes 50 to
                // 54 are specific to combining: cost, units in a deck or guardian, missing
                // material, too little material, and missing master-table data.
                switch (rpy.byRet)
                {
                    case 0:
                        strLogText = ",합성실패.";
                        break;
                    case 1:
                        strLogText = ",합성성공";
                        break;
                    case 2:
                        strLogText = ",유저정보를 찾을수 없다.";
                        break;
                    case 3:
                        strLogText = ",더이상 보유할수 없다.";
                        break;
                    case 50:
                        strLogText = ",합성비용이 부족하다.";
                        break;
                    case 51:
                        strLogText = ",덱,가디언에 있는 유닛은 재료로 쓰일수없다.";
                        break;
                    case 52:
                        strLogText = ",재료정보를 찾을 수 없다.";
                        break;
                    case 53:
                        strLogText = ",재료가 부족합니다.";
                        break;
                    case 54:
                        strLogText = ",마스터테이블 정보가 없습니다..";
                        break;
                    // As in the evolution handler, an unlisted code appends the suffix to the
                    // field dump, so that line is logged twice.
                    default:
                        strLogText += ",실패";
                        break;
                }
                SendLogMessage(strLogText);

                NetManager_GS.instance.Recv_Rpy_Item_Combine(rpy, Hd, 6014);

                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Rpy_Item_Combine catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }

        /// <summary>
        /// Logs the skill-up result with the user's skill points and refill time, gold, card, skill
        /// slot, skill PID and new level. It then logs a message chosen from byRet and forwards the
        /// reply for every code.
        /// </summary>
        public bool P_Rpy_Char_SkillUp(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Char_SkillUp rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "Rpy_Char_SkillUp도착,로그확인";
                SendLogMessage(strLogText);

                strLogText = "byRet:" + rpy.byRet + ",SkPoint:" + rpy.iUser_SkillPoint + ",lRefillSkillPoint_NextTime:" + rpy.lRefillSkillPoint_NextTime + ",Gold:" + rpy.iGold + ",CardUID:" + rpy.lCard_UID + ",CardPID:" + rpy.iCard_PID + ",Sk_Slot:" + rpy.bySkillSlot + ",Sk_PID:" + rpy.iSkill_PID + ",Sk_Level:" + rpy.iSkill_Level;
                SendLogMessage(strLogText);

                // Codes 0 to 9 are used here. Unlike the evolution and combine tables, 2 to 4 mean
                // missing card, item or skill data, and 5 to 9 are level, point, gold and
                // requirement limits.
                switch (rpy.byRet)
                {
                    case 0:
                        strLogText = ",스킬업실패.";
                        break;
                    case 1:
                        strLogText = ",스킬업성공";
                        break;
                    case 2:
                        strLogText = ",해당 카드정보가 없습니다..";
                        break;
                    case 3:
                        strLogText = ",해당 아이템정보가 없습니다.";
                        break;
                    case 4:
                        strLogText = ",해당 스킬정보가 없습니다.";
                        break;
                    case 5:
                        strLogText = "더 이상 스킬업 할수 없다.(만렙)";
                        break;
                    case 6:
                        strLogText = "카드레벨을 넘을수 없다.";
                        break;
                    case 7:
                        strLogText = ",스킬포인트가 부족하다.";
                        break;
                    case 8:
                        strLogText = "골드가 부족하다.";
                        break;
                    case 9:
                        strLogText = "요구레벨에 도달하지 못했습니다.";
                        break;
                    // Unlisted codes append the suffix to the field dump above, as in the
                    // evolution handler.
                    default:
                        strLogText += ",실패";
                        break;
                }
                SendLogMessage(strLogText);

                NetManager_GS.instance.Recv_Rpy_Char_SkillUp(rpy, Hd, 6015);

                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Rpy_Char_SkillUp catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }

        /// <summary>
        /// Logs the artifact enhancement result: the card, the target slot and its new enhance
        /// point, the target item, gold, the dia-use flag and remaining dia. It then logs each
        /// material item as "[i/n]" and forwards the reply.
        /// </summary>
        public bool P_Rpy_Artifact_Enhance(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Artifact_Enhance rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "Rpy_Artifact_Enhance도착,로그확인";
                SendLogMessage(strLogText);

                strLogText = "byRet:" + rpy.byRet + ",lCard_UID:" + rpy.lCard_UID + 
				                ",iCard_PID:" + rpy.iCard_PID + 
				                ",iTarget_SlotNum:" + rpy.iTarget_SlotNum + 
				                ",iTarget_EnhancePoint:" + rpy.iTarget_EnhancePoint + 
				                ",Target_UID:" + rpy.sItem_Target.lUID + 
				                ",Target_PID:" + rpy.sItem_Target.iPID + 
				                ",Target_Qty:" + rpy.sItem_Target.iQty + 
				                ",iGold:" + rpy.iGold + 
				                ",byUseDia:" + rpy.byUseDia + 
				                ",iDia:" + rpy.iDia;
                SendLogMessage(strLogText);

                // ItemList holds the material items. The material lines have no separators between
                // fields, so the values run into the next label.
                int n = rpy.ItemList.Count;
                for (int i = 0; i < n; i++)
                {
                    SItem v = rpy.ItemList[i];
                    strLogText = "[" + i + "/" + n + "]재료아이템,lUID:" + v.lUID + "iPID:" + v.iPID + "iQty:" + v.iQty;
                    SendLogMessage(strLogText);
                }


                NetManager_GS.instance.Recv_Rpy_Artifact_Enhance(rpy, Hd, 6016);

                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Rpy_Artifact_Enhance catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }

        /// <summary>
        /// Logs the market type and next refresh time, then one line per product slot with PID,
        /// quantity, bought flag, cost, cost type and object type, then forwards the reply.
        /// </summary>
        public bool P_Rpy_MarketList(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MarketList rpy)
        {
            try
            {
                string strLogText = "";
                strLogText = "Rpy_MarketList도착,로그확인";
                SendLogMessage(strLogText);

                strLogText = "byRet:" + rpy.byRet + ",byMarketType:" + rpy.byMarketType + ",iNextFreshTime:" + rpy.iNextFreshTime;
                SendLogMessage(strLogText);

                // An empty product list logs only the summary line and still forwards the reply.
                int n = rpy.lstMarket_Product.Count;
                for (int i = 0; i < n; i++) {
                    SMarket_Product v = rpy.lstMarket_Product[i];
                    strLogText = "[" + i + "/" + n + "]상점슬롯,Slot:" + v.bySlotNum + ",PID:" + v.iProduct_PID + ",Qty:" + v.iProductQty + ",Buy:" + v.byIsBuy + ",Cost:" + v.iCost + ",CostType:" + v.byCostType + ",ObjectType:" + v.byObjectType;
                    SendLogMessage(strLogText);
                }

                NetManager_GS.instance.Recv_Rpy_MarketList(rpy, Hd, 6017);

                return true;
            }
            catch (System.Exception e)
            {
                string strLogText = "### P_Rpy_MarketList catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }
            return true;
        }


        /// <summary>
        /// Logs the purchase result with the cost type and value paid, the slot and product, and
        /// the chest, dia, contents, monthly-cash and war-reset counters. It then logs each
        /// received item and card and forwards the reply. strLogText is declared outside the try so
        /// the catch reuses it.
        /// </summary>
        public bool P_Rpy_Market_Buy(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Market_Buy rpy)
        {
            string strLogText = "";
            try
            {
                strLogText = "Rpy_Market_Buy도착,로그확인";
                SendLogMessage(strLogText);
                // The label lRegNormalChest_Time is printed with the value of
                // lChestNormal_NextTime, so log text and field names differ.
                strLogText = "byRet:" + rpy.byRet + ",byCostType:" + rpy.sMarket_Value.byCostType + ",iValue:" + rpy.sMarket_Value.iValue + ",byMarketType:" + rpy.byMarketType + ",bySlotNum:" + rpy.bySlotNum + ",iProduct_PID:" + rpy.iProduct_PID + ",byNormalChest_Cnt:" + rpy.byNormalChest_Cnt + ",lRegNormalChest_Time:" + rpy.lChestNormal_NextTime + ",iOverlapped_Dia:" + rpy.iOverlapped_Dia + ",byOpenContents:" + rpy.byOpenContents + ",lMonth_Cash_EndTime:" + rpy.lMonth_Cash_EndTime + ",byWarResetCnt:" + rpy.byWarResetCnt + "";
                SendLogMessage(strLogText);

                int n = rpy.lstItem.Count;
                if (n != 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        strLogText = "sItem.lUID:" + rpy.lstItem[i].lUID + ",sItem.iPID:" + rpy.lstItem[i].iPID + ",sItem.iQty:" + rpy.lstItem[i].iQty;
                        SendLogMessage(strLogText);
                    }
                }
                // Cards received from the purchase are logged with only UID, character PID and
                // enhance level.
                int n2 = rpy.lstCard.Count;
                if(n2 != 0)
                {
                    for (int i = 0; i < n2; i++)
                    {
                        strLogText = "sCard.lCard_UID:" + rpy.lstCard[i].lCard_UID + ",sCard.iChar_PID:" + rpy.lstCard[i].iChar_PID + ",sCard.byEnhance:" + rpy.lstCard[i].byEnhance;
                        SendLogMessage(strLogText);
                    }
                }


                NetManager_GS.instance.Recv_Rpy_Market_Buy(rpy, Hd, 6018);

                return true;
            }
            catch (System.Exception e)
            {
                strLogText = "### P_Rpy_Market_Buy catch! e : " + e;
                SendLogErrorMessage(strLogText);
            }

            // As in every handler here, true is returned even after an exception, so the RMI
            // caller sees no difference between success and failure.
            return true;
        }
    }
}
