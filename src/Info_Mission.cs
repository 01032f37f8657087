/*
 * Holds the mission master table and the player's current missions, and turns server mission
 * replies into that state. Load_Mission_Table reads a table grouped by mission type and copies
 * every row into a second dictionary keyed only by PID, so most lookups need no type. A mission
 * list reply runs SetUserMissionList and then SetUserMissionData, which splits the kept entries
 * into achievement, daily and chapter lists. Completion replies apply rewards to user and item
 * data, append follow-up missions through AddUserMission and pass the rewards to the mission
 * panel. Each Master_Mission row can also build its localized description and work out the amount
 * shown for a reward.
 */
using System.Collections.Generic;

public class Info_Mission : InfoType
{
    [System.Serializable]
    public class Master_Mission
    {
        public readonly int iPID;

        public readonly string strName = string.Empty;

        public readonly byte byMissionType;

        public readonly int iRequireType;

        public readonly int iRequire_X;

        public readonly int iRequire_N;

        public readonly byte byResetType;

        public readonly byte byRequire_User_Level;

        public readonly int iChar_PID;

        public readonly int iChar_Level;

        public readonly int Prev_Mission_PID;

        public readonly int Next_Mission1_PID;

        public readonly int Next_Mission2_PID;

        public readonly float fRewardExp_20lvLessPer;

        /// <summary>
        /// Reward slots for this mission; GetRewardValue decides per slot whether it is shown and
        /// with what amount.
        /// </summary>
        public readonly List<Info.SReward_Item> lstReward_Item;

        /// <summary>
        /// A string-table key rather than display text; only GetMissionDesc reads it, through the
        /// String info's GetString.
        /// </summary>
        private readonly string strDesc = string.Empty;

        public Master_Mission() { }
        /// <summary>
        /// Copies every field, giving the copy its own reward list and description string; the
        /// source must have a non-null reward list and description, since both are read to build
        /// the copies.
        /// </summary>
        public Master_Mission(Master_Mission _cMission)
        {
            this.iPID = _cMission.iPID;
            this.strName = _cMission.strName;
            this.byMissionType = _cMission.byMissionType;
            this.iRequireType = _cMission.iRequireType;
            this.iRequire_X = _cMission.iRequire_X;
            this.iRequire_N = _cMission.iRequire_N;
            this.byResetType = _cMission.byResetType;
            this.byRequire_User_Level = _cMission.byRequire_User_Level;
            this.iChar_PID = _cMission.iChar_PID;
            this.iChar_Level = _cMission.iChar_Level;
            this.Prev_Mission_PID = _cMission.Prev_Mission_PID;
            this.Next_Mission1_PID = _cMission.Next_Mission1_PID;
            this.Next_Mission2_PID = _cMission.Next_Mission2_PID;
            this.fRewardExp_20lvLessPer = _cMission.fRewardExp_20lvLessPer;
            this.lstReward_Item = new List<Info.SReward_Item>(_cMission.lstReward_Item);
            this.strDesc = new string(_cMission.strDesc.ToCharArray());
        }

        /// <summary>
        /// Returns false and hides goRewardItem for item PID -1 or 0; any other PID shows it and
        /// outputs an amount, which is the stored quantity except in the PID 6 case below.
        /// </summary>
        public bool GetRewardValue(Info.SReward_Item itemReward, UnityEngine.GameObject goRewardItem, out int iValue)
        {
            iValue = 0;
            // Activated up front so that only the two empty-slot cases have to switch it off
            // again.
            goRewardItem.SetActive(true);
            switch (itemReward.iItem_PID)
            {
                case -1:
                case 0:
                    {
                        goRewardItem.SetActive(false);
                        return false;
                    }
                case 6:
                    {
                        Info_User cUser = MonoSingleton<Info_Manager>.instance.User;
                        // A percentage of -1 means the fixed quantity is always used; otherwise,
                        // below level 20 the amount is GetNeedExp times the percentage, rounded
                        // with Math.Round (which rounds halves to even), e.g. need 1200 and 0.05
                        // give 60.
                        if (cUser.GetLevel() >= 20 || fRewardExp_20lvLessPer == -1)
                            iValue = itemReward.iQty;
                        else
                            iValue = (int)System.Math.Round(cUser.GetNeedExp() * fRewardExp_20lvLessPer);
                        break;
                    }
                default:
                    iValue = itemReward.iQty;
                    break;
            }
            return true;
        }

