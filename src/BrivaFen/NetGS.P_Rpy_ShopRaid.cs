/*
 * Holds reply handlers on the NetGS partial class for shop, item, mission, coupon and raid
 * messages from the server. Every handler follows one pattern inside a try block. It logs that the
 * reply arrived, builds log text from fields and lists of rpy, then hands rpy and the header Hd,
 * together with a fixed integer that differs per handler, to the matching Recv_ method on
 * Singleton<NetManager_GS>.instance. Any exception, including one thrown by the forward call, is
 * caught and logged through SendLogErrorMessage instead of propagating, and every handler returns
 * true on both paths. The file ends with the SDeck struct describing one deck slot.
 */
using UnityEngine;
using Nettention.Proud;

namespace BrivaFen
{
    public partial class NetGS : MonoSingleton<NetGS>
    {
        ////////////////////////////////////////////////////////////////////////////////////////
        // PC<> GS 패킷
        ////////////////////////////////////////////////////////////////////////////////////////
        //상점 리스트 정보(카드팩,아이템,신비의 상자 정보 포함)
        public bool P_Rpy_MainShop_List_Info(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MainShop_List rpy)
        {
            // The forward call sits inside the try as well, so an exception thrown inside
            // NetManager_GS is caught and logged here, and the caller still receives true.
            try
            {
                string ErrMSG = "P_Rpy_MainShop_List_Info도착,로그확인";
                SendLogMessage(ErrMSG);

                ErrMSG = "[P_Rpy_MainShop_List_Info][ChestInfo] byRet:" + rpy.byRet.ToString();
                SendLogMessage(ErrMSG);

                // One log line per product. An empty lstShop_Product adds nothing after the two
                // header lines and the reply is still forwarded. A null list throws on Count, so
                // the catch logs the exception and the forward never runs.
                for (int i = 0; i < rpy.lstShop_Product.Count; i++)
                {
                    ErrMSG = "[P_Rpy_MainShop_List_Info][ShopProductInfo] iProduct_PID:" + rpy.lstShop_Product[i].iProduct_PID.ToString() + " , ShopType: " + rpy.lstShop_Product[i].byShopType.ToString() + " , byShopEventType: " + rpy.lstShop_Product[i].byShopEventType.ToString() + " , byPay_NoneItemPID: " + rpy.lstShop_Product[i].byPay_NoneItemPID.ToString()
                        + " , iPay_Price: " + rpy.lstShop_Product[i].iPay_Price.ToString() + " , iPay_Price_Origin: " + rpy.lstShop_Product[i].iPay_Price_Origin.ToString() + " , iItemPID: " + rpy.lstShop_Product[i].iItemPID.ToString() + " , iItem_Qty: " + rpy.lstShop_Product[i].iItem_Qty.ToString()
                        + " , byVIPGrade: " + rpy.lstShop_Product[i].byVIPGrade.ToString() + " , byCur_PurchaseCnt: " + rpy.lstShop_Product[i].byCur_PurchaseCnt.ToString() + " , byMax_PurchaseCnt: " + rpy.lstShop_Product[i].byMax_PurchaseCnt.ToString() + " , lRemainTimeSec: " + rpy.lstShop_Product[i].lRemainTimeSec.ToString();
                    SendLogMessage(ErrMSG);
                }

                //NetManager_GS.cs로 보내준다.
				Singleton<NetManager_GS>.instance.Recv_Rpy_MainShop_List_Info(rpy, Hd, 6103);
				return true;
			}
            catch (System.Exception e)
            {
				string ErrMsg = "### P_Rpy_MainShop_List_Info catch! e : " + e.ToString();
				SendLogErrorMessage(ErrMsg);
			}
			// Reached only after a caught exception; because it also returns true, the return
			// value does not tell the caller whether the reply was forwarded.
			return true;
        }

