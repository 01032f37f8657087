/*
 * Holds the main shop's product entries, split into treasure-box, gold and VIP tabs and built from
 * the server's product list reply. Recv_Rpy_MainShop_List_Info clears all three tabs, then wraps
 * each product in the ShopData subclass for its shop type. A later buy reply goes only to the box
 * tab, which refreshes its free counts and timers. Each entry with remaining time owns a TimeWork
 * registered on the caller's LocalRefeatingTimeWork, which repeatedly refreshes an optionally
 * attached UILabel. Clear and Release unregister through the LocalRefeatingTimeWork passed in, so
 * it has to be the one the entries were registered on.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using BrivaFen;
using static Info_Item;

/// <summary>
/// 메인 상점 데이터 보관 객체.
/// </summary>
public class UI_ChestMainShopData
{
//▶ Type Define ==============================
    // 보관 데이터 기본 클래스.
    public class ShopData
    {
        /// <summary>
        /// Prefix placed before both the day form and the HH_MM_SS form of the remaining time;
        /// UILabel reads the bracketed value as a text color tag.
        /// </summary>
        protected const string c_TimeColor = "[9b927b]";

        // -- fields ------------------------- //
        public readonly ESHOP_TYPE eShopType;
        public readonly int iProduct_PID;
        /// <summary>
        /// Item master looked up in the SProduct constructor; the SMarket_Product constructor never
        /// assigns it, so it keeps its default there.
        /// </summary>
        public readonly Info_Item.Master_Item masterRef;
        public readonly ESHOP_EVENT_TYPE eShopEventType;

        /// <summary>
        /// Seconds left, as last given to setRemainTime; OnTimeWorkEnd sets it to 0 when the
        /// countdown finishes, and isRemainTimeExist and the label logic read it.
        /// </summary>
        long lRemainTimeSec;
        public readonly Def.ENONE_ITEM_PID ePayItemPID;
        public readonly int iPay_Price_Org;
        public readonly int iPay_Price;

        /// <summary>
        /// Created on the first positive remaining time and reused after that; removeTimeWork does
        /// not null it, so isTimeWorkEnd then depends on IsEnd.
        /// </summary>
        TimeWork _timeWork;
        /// <summary>
        /// Label refreshed on each timer repeat; while null, the timer runs without touching any
        /// UI.
        /// </summary>
        UILabel _uiTimeLabel;


        // -- property ----------------------- //
        public bool isRemainTimeExist { get { return (0 < lRemainTimeSec); } }
        /// <summary>
        /// Also true when there is no timer at all, so a box that never had a cooldown counts as
        /// finished.
        /// </summary>
        public bool isTimeWorkEnd { get { return (_timeWork == null || _timeWork.IsEnd()); } }


        // -- constructor -------------------- //
        public ShopData(ref SProduct data, LocalRefeatingTimeWork localTimeWork)
        {
            this.eShopType = (ESHOP_TYPE)data.byShopType;
            this.iProduct_PID = data.iProduct_PID;
            {
                int iPID = 0;
                // Only VIP products can point at a different item: a nonzero iItemPID wins and 0
                // falls back to the product PID, e.g. product 300 with iItemPID 0 looks up item
                // 300.
                switch (eShopType)
                {
                    case ESHOP_TYPE.VIP:    // VIP상점만 1:1 아이템 매칭
                        iPID = (data.iItemPID == 0) ? this.iProduct_PID : data.iItemPID;
                        break;
                    default:                // 그 외에는 상품 ID 자체가 아이템 ID
                        iPID = this.iProduct_PID;
                        break;
                }
                MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iPID, out this.masterRef);
            }
            this.eShopEventType = (ESHOP_EVENT_TYPE)data.byShopEventType;
            // eShopEventType is assigned before this call because setRemainTime reads it to choose
            // the timer flow.
            setRemainTime(data.lRemainTimeSec, localTimeWork);
            this.ePayItemPID = (Def.ENONE_ITEM_PID)data.byPay_NoneItemPID;
            this.iPay_Price_Org = data.iPay_Price_Origin;
            this.iPay_Price = data.iPay_Price;
        }

        /// <summary>
        /// Used for cash-market products, which carry no timer and no in-game price; eShopType and
        /// masterRef keep their defaults.
        /// </summary>
        public ShopData(ref SMarket_Product data)
        {
            this.iProduct_PID = data.iProduct_PID;
            this.eShopEventType = ESHOP_EVENT_TYPE.NONE;
            // With zero time and no scheduler this only reaches removeTimeWork, which skips
            // RemoveWork because _timeWork is still null and just clears the label.
            setRemainTime(0, null);
            this.ePayItemPID = Def.ENONE_ITEM_PID.CASH;
            this.iPay_Price_Org = 0;
            this.iPay_Price = 0;
        }


        // -- functions ---------------------- //
        // 인스턴스 소멸.
        public virtual void Release(LocalRefeatingTimeWork localTimeWork)
        {
            // Unregisters the repeat callback so the scheduler stops calling into a discarded
            // entry.
            removeTimeWork(localTimeWork);
        }

        // 구매가에 해당하는 아이템의 무료 여부 반환.
        public virtual bool IsPriceFree()
        {
            return false;
        }

        // 행운 구슬을 사용해 올릴 수 있는 아이템 목록 반환.
        public virtual List<Info_Char.Master_Char> GetLuckyUpItemList()
        {
            return null;
        }

        // 무료 이벤트명 반환.
        public virtual string GetEventItemName()
        {
            return null;
        }

        // 무료 이벤트 라벨 세팅.
        public virtual bool SetFreeEventLabel(UILabel uiLabel, out bool bFreeOn)
        {
            bFreeOn = false;
            return false;
        }

        // 구매후 획득수량 반환.
        public virtual int GetRecvQty()
        {
            return 0;
        }

        // 구매에 필요한 VIP등급 반환.
        public virtual int GetNeedVIP()
        {
            return 0;
        }

        // 최대 구매수량 반환.
        public virtual int GetMaxProductQty()
        {
            return 0;
        }

        // 현재 구매된 수량 반환.
        public virtual int GetCurPurchaseCnt()
        {
            return 0;
        }

        // 상품 구매했을 때.
        public virtual void BuyProduct()
        {}


        // -- Time Work funcs. --------------- //
        // 구매가 반환.
        public int GetBuyPrice()
        {
            // A free entry costs 0 whatever iPay_Price holds, e.g. a box with free uses left and
            // an ended cooldown returns 0.
            return (IsPriceFree() == true) ? 0 : iPay_Price;
        }

        /// <summary>
        /// A positive time creates the timer once and registers it for repeated callbacks; later
        /// calls reset its value and register it again. Zero or negative time unregisters it and
        /// drops the label.
        /// </summary>
        protected void setRemainTime(long remainTimeSec, LocalRefeatingTimeWork localTimeWork)
        {
            lRemainTimeSec = remainTimeSec;

            if (0 < lRemainTimeSec) { // 남은 시간있음.
                if (_timeWork == null) {
                    // 무료이벤트인 경우는 end time, 아니면 남은 시간에 따라.
                    var eFlow = (eShopEventType == ESHOP_EVENT_TYPE.FREE) ? TimeWork.ETIME_FLOW.END_TIME : TimeWork.ETIME_FLOW.REMAIN_TIME;
                    _timeWork = TimeWork.Create(eFlow, lRemainTimeSec, new TimeWork.AtTimeMethod(this.OnTimeWorkEnd));
                    localTimeWork.InsertWork(new TimeWork.AtTimeMethod(this.OnTimeWorkRepeat), _timeWork);
                } else {
                    _timeWork.SetTimeValue(lRemainTimeSec);
                    // The flow chosen when the timer was created is kept; only its value changes.
                    localTimeWork.InsertWork(new TimeWork.AtTimeMethod(this.OnTimeWorkRepeat), _timeWork);
                }
            }
            else { // 남은 시간 없음.
                removeTimeWork(localTimeWork);
            }
        }

        void removeTimeWork(LocalRefeatingTimeWork localTimeWork)
        {
            // Needs both a timer and a scheduler; entries that never had a timer, or calls with a
            // null scheduler, only drop the label.
            if (_timeWork != null && localTimeWork != null) {
                localTimeWork.RemoveWork(new TimeWork.AtTimeMethod(this.OnTimeWorkRepeat));
            }
            _uiTimeLabel = null;
        }
        
        /// <summary>
        /// Day form, used when at least one day remains: 1 day 5 hours gives c_TimeColor, "1", the
        /// Info14 text, " 5" and the Info15 text, with minutes and seconds dropped.
        /// </summary>
        string ConvRemainTimeToDayString(ref System.TimeSpan remainTime)
        {
            Info_String infoStr = MonoSingleton<Info_Manager>.instance.String;
            return string.Format("{0}{1}{2} {3}{4}", c_TimeColor, remainTime.Days, infoStr.GetString("Info14"),
                                                     remainTime.Hours, infoStr.GetString("Info15"));
        }
        /// <summary>
        /// Reads _timeWork directly; the callers here call it only after checking that remaining
        /// time is positive.
        /// </summary>
        public string ConvRemainTimeToTimeString()
        {
            return (c_TimeColor + _timeWork.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS));
        }

        /// <summary>
        /// Attaching a label refreshes it at once instead of waiting for the next repeat; with no
        /// timer, or with a null label, only the link is cleared and the label text stays as it
        /// was.
        /// </summary>
        public void SetTimeLabel(UILabel uiLabel)
        {
            if (_timeWork != null) {
                _uiTimeLabel = uiLabel;
                OnTimeWorkRepeat(_timeWork);
            }
            else {
                _uiTimeLabel = null;
            }
        }

        /// <summary>
        /// Base layout: the first line is the Mission11 string with the day form when a day or more
        /// remains, otherwise the Explore18 string with HH_MM_SS; at 0 seconds nothing is appended,
        /// so the label ends up empty.
        /// </summary>
        protected virtual void makeTimeString(ref StringBuilder sbRemainTime)
        {
            if (lRemainTimeSec > 0)
            {
                // 남은 시간 1분 미만인 상황까지 고려.
                System.TimeSpan remainTime = _timeWork.GetTime();
                if (0 < remainTime.Days)
                {
                    sbRemainTime.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Mission11"));
                    sbRemainTime.AppendFormat("\n{0}", ConvRemainTimeToDayString(ref remainTime));
                }
                else
                {
                    sbRemainTime.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Explore18"));
                    sbRemainTime.AppendFormat("\n{0}", ConvRemainTimeToTimeString());
                }
            }
        }

        protected void refreshTimeLabel()
        {
            StringBuilder sbRemainTime = new StringBuilder();
            makeTimeString(ref sbRemainTime);
            // Needs _uiTimeLabel to be set; OnTimeWorkRepeat checks that before calling.
            _uiTimeLabel.text = sbRemainTime.ToString();
        }

        /// <summary>
        /// Runs on each scheduler repeat and once from SetTimeLabel. After OnTimeWorkEnd zeroes the
        /// time, the next call still writes the final text, then detaches the label so later
        /// repeats leave it alone.
        /// </summary>
        void OnTimeWorkRepeat(TimeWork tw)
        {
            if (_uiTimeLabel != null) { // 상품 획득에 대해 무조건 텍스트가 나오도록 한다.
                refreshTimeLabel();
            }

            if (lRemainTimeSec == 0) { // 종료!
                _uiTimeLabel = null;
            }
        }

        void OnTimeWorkEnd(TimeWork tw)
        {
            // Only marks the time as over; isTimeWorkEnd and IsPriceFree see the finished timer,
            // and the label clean-up waits for the next repeat.
            this.lRemainTimeSec = 0;
        }
    }

    // 획득보기 상자 타입 구매품 데이터.
    public class ShopData_Box : ShopData
    {
        /// <summary>
        /// Free purchases still available, taken first from the product's iItem_Qty and later from
        /// the buy reply.
        /// </summary>
        int iRemainFreeChestCount;


        public ShopData_Box(ref SProduct data, LocalRefeatingTimeWork localTimeWork)
            : base(ref data, localTimeWork)
        {
            iRemainFreeChestCount = data.iItem_Qty; // 몇 번 더 무료구매 가능한지 회수.
        }

        public void Recv_Rpy_MainShop_Buy(Rpy_MainShop_Buy rpy, LocalRefeatingTimeWork localTimeWork)
        {
            // Only boxes whose item master has Value1 equal to 1 and a positive Value2 react to
            // the reply; other box entries are left untouched.
            if (this.masterRef.Value1 == 1 && this.masterRef.Value2 > 0) {
                // 리턴 프로토콜로 들어온 남은 시간으로 갱신.
                long lRemainTimeSec = 0;
                // Value2 of 5 is the only case that reads the reply; any other positive Value2
                // leaves the time at 0, which unregisters the timer.
                switch (this.masterRef.Value2) {
                    case 5: // 무료 구매 재화형 상자.
                        iRemainFreeChestCount = rpy.byNormal_Chest_Count;
                        lRemainTimeSec = rpy.lChestNormal_NextTime;
                        break;
                }
                // A positive next time restarts the countdown on the existing timer, e.g. 3600
                // resets it to one hour; 0 unregisters it.
                setRemainTime(lRemainTimeSec, localTimeWork);
            }
        }

        public override bool IsPriceFree()
        {
            bool bRet = false;
            // Free only when uses remain and no cooldown is running, e.g. 2 uses left with a
            // running timer is not free, and 0 uses left is never free.
            if (0 < iRemainFreeChestCount) { // 횟수 남았음.
                bRet = isTimeWorkEnd;
            }
            return bRet;
        }

        /// <summary>
        /// Returns true when the caller should fill the label itself, which happens only when
        /// Value2 is 0. Free-chest boxes write the label here, as a live countdown while time
        /// remains or as the static count text otherwise. bFreeOn is set in every case.
        /// </summary>
        public override bool SetFreeEventLabel(UILabel uiLabel, out bool bFreeOn)
        {
            bool bRet = true;
            bFreeOn = IsPriceFree();
            if (0 < this.masterRef.Value2) { // 무료 구매 재화형 상자.
                bRet = false;
                if (isRemainTimeExist) {
                    SetTimeLabel(uiLabel);
                } else {
                    StringBuilder sbFreeInfo = new StringBuilder();
                    makeFreeEventString(ref sbFreeInfo);
                    uiLabel.text = sbFreeInfo.ToString();
                }
            }
            return bRet;
        }

        void makeFreeEventString(ref StringBuilder sbFreeInfo)
        {
            // Value2 doubles as the free maximum, so the text reads title, remaining and maximum,
            // e.g. "<title> 2/5" when 2 of 5 are left.
            int iFreeMax = this.masterRef.Value2;
            string strTitle = MonoSingleton<Info_Manager>.instance.String.GetString("Chest7+Chest2"); // 정기 무료 / 남은 무료 
            sbFreeInfo.AppendFormat("{0} {1}/{2}", strTitle, iRemainFreeChestCount, iFreeMax);
        }

        /// <summary>
        /// Replaces the base layout: the count line always comes first and the HH_MM_SS line
        /// follows only while time remains, so when the timer ends the label falls back to just the
        /// count.
        /// </summary>
        protected override void makeTimeString(ref StringBuilder sbRemainTime)
        {
            makeFreeEventString(ref sbRemainTime);
            if (isRemainTimeExist) {
                sbRemainTime.AppendFormat("\n{0}", ConvRemainTimeToTimeString());
            }
        }
    }

    // 골드 데이터.
    public class ShopData_Gold : ShopData
    {
        public int iExchgGold;


        public ShopData_Gold(ref SProduct data, LocalRefeatingTimeWork localTimeWork)
            : base(ref data, localTimeWork)
        {
            // For gold products, the product's item quantity is the gold received, which
            // GetRecvQty returns.
            this.iExchgGold = data.iItem_Qty;
        }

        public override int GetRecvQty()
        {
            return iExchgGold;
        }
    }

    // VIP 데이터.
    public class ShopData_VIP : ShopData
    {
        public int iItemQty;
        public byte byVIPGrade;
        public int iMaxProductQty;
        public int iCurPurchaseCnt;


        public ShopData_VIP(ref SProduct data, LocalRefeatingTimeWork localTimeWork)
            : base(ref data, localTimeWork)
        {
            this.iItemQty = data.iItem_Qty;
            this.byVIPGrade = data.byVIPGrade;
            // Purchase limits arrive as bytes and are widened to int here.
            this.iMaxProductQty = data.byMax_PurchaseCnt;
            this.iCurPurchaseCnt = data.byCur_PurchaseCnt;
        }

        public override int GetRecvQty()
        {
            return iItemQty;
        }

        public override int GetNeedVIP()
        {
            return byVIPGrade;
        }

        public override int GetMaxProductQty()
        {
            return iMaxProductQty;
        }

        public override int GetCurPurchaseCnt()
        {
            return iCurPurchaseCnt;
        }

        public override void BuyProduct()
        {
            // Only bumps the local count; GetCurPurchaseCnt reports it until the next list reply
            // rebuilds the entry.
            iCurPurchaseCnt += 1;
        }
    }

    // 캐시 데이터.
    public class ShopData_Cash : ShopData
    {
        public readonly Info_Market.SCASH_Product masterRef_Cash; // 마켓 상품 mst.
        public readonly int iExchgDia;


        public ShopData_Cash(ref SMarket_Product data)
            : base(ref data)
        {
            // Market master found by the cash product PID.
            this.masterRef_Cash = MonoSingleton<Info_Manager>.instance.Market.FindCashProduct(data.iProduct_PID);
        }

        public override int GetRecvQty()
        {
            return iExchgDia;
        }
    }

    // 보관된 ShopData 목록 클래스.
    public class ShopDataList<T> where T : ShopData
    {
        /// <summary>
        /// Owned entries; Release sets the list to null, after which it cannot be used again.
        /// </summary>
        protected List<T> _lstData = new List<T>();


        // -- property ----------------------- //
        public int Count { get { return _lstData.Count; } }
        /// <summary>
        /// An index at or past Count gives null instead of throwing, e.g. index 3 on a 3-entry
        /// list; a negative index still reaches List and throws.
        /// </summary>
        public T this[int index] { get { return (index < Count) ? _lstData[index] : (T)null; } }


        // -- functions ---------------------- //
        protected void Add(T data)
        {
            _lstData.Add(data);
        }

        public void Clear(LocalRefeatingTimeWork localTimeWork)
        {
            // Each entry is released first so its timer callback leaves the scheduler before the
            // reference is dropped.
            foreach (var data in _lstData) {
                data.Release(localTimeWork);
            }
            _lstData.Clear();
        }

        public void Release(LocalRefeatingTimeWork localTimeWork)
        {
            Clear(localTimeWork);
            _lstData = null;
        }

        public void CutLinkTimeLabel()
        {
            // Detaches every entry's label while the timers keep running.
            foreach (var data in _lstData) {
                data.SetTimeLabel(null);
            }
        }
    }
    public class BoxTabDataList : ShopDataList<ShopData_Box>
    {
        // -- functions ---------------------- //
        public void AddData(ref SProduct data, LocalRefeatingTimeWork localTimeWork)
        {
            Add(new ShopData_Box(ref data, localTimeWork));
        }

        public void Recv_Rpy_MainShop_Buy(Rpy_MainShop_Buy rpy, LocalRefeatingTimeWork localTimeWork)
        {
            // Every box entry sees the same reply and filters it by its own item master.
            foreach (var data in _lstData) {
                data.Recv_Rpy_MainShop_Buy(rpy, localTimeWork);
            }
        }
    }
    public class GoldTabDataList : ShopDataList<ShopData_Gold>
    {
        // -- functions ---------------------- //
        public void AddData(ref SProduct data, LocalRefeatingTimeWork localTimeWork)
        {
            Add(new ShopData_Gold(ref data, localTimeWork));
        }
    }
    public class VIPTabDataList : ShopDataList<ShopData_VIP>
    {
        // -- functions ---------------------- //
        public void AddData(ref SProduct data, LocalRefeatingTimeWork localTimeWork)
        {
            Add(new ShopData_VIP(ref data, localTimeWork));
        }
    }


    // -- fields ------------------------- //
    BoxTabDataList      _box = new BoxTabDataList();
    GoldTabDataList     _gold = new GoldTabDataList();
    VIPTabDataList      _vip = new VIPTabDataList();

    // -- property ----------------------- //
    public BoxTabDataList boxTabData { get { return _box; } }
    public GoldTabDataList goldTabData { get { return _gold; } }
    public VIPTabDataList vipTabData { get { return _vip; } }


    // ▶ UI_ChestMainShopData Functions ========
    public void Release(LocalRefeatingTimeWork localTimeWork)
    {
        // Each tab is nulled after release, so the object cannot be reused afterwards; ClearData
        // empties the tabs without nulling them.
        _box.Release(localTimeWork); _box = null;
        _gold.Release(localTimeWork); _gold = null;
        _vip.Release(localTimeWork); _vip = null;
    }


    // -- 메인 상점 UI 이벤트 -----------------------
    public void NotifyPanelClosed(LocalRefeatingTimeWork localTimeWork)
    {
        // Closing the panel drops all entries and their timers; the next list reply rebuilds them.
        ClearData(localTimeWork);
    }


    // -- functions ---------------------- //
    public void ClearData(LocalRefeatingTimeWork localTimeWork)
    {
        _box.Clear(localTimeWork);
        _gold.Clear(localTimeWork);
        _vip.Clear(localTimeWork);
    }

    public void Recv_Rpy_MainShop_List_Info(Rpy_MainShop_List rpy, LocalRefeatingTimeWork localTimeWork)
    {
        // Clearing first unregisters the old entries' timers, so a refreshed list leaves no stale
        // callbacks.
        ClearData(localTimeWork);

        foreach (var item in rpy.lstShop_Product) {
            // Copied to a local because a foreach iteration variable cannot be passed by ref.
            SProduct product = item;
            // Shop types other than these three are skipped.
            switch ((ESHOP_TYPE)product.byShopType) {
                case ESHOP_TYPE.TREASURE_BOX:
                    _box.AddData(ref product, localTimeWork);
                    break;
                case ESHOP_TYPE.VIP:
                    _vip.AddData(ref product, localTimeWork);
                    break;
                case ESHOP_TYPE.GOLD:
                    _gold.AddData(ref product, localTimeWork);
                    break;
            }
        }
    }

    public void Recv_Rpy_MainShop_Buy(Rpy_MainShop_Buy rpy, LocalRefeatingTimeWork localTimeWork)
    {
        // Only the box tab reacts to a buy reply; gold and VIP entries stay unchanged.
        _box.Recv_Rpy_MainShop_Buy(rpy, localTimeWork);
    }
}
