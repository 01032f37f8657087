/*
 * Keeps the local player's exploration farming state: for each slot number, the farm users taking
 * part, plus the settings chosen for the next invite and the panel to open after a refresh.
 * Send_Req_Explore_My_Farm_State records the wanted panel and sends the request.
 * Recv_Rpy_Explore_My_Farm_State then rebuilds the slot map through SetDiscoverList and opens a
 * panel based on that stored type. Most queries find the player's own entry in a slot by matching
 * lUser_UID against the user number from Info_Manager. Reward replies apply the items, clear the
 * slot and remove its deck.
 */
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using BrivaFen;
using System;

public class Info_Explore : InfoType
{
    /// <summary>
    /// GetMinDiscoverSlot starts from this value minus one (4), and GetNowDiscoverSlot returns this
    /// value plus one (6) when it finds no free slot.
    /// </summary>
    public const byte c_byMAX_DISCOVER = 5;
    public const byte c_bySTAMINA_SLOT = 4;
    //탐사 타입
    public enum EDISCOVER_TYPE : byte
    {
        EGOLD = 0,
        EEXP = 1,
        ESTAMINA = 2,
        END = 3
    }
    //탐사 UI 타입
    public enum EEXPLORE_TYPE : byte
    {
        MAIN = 0,           // main UI로..
        DISCOVER = 1,       // 탐사
        PLUNDER = 2,        // 약탈
        INVITE = 3,         // 초대
        END = 4
    }

    //초대할 슬롯
    private byte _byRegExplore_Slot = 0;
    //초대 폼 타입
    private byte _byRegExplore_FarmType = 0;
    //초대할 탐사 시간
    private byte _byRegExplore_FarmTime = 0;
    //지연된 탐사 형태
    private byte _byRegExplore_Modify = 0;

    /// <summary>
    /// Remembered by Send_Req_Explore_My_Farm_State and read when the reply arrives, to choose
    /// which panel to show.
    /// </summary>
    UI_Explore_Manager.EEXPLORE_TYPE _eRegExploreOpenType;

    /// <summary>
    /// Maps each slot number to every farm user in that slot, the local player included.
    /// SetDiscoverList fills it, while SetDiscoverInfo and RemoveDiscoerInfo edit single slots.
    /// </summary>
    private Dictionary<byte, List<SFarmUser>> _dicDiscoverInfo = new Dictionary<byte, List<SFarmUser>>();
    private List<int> _lstDiscoverCard = new List<int>();