		//상점 아이템 구매 완료
		public bool P_Rpy_MainShop_Buy(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MainShop_Buy rpy)
		{
			try
			{
                string ErrMSG = "P_Rpy_MainShop_Buy 도착,로그확인";
                SendLogMessage(ErrMSG);

                // The summary covers the result code, the market value and its cost type, and the
                // normal chest count and next time, all before the per-item lines.
                ErrMSG = "[P_Rpy_MainShop_Buy] byRet:" + rpy.byRet.ToString() + " , Market_Value.iValue: " + rpy.sMarket_Value.iValue.ToString() + " , Market_Value.byCostType: " + rpy.sMarket_Value.byCostType.ToString()
                    + " byNormal_Chest_Count: " + rpy.byNormal_Chest_Count.ToString() + " lChestNormal_NextTime: " + rpy.lChestNormal_NextTime.ToString();
                SendLogMessage(ErrMSG);

                // Items are logged one per line in list order, followed by the card list the same
                // way; both finish before the forward.
                for (int i = 0; i < rpy.lstItem.Count; i++)
                {
                    ErrMSG = "[P_Rpy_MainShop_Buy][lstItem] iPID:" + rpy.lstItem[i].iPID.ToString() + " , iQty: " + rpy.lstItem[i].iQty.ToString();
                    SendLogMessage(ErrMSG);
                }

                for (int i = 0; i < rpy.lstCard.Count; i++)
                {
                    ErrMSG = "[P_Rpy_MainShop_Buy][lstCard] iPID:" + rpy.lstCard[i].iChar_PID.ToString();
                    SendLogMessage(ErrMSG);
                }

                //NetManager_GS.cs로 보내준다.
                Singleton<NetManager_GS>.instance.Recv_Rpy_MainShop_Buy(rpy, Hd, 6104);
				return true;
			}
            catch (System.Exception e)
            {
				string ErrMsg = "### P_Rpy_MainShop_Buy catch! e : " + e.ToString();
				SendLogErrorMessage(ErrMsg);
			}
			return true;
		}

        //아이템 사용(경험치 아이템만 처리, 비용이 생기는 경우도 있다:알에서 카드 소환)
        public bool P_Rpy_Item_Use_Only_Exp(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Use_Only_Exp rpy)
        {
            try
            {
                string ErrMSG = "P_Rpy_Item_Use_Only_Exp 도착,로그확인";
                SendLogMessage(ErrMSG);

                // The label CardUID is printed from tCardInfo.lTarget_UID and the label CardExp
                // from tCardInfo.iValue.
                ErrMSG = "[P_Rpy_Item_Use_Only_Exp] byRet:" + rpy.byRet.ToString() + " , CardUID: " + rpy.tCardInfo.lTarget_UID.ToString() + " , CardExp: " + rpy.tCardInfo.iValue.ToString();
                SendLogMessage(ErrMSG);

                for (int i = 0; i < rpy.lst_UseItem.Count; i++)
                {
                    ErrMSG = "[P_Rpy_Item_Use_Only_Exp][lstItem] iPID:" + rpy.lst_UseItem[i].iPID.ToString() + " , iQty: " + rpy.lst_UseItem[i].iQty.ToString();
                }

                //NetManager_GS.cs로 보내준다.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Item_Use_Only_Exp(rpy, Hd, 6105);
                return true;
            }
            catch (System.Exception e)
            {
                string ErrMsg = "### P_Rpy_Item_Use_Only_Exp catch! e : " + e.ToString();
                SendLogErrorMessage(ErrMsg);
            }
            return true;
        }

        //카드장착 처리
        public bool P_Rpy_Item_PutOn_Auto(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_PutOn_Auto rpy)
        {
            try
            {
                string ErrMSG = "Rpy_Item_PutOn_Auto 도착,로그확인";
                SendLogMessage(ErrMSG);

                // Logs the result, the gold needed, the gold value and the character PID on one
                // line.
                ErrMSG = "[Rpy_Item_PutOn_Auto] byRet:" + rpy.byRet.ToString() + " , iNeedGold: " + rpy.iNeedGold.ToString()
                    + " , iGold: " + rpy.iGold.ToString() + " , iChar_PID: " + rpy.iChar_PID.ToString();
                SendLogMessage(ErrMSG);

                for (int i = 0; i < rpy.list_Artifact_PID.Count; i++)
                {
                    ErrMSG = "[list_Artifact_PID] iPID:" + rpy.list_Artifact_PID[i].ToString();
                }

                for (int i = 0; i < rpy.list_Artifact_EnhancePoint.Count; i++)
                {
                    ErrMSG = "[list_Artifact_EnhancePoint] Point:" + rpy.list_Artifact_EnhancePoint[i].ToString();
                }

                for (int i = 0; i < rpy.lst_UseItem.Count; i++)
                {
                    ErrMSG = "[P_Rpy_Item_Use_Only_Exp][lstItem] iPID:" + rpy.lst_UseItem[i].iPID.ToString() + " , iQty: " + rpy.lst_UseItem[i].iQty.ToString();
	            }

                // The forward happens only if every list read above succeeded; a null list drops
                // into the catch instead.
                Singleton<NetManager_GS>.instance.Recv_Rpy_Item_PutOn_Auto(rpy, Hd, 6106);
                return true;
            }
            catch (System.Exception e)
            {
                string ErrMsg = "### P_Rpy_Item_Use_Only_Exp catch! e : " + e.ToString();
                SendLogErrorMessage(ErrMsg);
            }
            return true;
        }