        private bool tryGetStageInfo(Info_Map.EGAME_MODE_TYPE gameMode, int iStagePID, out Info_Map.Master_Stage stage)
        {
            return MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(gameMode, iStagePID, out stage);
        }

        /// <summary>
        /// Returns an empty string when strDesc is empty; otherwise the localized text, formatted
        /// for some require types and left as is when formatting is not possible.
        /// </summary>
        public string GetMissionDesc()
        {
            string missionDesc = string.Empty;
            if (!string.IsNullOrEmpty(this.strDesc))
            {
                var localDesc = MonoSingleton<Info_Manager>.instance.String.GetString(this.strDesc);
                missionDesc = localDesc;
                switch (iRequireType)
                {
                    // 스테이지
                    case 201:
                    case 250:
                        {
                            Info_Map.Master_Stage stage;
                            // Stage indexes are zero-based, so they are shown plus one: chapter
                            // index 2 and stage index 4 format as 3 and 5; a non-positive
                            // iRequire_X or a failed lookup keeps the unformatted text.
                            if (iRequire_X > 0 && tryGetStageInfo(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, iRequire_X, out stage))
                                missionDesc = string.Format(localDesc, (stage.iChapterIndex + 1), (stage.iStageIndex + 1));
                        }
                        break;
                    case 202:
                    case 251:
                        {
                            Info_Map.Master_Stage stage;
                            if (iRequire_X > 0 && tryGetStageInfo(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, iRequire_X, out stage))
                                missionDesc = string.Format(localDesc, (stage.iChapterIndex + 1), (stage.iStageIndex + 1));
                        }
                        break;
                    case 401:
                    case 709:
                        // These two require types put the required count iRequire_N into the
                        // text's first placeholder.
                        missionDesc = string.Format(localDesc, iRequire_N);
                        break;
                    default:
                        missionDesc = localDesc;
                        break;
                }
            }
            return missionDesc;
        }
    }
    
    /// <summary>
    /// Progress of one mission for the player; being a struct, an entry taken from a list is a copy
    /// and must be written back to change the list.
    /// </summary>
    public struct SMission_User
    {
        public int iPID;

        public int iCurCount;

        public int iRequire;

        public byte byState;
    }

    /// <summary> byState of a user mission; NONE is a reward not received yet. </summary>
    public enum EMISSION_STATE : byte
    {
        NONE = 0,
    }

    /// <summary> Mission whose move button opens the chest shop (it has no case in OnMovePanel). </summary>
    public enum eMissionPID
    {
        SHOP = 8,
    }

    /// <summary>
    /// Matched against a chapter mission's iRequireType in FindChapterMissionPID, where NORMAL
    /// means the normal campaign and any other value the heroic one.
    /// </summary>
    public enum EMISSION_CHAPTER_MODE
    {
        NORMAL = 3,
        HERO = 4
    }

    /// <summary>
    /// Values match Master_Mission.byMissionType and the keys of dicCategoryTableData.
    /// </summary>
    public enum EMISSION_TYPE : byte
    {
        NONE               = 0,           // NONE Page  
        ACHIEVE_MISSION    = 1,           //업적 미션 (중복)
        DAY_MISSION        = 2,           //매일 미션
        SPELLBOOK_MISSION  = 3,           //실시간 미션
        NAVI_MISSION       = 4,           //실시간 미션
        QUEST              = 100,         //퀘스트
        CLEAR_CHAPTER      = 200,         
        MISSION_TYPE_ALL   = 201,         //전체
        MAX                              //최고
    }