    public override void Data_Release()
    {
        Util.DicDeleteAllToKeyByte(_dicDiscoverInfo);
        Util.ListDeleteAll(_lstDiscoverCard);
    }
    /// <summary>
    /// 로그인 리턴으로 받아오는 리스트.., 자신 탐사 파밍 리스트
    /// </summary>
    /// <param name="lstFarmUser"></param>
    public void SetDiscoverList(List<SFarmUser> lstFarmUser)
    { 
        // Groups the incoming users by lExploreUID, so each group is one exploration whose slot is
        // then taken from the local player's own entry.
        Dictionary<long, List<SFarmUser>> dicFarmUIDArrgedList = new Dictionary<long, List<SFarmUser>>();

        for (int i = 0; i < lstFarmUser.Count; i++)
        {
            if (dicFarmUIDArrgedList.ContainsKey(lstFarmUser[i].lExploreUID))
                dicFarmUIDArrgedList[lstFarmUser[i].lExploreUID].Add(lstFarmUser[i]);
            else
                dicFarmUIDArrgedList.Add(lstFarmUser[i].lExploreUID, new List<SFarmUser>() { lstFarmUser[i]});
        }

        foreach (KeyValuePair<long, List<SFarmUser>> pair in dicFarmUIDArrgedList)
        {
            // If the local player has no entry in a group, Find returns the default SFarmUser, and
            // that value's slot number is used.
            byte bySlot = pair.Value.Find(item => item.lUser_UID == MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo).bySlotNum;

            // Every entry is copied out, given the local player's slot and written back, so all
            // users of one exploration share that slot number.
            for (int i = 0; i < pair.Value.Count; i++)
            {
                SFarmUser _Data = pair.Value[i];
                _Data.bySlotNum = bySlot;
                pair.Value[i] = _Data;
            }

            // Slots absent from the new list keep their earlier contents; only the slots found
            // here are added or replaced.
            if (_dicDiscoverInfo.ContainsKey(bySlot))
                _dicDiscoverInfo[bySlot] = pair.Value;
            else
                _dicDiscoverInfo.Add(bySlot, pair.Value);
        }

        // Refreshes the cached list of card PIDs the local player has placed in any slot.
        _lstDiscoverCard = ContainCardList_Explore();
    }
    /// <summary>
    /// Slot별으로 Dictionary 리턴
    /// </summary>
    /// <returns></returns>
    public Dictionary<byte, List<SFarmUser>> GetDiscoverInfoDictionary()
    {
        return _dicDiscoverInfo;
    }
    /// <summary>
    /// 탐사 슬롯 갯수 리턴
    /// </summary>
    /// <returns></returns>
    public int GetNowDiscoverCount()
    {
        return _dicDiscoverInfo.Count;
    }
    /// <summary>
    /// 비워 진 슬롯 리턴.....
    /// </summary>
    /// <returns></returns>
    public byte GetNowDiscoverSlot()
    {
        // Checks only slots 0 and 1 and returns the first free one. If both are taken, it returns
        // c_byMAX_DISCOVER + 1 (6) as a no-slot value.
        for (byte i = 0; i < 2; i++)
        {
            if (!this.ContainDiscoverInfo(i))
            {
                return i;
            }
        }

        return Info_Explore.c_byMAX_DISCOVER + 1;
    }
    /// <summary>
    /// 현재 파밍중인 슬롯 리스트 리턴
    /// </summary>
    /// <returns></returns>
    public List<byte> GetDiscoverSlotList()
    {
        List<byte> lstSlot = new List<byte>();

        foreach (KeyValuePair<byte, List<SFarmUser>> pair in _dicDiscoverInfo)
        {
            lstSlot.Add(pair.Key);
        }

        lstSlot.Sort();
        return lstSlot;
    }
    /// <summary>
    /// 슬롯별 파밍중인 덱 정보 리턴
    /// </summary>
    /// <param name="_bySlot"></param>
    /// <returns></returns>
    public List<long> GetDiscoverSlotDeckList(byte _bySlot)
    {
        // Turns each matched character PID into the UID of the player's own card through the card
        // lookup. A missing slot gives null, not an empty list.
        if (_dicDiscoverInfo.ContainsKey(_bySlot))
        {
            List<long> _lstCard = new List<long>();
            SFarmUser _sFarmUser = _dicDiscoverInfo[_bySlot].Find(item => item.lUser_UID == MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo);
            for (int i = 0; i < _sFarmUser.lstFarmMatchChar.Count; i++)
            {
                _lstCard.Add(MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_sFarmUser.lstFarmMatchChar[i].iChar_PID).nCard_UID);
            }

            return _lstCard;
        }