        //팝업용 완료된 미션(스테이지) PID 리스트 받기
        public bool P_Ntf_Mission_Complete_Popup(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Ntf_Mission_Complete_Popup rpy)
        {
            try
            {
                string ErrMSG = "Ntf_Mission_Complete_Popup 도착,로그확인";
                SendLogMessage(ErrMSG);
                ErrMSG = "[Ntf_Mission_Complete_Popup]";
                SendLogMessage(ErrMSG);

                // Each completed PID is logged on its own line. With an empty list only the
                // arrival and name lines appear before the forward.
                for (int i = 0; i < rpy.lst_CompletePID.Count; i++)
                {
                    ErrMSG = "[Ntf_Mission_Complete_Popup][lst_CompletePID] iPID:" + rpy.lst_CompletePID[i].ToString();
                    SendLogMessage(ErrMSG);
                }

                Singleton<NetManager_GS>.instance.Recv_Ntf_Mission_Complete_Popup(rpy, Hd, 6107);
                return true;
            }
            catch (System.Exception e)
            {
                string ErrMsg = "### Ntf_Mission_Complete_Popup catch! e : " + e.ToString();
                SendLogErrorMessage(ErrMsg);
            }
            return true;
        }

        //쿠폰사용
        public bool P_Rpy_Coupon(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Coupon rpy)
        {
            try
            {
                string ErrMSG = "P_Rpy_Coupon 도착,로그확인";
                SendLogMessage(ErrMSG);
                // The coupon reply logs only its result code before forwarding.
                ErrMSG = "[P_Rpy_Coupon]byRet:" + rpy.byRet.ToString() ;
                SendLogMessage(ErrMSG);

                Singleton<NetManager_GS>.instance.Recv_Rpy_Coupon(rpy, Hd, 6108);
                return true;
            }
            catch (System.Exception e)
            {
                string ErrMsg = "### P_Rpy_Coupon catch! e : " + e.ToString();
                SendLogErrorMessage(ErrMsg);
            }
            return true;
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        //레이드 패킷
        ////////////////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////////////////
		//현재 레이드 상황 정보
		public bool P_Rpy_Raid_MyInfo(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Raid_MyInfo rpy)
		{
			try
			{
                string ErrMSG = "P_Rpy_Raid_MyInfo 도착,로그확인";
                SendLogMessage(ErrMSG);
                // The summary line covers the raid PID, challenge count, damage, raid coin, rank
                // and remaining reset time.
                ErrMSG = "[P_Rpy_Raid_MyInfo]byRet:" + rpy.byRet.ToString() + " iRaidPID:" + rpy.iRaidPID.ToString() 
                    + " byRaidChallengeCnt:" + rpy.byRaidChallengeCnt.ToString() + " iDamage:" + rpy.iDamage.ToString() 
                    + " iRaidCoin:" + rpy.iRaidCoin.ToString() 
                    + " lRank:" + rpy.lRank.ToString() + " lReset_RemainTime:" + rpy.lReset_RemainTime.ToString();
                SendLogMessage(ErrMSG);

				//추천덱
				ErrMSG = "lst_RecommendDeck : ";
				// Deck entries are appended to one line as (slot type, UID) pairs. Two entries (1,
				// 100) and (2, 200) give "lst_RecommendDeck : (1, 100), (2, 200), " with the
				// trailing separator kept; an empty list logs only the prefix.
				for (int i = 0; i < rpy.lst_RecommendDeck.Count; i++)
				{
					ErrMSG = ErrMSG + "(" + rpy.lst_RecommendDeck[i].byDeckSlotType.ToString() + ", "
												+ rpy.lst_RecommendDeck[i].lUID.ToString() + "), ";
                }
				SendLogMessage(ErrMSG);

				Singleton<NetManager_GS>.instance.Recv_Rpy_Raid_MyInfo(rpy, Hd, 6109);
				return true;
			}
			catch (System.Exception e)
			{
				string ErrMsg = "### P_Rpy_Raid_MyInfo catch! e : " + e.ToString();
				SendLogErrorMessage(ErrMsg);
			}
			return true;
		}

		////////////////////////////////////////////////////////////////////////////////////////
		//레이드 시작(길드전 버프 정보 포함).
        public bool P_Rpy_Raid_Start(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Raid_Start rpy)
		{
			try
			{
                string ErrMSG = "P_Rpy_Raid_Start 도착,로그확인";
                SendLogMessage(ErrMSG);
                ErrMSG = "[P_Rpy_Raid_Start]byRet:" + rpy.byRet.ToString() + "byRaidChallengeCnt:" + rpy.byRaidChallengeCnt.ToString();

				// The buff count is read once, and each buff gets its own line with no separator
				// between fields. For example, PID 7 at level 2 prints "iBuffPID:7iLevel:2".
				int count=rpy.lst_MyGuildBattleBuff.Count;
				for(int i=0;i<count;i++)
				{
					ErrMSG="[lst_GuildBattleBuff]iBuffPID:"+rpy.lst_MyGuildBattleBuff[i].iBuffPID.ToString()+"iLevel:"+rpy.lst_MyGuildBattleBuff[i].iLevel.ToString();
					SendLogMessage(ErrMSG);	
				}

                SendLogMessage(ErrMSG);

                Singleton<NetManager_GS>.instance.Recv_Rpy_Raid_Start(rpy, Hd, 6110);
				return true;
			}
			catch (System.Exception e)
			{
				string ErrMsg = "### P_Rpy_Raid_Start catch! e : " + e.ToString();
				SendLogErrorMessage(ErrMsg);
			}
			return true;
		}

		////////////////////////////////////////////////////////////////////////////////////////
		//레이드 한 차례 끝났을 때
        public bool P_Rpy_Raid_Finish(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Raid_Finish rpy)
		{
			try
			{
                string ErrMSG = "P_Rpy_Raid_Finish 도착,로그확인";
                SendLogMessage(ErrMSG);
                // Before and current values are logged side by side, best damage first and then
                // rank, with no separators between fields.
                ErrMSG = "[P_Rpy_Raid_Finish]byRet:" + rpy.byRet.ToString() + "iBefore_BestDamage:" + rpy.iBefore_BestDamage.ToString() + "iCur_Damage:" + rpy.iCur_Damage.ToString() + "lBefore_Rank:" + rpy.lBefore_Rank.ToString() + "lCur_Rank:" + rpy.lCur_Rank.ToString();
                SendLogMessage(ErrMSG);

				Singleton<NetManager_GS>.instance.Recv_Rpy_Raid_Finish(rpy, Hd, 6111);
				return true;
			}
			catch (System.Exception e)
			{
				string ErrMsg = "### P_Rpy_Raid_Finish catch! e : " + e.ToString();
				SendLogErrorMessage(ErrMsg);
			}
			return true;
		}

		//////////////////////////////////////////////////////////////////////////////////////
		// 덱 구조체
		public struct SDeck
		{
			/// <summary>
			/// Declared inside NetGS, so code outside the class refers to it as NetGS.SDeck.
			/// </summary>
			public int iDeckNo;		// 몇번 덱
			public long lCard_UID;	// 카드 일련번호(없으면 -1)
			public byte byCardLocaion;	// 장착된 카드 위치 정보(0: 전체(Full) , 1~5 : 왼쪽 1~5번째)
		};
    }
}	