    /// <summary>
    /// Compared with byResetType through a byte cast in SetMissionIcon, where TIME picks the shared
    /// stamina icon.
    /// </summary>
    public enum EMISSION_RESET_TYPE : int
    {
        NORMAL          = 0, 
        DAILY           = 1,
        TIME            = 2,
    }

    /// <summary>
    /// SetUserMissionList keeps this mission whatever its state, and CompleteMissionDeleteFromPID
    /// resets its state to 0 instead of removing it.
    /// </summary>
    public const int iMONTH_MISSION_PID = 17; //month 출석체크 미션이랑 묶는다.

    public enum ECOLLECT_TYPE : int
    {
        Gold                = 0,	            //골드 획득
        Guild               = 1,           //길드원 감시
        Summoner            = 2,           //소환사 경험치 획득
        Unit                = 3,           //특정 정영 수집
        Item                = 4,           //아이템 특정 갯수 보유
        Explore_Akt_Gold    = 5,           //탐색 보물로부터 골드획득
        Explore_Akt_CHAR_EXP= 6,           //탐색 보물로부터 경험치획득
        Explore_Farm_Gold   = 7,           //탐색 수확으로부터 골드획득
        Explore_Farm_CHAR_EXP = 8,           //탐색 수확으로부터 경험치획득
        Guild_Star          = 9,           //길드 홍보 필요한 개수만큼 받았는지
    };

    public enum ECHALLENGE_TYPE : int
    {
        Mode_Normal_Perfect = 0,        //일반 모드 퍼펙트
        Mode_Heroic_Perfect = 1,        //영웅 모드 퍼펙트
        Arena_Try           = 2,        //투기장 도전
        Arena_Win           = 3,        //투기장 승
        Arena_Deffense_Win = 4,         //투기장 방어 승
        Explore_Atk         = 5,        //시련 도전 

        Tower               = 6,        //탑
        Guild_War_Try       = 7,        //길드전 공격 도전
        Guild_War_Win       = 8,        //길드전 승
        Guild_Boss_Try      = 9,        //길드보스 도전
        Guild_Mercenary     = 10,       //길드 용병

        Summoners_War_Win   = 11,       //소환사 대전 승

        Summoner_League_Try = 12,        //소환사 리그 도전 
        Summoner_League_Win = 13,        //소환사 리그 승

        Skill_Levelup       = 14,        //마법사 수련         
        Equip_Enhance       = 15,        //장비 조합          
        Artifact_Enhance    = 16,        //성유물 조합         
        Unit_Enhance        = 17,        //유닛 합성           
        User_Level          = 18,        //계정레벨업         
        Char_Awaken         = 19,        //계약 각성          
        Buy_Gold            = 20,        //상점 미션: 골드 구매 
        Buy_Chest           = 21,        //상점 미션: 보물상자 구매 
        Buy_Dia             = 22,        //상점 미션: 다이아 구매  
    };

    /// <summary>
    /// Flat PID index built from dicCategoryTableData at load; since it is filled with Add, a PID
    /// listed under two types throws during loading.
    /// </summary>
    private Dictionary<int, Master_Mission> dicMissionTableData = new Dictionary<int, Master_Mission>();

    private Dictionary<EMISSION_TYPE, Dictionary<int, Master_Mission>> dicCategoryTableData
        = new Dictionary<EMISSION_TYPE, Dictionary<int, Master_Mission>>();

    /// <summary>
    /// Entries kept from the last server list plus missions added later; SetUserMissionData
    /// rebuilds the three lists below from it.
    /// </summary>
    private List<SMission_User> lstMission_User_Net = new List<SMission_User>();

    private List<SMission_User> lstMission_Achieve = new List<SMission_User>();

    private List<SMission_User> lstMission_Day = new List<SMission_User>();

    private List<SMission_User> lstMission_Chapter = new List<SMission_User>();