        return null;
    }
    /// <summary>
    /// 슬롯 별 이미 카드가 사용중인지!
    /// </summary>
    /// <param name="_iPID"></param>
    /// <param name="_bySlot"></param>
    /// <returns></returns>
    public bool ContainOtherSlot(int _iPID, byte _bySlot)
    {
        // True when the local player's entry in any slot other than _bySlot already lists this
        // character PID; a slot where the player has no entry is skipped.
        foreach (KeyValuePair<byte, List<SFarmUser>> pair in _dicDiscoverInfo)
        {
            if (_bySlot != pair.Key)
            {
                int _nIndex = pair.Value.FindIndex(item => item.lUser_UID == MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo);
                if (_nIndex != -1)
                {
                    SFarmUser _sUser = pair.Value[_nIndex];
                    if (_sUser.lstFarmMatchChar.FindIndex(item=>item.iChar_PID == _iPID) != -1)
                        return true;
                    
                }
            }
        }
        return false;
    }

    public List<SFarmUser> GetDiscoverInfo(byte _bySlot)
    {
        if (_dicDiscoverInfo.ContainsKey(_bySlot))
        {
            return _dicDiscoverInfo[_bySlot];
        }

        return null;
    }

    /// <summary>
    /// 낚시중인 장소인지 채크
    /// </summary>
    /// <param name="slot"></param>
    /// <returns></returns>
    public bool IsExistDiscoverInfo(byte slot)
    {
        return _dicDiscoverInfo.ContainsKey(slot);
    }

    //슬롯에 파밍 담긴 정보 리턴.
    public byte GetDiscoverType(byte _bySlot)
    {
        if (_dicDiscoverInfo.ContainsKey(_bySlot))
        {
            // Takes the farm type of the slot's first entry, since SetDiscoverList fills a slot
            // from a single exploration group. A slot that isn't in the map returns END (3).
            return _dicDiscoverInfo[_bySlot][0].byExplore_FarmType;
        }
        return (byte)EDISCOVER_TYPE.END;
    }

    /// <summary>
    /// 슬롯 이동
    /// </summary>
    public int GetMoveDiscoverSlot(bool _bRight, byte _bNowSlot)
    {
        // Finds the nearest occupied slot beyond the current one, scanning upward through 4 when
        // _bRight and downward to 0 otherwise, and returns -1 when none is found. Example: with
        // slots {0, 2, 4} occupied and the current slot 2, right gives 4 and left gives 0.
        if (_bRight)
        {
            for (byte i = _bNowSlot; i < 5; i++)
            {
                if (i > _bNowSlot)
                {
                    if (_dicDiscoverInfo.ContainsKey(i))
                    {
                        return i;
                    }
                }
            }
        }
        else
        {
            // The counter is an int so the loop can end below 0; a byte counter would wrap from 0
            // to 255 and never fail the test.
            for (int i = _bNowSlot; i >= 0; i--)
            {
                if (i < _bNowSlot)
                {
                    if (_dicDiscoverInfo.ContainsKey((byte)i))
                    {
                        return i;
                    }
                }
            }
        }
        return -1;
    }
    /// <summary>
    /// 탐사 가장 첫번째 슬롯바ㅗ리턴
    /// </summary>
    /// <returns></returns>
    public byte GetMinDiscoverSlot()
    {
        // Starts from 4, so an empty map returns 4 rather than any sign that no slot exists.
        byte bMin = c_byMAX_DISCOVER-1;
        foreach (KeyValuePair<byte, List<SFarmUser>> pair in _dicDiscoverInfo)
        {
            if (bMin > pair.Key)
                bMin = pair.Key;
        }

        return bMin;
    }
    /// <summary>
    /// 탐사 가장 마지막 슬롯번호 리턴
    /// </summary>
    /// <returns></returns>
    public byte GetLastDiscoverSlot()
    {
        // Starts from 0, so an empty map returns 0, the same result as when only slot 0 is in use.
        byte bMax = 0;
        foreach (KeyValuePair<byte, List<SFarmUser>> pair in _dicDiscoverInfo)
        {
            if (bMax < pair.Key)
                bMax = pair.Key;
        }

        return bMax;
    }

    public void RemoveDiscoerInfo(byte _bySlot)
    {
        if (_dicDiscoverInfo.ContainsKey(_bySlot))
        {
            _dicDiscoverInfo.Remove(_bySlot);
        }
    }
    //지정된 슬롯에 데이터가 있는지
    public bool ContainDiscoverInfo(byte _bySlot)
    {
        return _dicDiscoverInfo.ContainsKey(_bySlot);
    }

    /// <summary>
    /// Searches every slot for an entry with this exploration UID. An int argument binds to this
    /// long overload, because int converts implicitly to long but not to byte.
    /// </summary>
    public bool ContainDiscoverInfo(long _lExploreUID)
    {
        Dictionary<byte, List<SFarmUser>>.Enumerator enumerator = _dicDiscoverInfo.GetEnumerator();
        while (enumerator.MoveNext())
            if (enumerator.Current.Value.FindIndex(item => item.lExploreUID == _lExploreUID) != -1)
                return true;

        return false;
    }

    public void SetDiscoverInfo(byte _bySlot, SFarmUser _sInfo)
    {
        // Does nothing when the slot is unknown. Entries are matched by lUser_UID, and a new entry
        // is refused once the slot already holds 3.
        if (_dicDiscoverInfo.ContainsKey(_bySlot))
        {
            int _nIndex = _dicDiscoverInfo[_bySlot].FindIndex(item => item.lUser_UID == _sInfo.lUser_UID);
            if (_nIndex != -1)
                _dicDiscoverInfo[_bySlot][_nIndex] = _sInfo;
            else
            {
                if (_dicDiscoverInfo[_bySlot].Count >= 3)
                    Debug.LogError("UI_Explore_Manager : method name SetDiscoverInfo, now Discover count is Max");
                else
                    _dicDiscoverInfo[_bySlot].Add(_sInfo);
            }
        }
    }

    /// <summary>
    /// 초대할 파밍 슬롯 정보
    /// </summary>
    /// <param name="idxSlot"></param>
    public void SetRegDiscoverSlot(byte idxSlot)
    {
        _byRegExplore_Slot = idxSlot;
    }
    public byte GetRegDiscoverSlot()
    {
        return _byRegExplore_Slot;
    }
    /// <summary>
    /// 초대할 파밍 파밍타입
    /// </summary>
    /// <param name="farmtype"></param>
    public void SetRegDiscoverType(byte farmtype)
    {
        _byRegExplore_FarmType = farmtype;
    }
    public byte GetRegDiscoverType()
    {
        return _byRegExplore_FarmType;
    }
    /// <summary>
    /// 초대할 파밍 시간
    /// </summary>
    public void SetRegDiscoverTime(byte farmTime)
    {
        _byRegExplore_FarmTime = farmTime;
    }
    public byte GetRegDiscoverTime()
    {
        return _byRegExplore_FarmTime;
    }
    /// <summary>
    /// 탐사 지연되어진 타입으로 재초대 해야하는지체크
    /// </summary>
    /// <param name="bModify"></param>
    public void SetRegExploreModify(bool bModify)
    {
        // Stored as a byte flag, 1 for true and 0 for false, and returned in that form by
        // GetRegExploreModify.
        if (bModify)
            _byRegExplore_Modify = 1;
        else
            _byRegExplore_Modify = 0;
    }
    public byte GetRegExploreModify()
    {
        return _byRegExplore_Modify;
    }
    /// <summary>
    /// 전 슬롯 카드 정보 리턴
    /// </summary>
    /// <returns></returns>
    public List<int> ContainCardList_Explore()
    {
        List<int> _lstPID = new List<int>();
        foreach (KeyValuePair<byte, List<SFarmUser>> pair in _dicDiscoverInfo)
        {
            // Collects the character PIDs from the local player's entry in each slot, without
            // removing repeats, so a PID used in two slots appears twice.
            SFarmUser _info = pair.Value.Find(item => item.lUser_UID == MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo);
            for (int i = 0; i < _info.lstFarmMatchChar.Count; i++)
            {
                _lstPID.Add(_info.lstFarmMatchChar[i].iChar_PID);
            }
        }

        return _lstPID;
    }

    /// <summary>
    /// Same test as ContainOtherSlot, but for the given slot only; false when the slot or the
    /// player's entry in it is missing.
    /// </summary>
    public bool ContainThisSlot(int _iPID, byte _bySlot)
    {
        if (_dicDiscoverInfo.ContainsKey(_bySlot))
        {
            // 슬롯의 내 정보에 포함된 카드가 있는 지 리턴.
            int _nIndex = _dicDiscoverInfo[_bySlot].FindIndex(item => item.lUser_UID == MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo);
            if (_nIndex != -1)
            {
                if (_dicDiscoverInfo[_bySlot][_nIndex].lstFarmMatchChar.FindIndex(item => item.iChar_PID == _iPID) != -1)
                    return true;
            }
            return false;
        }
        return false;
    }

    public void Recv_Rpy_Explore_Farm_Reward(Rpy_Explore_Farm_Reward rpy)
    {
        List<SItem> _lstItemData = new List<SItem>();
        for (int i = 0; i < rpy.lstReward_Item.Count; i++)
        {
            // Items with a UID above 0 go through the item store, and its returned value replaces
            // the quantity in the result list. The rest are added to the user by PID with their
            // quantity unchanged.
            SItem _data = rpy.lstReward_Item[i];
            if (_data.lUID > 0)
                _data.iQty = MonoSingleton<Info_Manager>.instance.Item.SetHaveItem(_data);
            else
                MonoSingleton<Info_Manager>.instance.User.AddNoneItemData(_data.iPID, _data.iQty);
            _lstItemData.Add(_data);
        }
        // The slot is cleared locally before the excavation UI receives the slot number and the
        // item list.
        RemoveDiscoerInfo(rpy.byExplore_SlotNum);
        UI_Explore_Excavation.Current.Recv_Rpy_Explore_Farm_Reward(rpy.byExplore_SlotNum, _lstItemData);
        // Each slot's deck is numbered 15 plus the slot, so slot 2 removes deck 17.
        MonoSingleton<Info_Manager>.instance.Deck.RemoveDeck((byte)(15 + rpy.byExplore_SlotNum));
        MonoSingleton<UI_TopInfo>.instance.UpdateAllTop();
    }

    public void Send_Req_Explore_My_Farm_State(UI_Explore_Manager.EEXPLORE_TYPE openType)
    {
        _eRegExploreOpenType = openType;
        Singleton<NetManager_GS>.instance.Send_Req_Explore_My_Farm_State();
    }

    public void Recv_Rpy_Explore_My_Farm_State(Rpy_Explore_My_Farm_State rpy)
    {
        SetDiscoverList(rpy.lstFarmUser);
        // From deck setting, that panel is closed and the explore panel opens with the stored type
        // and invite slot. On the guild panel, only the data refresh happens. Elsewhere, a
        // DATA_REFRESH request resets the explore panel to MAIN at slot 0, and any other type just
        // shows the explore panel.
        switch (MonoSingleton<PanelManager>.instance.GetNowPanel())
        {
            case PanelManager.EPANEL.DECKSETTING:
                {
                    MonoSingleton<PanelManager>.instance.DeckSetting.ClosePanel();
                    UI_Explore_Manager _refExlore = MonoSingleton<PanelManager>.instance.Explore;
                    _refExlore.SetExplorePanel(_eRegExploreOpenType, _byRegExplore_Slot);
                    break;
                }
            case PanelManager.EPANEL.GUILD:
                break;
            default:
                switch (_eRegExploreOpenType)
                {
                    case UI_Explore_Manager.EEXPLORE_TYPE.DATA_REFRESH:
                        Debug.Log("Explore : Data Refresh!");
                        UI_Explore_Manager _refInvite = MonoSingleton<PanelManager>.instance.Explore;
                        _refInvite.SetExplorePanel(UI_Explore_Manager.EEXPLORE_TYPE.MAIN, 0);
                        break;
                    default:
                        MonoSingleton<PanelManager>.instance.SetPanelActive(PanelManager.EPANEL.EXPLORE, true);
                        break;
                }
                break;
        }
    }


}