    public Info_Mission() {}

    /// <summary>
    /// Returns a new list, so callers can reorder or edit it without changing the stored
    /// achievement list.
    /// </summary>
    public List<SMission_User> GetActiveMissionList()
    {
        return new List<SMission_User>(lstMission_Achieve);
    }

    public List<SMission_User> GetActiveDayMissionList()
    {
        return new List<SMission_User>(lstMission_Day);
    }

    // 미션 정보 초기화
    public override void Data_Init()
    {
        Load_Mission_Table();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicMissionTableData);
        Util.DicDeleteAll(ref dicCategoryTableData);
        Util.ListDeleteAll(lstMission_User_Net);
        Util.ListDeleteAll(lstMission_Achieve);
        Util.ListDeleteAll(lstMission_Day);
        Util.ListDeleteAll(lstMission_Chapter);
    }

    // 미션 마스터 정보 로드
    private void Load_Mission_Table()
    {
        string strfile = "Mission_Table";

        dicCategoryTableData = this.LoadFile<Dictionary<EMISSION_TYPE, Dictionary<int, Master_Mission>>>(strfile);
        dicMissionTableData = new Dictionary<int, Master_Mission>();

        var iter_cate = dicCategoryTableData.GetEnumerator();
        while (iter_cate.MoveNext())
        {
            var iter= iter_cate.Current.Value.GetEnumerator();
            while (iter.MoveNext())
            {
                dicMissionTableData.Add(iter.Current.Key, iter.Current.Value);
            }
        }
    }
    /// <summary>
    /// Clears first, so each server list replaces the previous one; entries with state 1 and the
    /// month mission are kept, all others dropped. The typed lists are not touched, so
    /// SetUserMissionData must run afterwards.
    /// </summary>
    public void SetUserMissionList(List<SMission_User> _missionlist)
    {
        lstMission_User_Net.Clear();

        foreach (var item in _missionlist)
        {
            // 완료상태는 일단 내려옴
            if (item.byState == 1)
            {
                lstMission_User_Net.Add(item);
            }

            // 한달출석만 계속 남겨둠 : 누적
            else if (item.iPID == iMONTH_MISSION_PID)
            {
                lstMission_User_Net.Add(item);
            }
        }
    }

    /// <summary>
    /// PIDs of 0 or below are ignored. Achievement and daily missions also go straight into their
    /// typed list; other types, chapter missions included, stay only in lstMission_User_Net until
    /// SetUserMissionData runs again.
    /// </summary>
    public void AddUserMission(SMission_User user_mission)
    {
        if (user_mission.iPID > 0)
        {
            lstMission_User_Net.Add(user_mission);

            Master_Mission missionInfo; 
            if(!TryGetMissionDataFromPID(user_mission.iPID, out missionInfo))
            {
                UnityEngine.Debug.LogError(string.Format("Info_Mission Error : Do not have Mission data. PID {0}", user_mission.iPID));
            }

            if (missionInfo.byMissionType == (byte)EMISSION_TYPE.ACHIEVE_MISSION)
            {
                lstMission_Achieve.Add(user_mission);
            }
            else if (missionInfo.byMissionType == (byte)EMISSION_TYPE.DAY_MISSION)
            {
                lstMission_Day.Add(user_mission);
            }

            UnityEngine.Debug.Log("AddUserMission_PID: " + user_mission.iPID);
        }
    }
    /// <summary>
    /// Rebuilds the achievement, daily and chapter lists from the server list.
    /// </summary>
    public void SetUserMissionData()
    {
        lstMission_Achieve.Clear();
        lstMission_Day.Clear();
        lstMission_Chapter.Clear();

        for (int i = 0; i < lstMission_User_Net.Count; i++)
        {
            Master_Mission missionInfo;
            if(!TryGetMissionDataFromPID(lstMission_User_Net[i].iPID, out missionInfo))
            {
                UnityEngine.Debug.LogError(string.Format("Info_Mission Error : Do not have Mission data. PID {0}", lstMission_User_Net[i].iPID));
            }

            // Types other than these three, such as quests, stay only in lstMission_User_Net.
            switch ((EMISSION_TYPE)missionInfo.byMissionType)
            {
                case EMISSION_TYPE.ACHIEVE_MISSION:
                    lstMission_Achieve.Add(lstMission_User_Net[i]);
                    break;
                case EMISSION_TYPE.DAY_MISSION:
                    lstMission_Day.Add(lstMission_User_Net[i]);
                    break;
                case EMISSION_TYPE.CLEAR_CHAPTER:
                    lstMission_Chapter.Add(lstMission_User_Net[i]);
                    break;
            }
        }
    }

    /// <summary>
    /// Logs an error both when the type has no table and when the PID is absent from it; data is
    /// null when the type is missing.
    /// </summary>
    public bool TryGetMissionData(EMISSION_TYPE type, int mission_PID, out Master_Mission data)
    {
        if (this.dicCategoryTableData.ContainsKey(type))
        {
            var result = this.dicCategoryTableData[type].TryGetValue(mission_PID, out data);
            if (!result)
                UnityEngine.Debug.LogError(string.Format("Info_Mission Error : Do not have Mission data. PID {0}", mission_PID));
            return result;
        }
        else
        {
            data = null;
            UnityEngine.Debug.LogError(string.Format("Info_Mission Error : Do not have Mission data. PID {0}", mission_PID));
            return false;
        }
    }

    /// <summary>
    /// Looks only in the flat PID index, so the mission type need not be known; logs an error when
    /// the PID is absent.
    /// </summary>
    public bool TryGetMissionDataFromPID(int iMissionPID, out Master_Mission data)
    {
        if(!this.dicMissionTableData.TryGetValue(iMissionPID, out data))
        {
            UnityEngine.Debug.LogError(string.Format("Info_Mission Error : Do not have Mission data. PID {0}", iMissionPID));
            return false;
        }
        return true;
    }

    /// <summary>
    /// List.Find on a struct list yields a default entry (PID 0, state 0) when nothing matches, so
    /// a miss looks like an empty entry; FindMissionIndex_UserFromPID returns -1 instead.
    /// </summary>
    public SMission_User GetMission_UserFromPID(int mission_PID)
    {
        return lstMission_User_Net.Find((item => (item.iPID == mission_PID)));
    }

    public int FindMissionIndex_UserFromPID(int mission_PID)
    {
        return lstMission_User_Net.FindIndex((item => (item.iPID == mission_PID)));
    }

    /// <summary>
    /// Removes the mission from its typed list only; lstMission_User_Net keeps it. Returns false
    /// when the PID is not in that list or its type is none of the three handled here.
    /// </summary>
    public bool CompleteMissionDeleteFromPID(int mission_PID)
    {
        bool result = false;

        Master_Mission missionInfo;
        if (!TryGetMissionDataFromPID(mission_PID, out missionInfo))
        {
            UnityEngine.Debug.LogError(string.Format("Info_Mission Error : Do not have Mission data. PID {0}", mission_PID));
        }

        switch ((EMISSION_TYPE)missionInfo.byMissionType)
        {
            case EMISSION_TYPE.ACHIEVE_MISSION:
                int iFindIndex = lstMission_Achieve.FindIndex((item => (item.iPID == mission_PID)));
                if (iFindIndex == -1)
                    result = false;

                else
                    result = lstMission_Achieve.Remove(lstMission_Achieve[iFindIndex]);
                break;
            case EMISSION_TYPE.DAY_MISSION:
                if (missionInfo.iPID != iMONTH_MISSION_PID)
                {
                    int iFindIdx_Day = lstMission_Day.FindIndex((item => (item.iPID == mission_PID)));
                    if (iFindIdx_Day == -1)
                        result = false;

                    else
                        result = lstMission_Day.Remove(lstMission_Day[iFindIdx_Day]);
                }
                else
                {
                    // The month mission is kept and reset to state 0; the changed copy has to be
                    // written back by index, which expects the mission to be present in
                    // lstMission_User_Net.
                    SMission_User cMission_User = GetMission_UserFromPID(mission_PID);
                    cMission_User.byState = 0; 
                    lstMission_User_Net[FindMissionIndex_UserFromPID(mission_PID)] = cMission_User;
                    result = true;
                }
                break;
            case EMISSION_TYPE.CLEAR_CHAPTER:
                int iFindIndex_ = lstMission_Chapter.FindIndex((item => (item.iPID == mission_PID)));
                if (iFindIndex_ == -1)
                    result = false;

                else
                    result = lstMission_Chapter.Remove(lstMission_Chapter[iFindIndex_]);
                break;
        }

        return result;
    }

    /// <summary>
    /// Missions with the TIME reset type share the stamina icon; others load a texture named after
    /// the PID, e.g. PID 12 loads Icon/DailyMission/12.
    /// </summary>
    public void SetMissionIcon(UITexture Tex_Mission, int _PID)
    {
        Master_Mission stMission;
        if (!TryGetMissionDataFromPID(_PID, out stMission))
        {
            UnityEngine.Debug.LogError(string.Format("Info_Mission Error : Do not have Mission data. PID {0}", _PID));
        }

        if (stMission.byResetType == (byte)EMISSION_RESET_TYPE.TIME)
        {
            Tex_Mission.mainTexture = SR_Global.Resource_Load_Texture2D("Icon/DailyMission/stamina");
        }
        else
        {
            Tex_Mission.mainTexture = SR_Global.Resource_Load_Texture2D("Icon/DailyMission/" + _PID);
        }
    }

    public bool CheckTimeMission(Master_Mission _SrcMission)
    {
        // 시간 : N시
        switch (_SrcMission.iPID)
        {
            case 14:
                {
                    // Mission 14 fails once the server hour is greater than N.
                    if (MonoSingleton<TimeManager>.instance.dtServerTime.Hour
                        > _SrcMission.iRequire_N)
                        return false;
                }
                break;
            case 15:
            case 16:
                {
                    // Passes only when iRequire_N - 6 <= hour <= iRequire_X; with X = 14 and N =
                    // 18 the window is hours 12 to 14.
                    if (MonoSingleton<TimeManager>.instance.dtServerTime.Hour
                        > _SrcMission.iRequire_X ||
                        MonoSingleton<TimeManager>.instance.dtServerTime.Hour
                        < _SrcMission.iRequire_N - 6)
                        return false;
                }
                break;
        }

        return true;
    }
    /// <summary>
    /// Scans only the active chapter missions and returns the first whose mode and chapter match,
    /// or -1; iRequire_X is compared with iChapter directly.
    /// </summary>
    public int FindChapterMissionPID(Info_Map.EGAME_MODE_TYPE mode, int iChapter)
    {
        var listIter = lstMission_Chapter.GetEnumerator();
        while (listIter.MoveNext())
        {
            Master_Mission missionData;
            if (TryGetMissionDataFromPID(listIter.Current.iPID, out missionData))
            {
                Info_Map.EGAME_MODE_TYPE gamemode = missionData.iRequireType == (int)EMISSION_CHAPTER_MODE.NORMAL
                    ? Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL
                    : Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
                if (gamemode == mode && missionData.iRequire_X == iChapter)
                    return listIter.Current.iPID;
            }
        }
        return -1;
    }

    /// <summary>
    /// Uses the indexer, so a table without a CLEAR_CHAPTER type throws KeyNotFoundException.
    /// </summary>
    public bool IsChapterMission(int iMissionPID)
    {
        return dicCategoryTableData[EMISSION_TYPE.CLEAR_CHAPTER].ContainsKey(iMissionPID);
    }

    /// <summary>
    /// Filtering has to come first because SetUserMissionData reads the list that
    /// SetUserMissionList fills.
    /// </summary>
    public void Recv_Rpy_MissionList(BrivaFen.Rpy_MissionList rpy)
    {
        SetUserMissionList(rpy.lstMissionList);
        SetUserMissionData();
    }

    /// <summary>
    /// Only opens the popup with the completed PIDs; no mission list is changed here.
    /// </summary>
    public void Recv_Ntf_Mission_Complete_Popup(List<int> lstCompletePID)
    {
        MonoSingleton<UI_PopupManager>.instance.OpenRealTimeMission(lstCompletePID);
    }

    /// <summary>
    /// Non-item rewards are added to the user's data except PIDs 6 and 7, which are only listed;
    /// real items go through SetHaveItem, and its return value replaces the quantity shown.
    /// </summary>
    public void Recv_Rpy_Mission_Complete_Chapter(BrivaFen.Rpy_MissionComplete rpy)
    {
        List<UI_RewardInfo_Popup.SRewardInfo> list = new List<UI_RewardInfo_Popup.SRewardInfo>();

        for (int i = 0; i < rpy.lst_Reward.Count; i++)
        {
            UI_RewardInfo_Popup.SRewardInfo stReward = new UI_RewardInfo_Popup.SRewardInfo();

            stReward.iPID = rpy.lst_Reward[i].iPID;
            stReward.iQty = rpy.lst_Reward[i].iQty;

            if(Def.Util.IsSortOfNoneItemPID(stReward.iPID))
            {
                if (stReward.iPID != 7
                    && stReward.iPID != 6)
                {
                    MonoSingleton<Info_Manager>.instance.User.AddNoneItemData((Def.ENONE_ITEM_PID)stReward.iPID, stReward.iQty);
                }
            }
            else
            {
                stReward.iQty = MonoSingleton<Info_Manager>.instance.Item.SetHaveItem(rpy.lst_Reward[i]);
            }
            list.Add(stReward);
        }

        // The popup gets the first reward with a positive PID; if there is none, Find yields a
        // default SRewardInfo.
        UI_RewardInfo_Popup.SRewardInfo stFirstReward = list.Find(it => it.iPID > 0);

        MonoSingleton<PanelManager>.instance.Adventure.ChapterRewardPopup.OpenChapterRewardPopup(stFirstReward);
    }

    /// <summary>
    /// Rewards are applied as in the chapter reply, then follow-up missions are added, then the
    /// panel gets the completed PID and rewards; this method does not remove the completed mission
    /// itself.
    /// </summary>
    public void Recv_Rpy_Mission_Complete(BrivaFen.Rpy_MissionComplete rpy)
    {
        List<Info.SReward_Item> listReward = new List<Info.SReward_Item>();

        for (int i = 0; i < rpy.lst_Reward.Count; i++)
        {
            Info.SReward_Item stReward = new Info.SReward_Item();

            stReward.iItem_PID = rpy.lst_Reward[i].iPID;
            stReward.iQty = rpy.lst_Reward[i].iQty;

            if (Def.Util.IsSortOfNoneItemPID(stReward.iItem_PID))
            {
                if (stReward.iItem_PID != 7
                    && stReward.iItem_PID != 6)
                {
                    MonoSingleton<Info_Manager>.instance.User.AddNoneItemData((Def.ENONE_ITEM_PID)stReward.iItem_PID, stReward.iQty);
                }
            }
            else
            {
                stReward.iQty = MonoSingleton<Info_Manager>.instance.Item.SetHaveItem(rpy.lst_Reward[i]);
            }
            listReward.Add(stReward);
        }

        for (int i = 0, iCnt = rpy.lstNextMission.Count; i < iCnt; ++i)
        {
            AddUserMission(rpy.lstNextMission[i]);
        }
        UI_Mission_Panel instPanel = MonoSingleton<PanelManager>.instance.Mission;
        instPanel.Recv_Rpy_MissionComplete_Succ(rpy.iPid, listReward);
    }
}
