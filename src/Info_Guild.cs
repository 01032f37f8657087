/*
 * Holds the client's guild data: the level, gold donation, buff point cost and buff master tables
 * that Data_Init loads from the "Guild/" folder, plus the player's own guild state, member pages,
 * logs, activity and buffs taken from server replies. The Recv_Rpy_* methods write reply data into
 * sMyGuildInfo and into the member and buff dictionaries. The Send_Req_* methods pass management
 * requests to NetManager_GS using the guild number held in sMyGuildInfo.sGuild. Buff state lives
 * in PlayerGuildBuff objects keyed by buff PID, each linked to its Master_GuildBuff row. Data_Init
 * has to run before buff lists arrive, because Init_Guild_Buff replaces _dicMyGuildBuff outright
 * and buffs built without a master row stay at value 0. Attribute buffs are also handed out as
 * attribute-to-fraction dictionaries, for the player and for the matched user set in
 * Recv_Rpy_Game_Start.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

using UnityEngine;
using BrivaFen;

public class Info_Guild : InfoType
{
    /// <summary>
    /// One row of the guild level table, keyed by level. GetGuildMaxLevel treats a row with
    /// iNeedPoint 0, other than level 1, as the marker that ends the table.
    /// </summary>
    [Serializable]
	public class Master_GuildLevel
    {
		public readonly int   iLevel = 0;		
		public readonly int   iNeedPoint = 0;	
		public readonly int   iMaxMember = 0;	

        public readonly int iNeedSkillBuildPoint = 0;
        public readonly int iNeedShopBuildPoint = 0;

        public readonly float fDiscount = 0;
	}

    /// <summary>
    /// One row of the gold donation table, read by GetGuildDonationInfo with a byte grade as the
    /// key.
    /// </summary>
    [Serializable]
	public class Master_GuildDonation
	{
		public readonly byte byNum		= 0;		
		public readonly int iDonationGold = 0;	
		public readonly int iGivePoint	= 0;
	}

    /// <summary>
    /// One buff master row. How BuffTypeSub is read depends on BuffType: for ATTR_ENHANCE it is an
    /// E_ATTRIBUTE, and for ETC it is an EGUILD_BUFF_TYPE_ETC_SUB, each stored as a byte.
    /// </summary>
    [Serializable]
    public class Master_GuildBuff
    {
        public readonly int iPID = 0;
        public readonly string BuffName;
        public readonly string BuffDesc;
        public readonly string BuffIconName;
        public readonly EGUILD_BUFF_TYPE BuffType;
        public readonly byte BuffTypeSub = 0;
        public readonly int iMaxLevel = 0;
        public readonly float fAddValPerLevel = 0;

        /// <summary>
        /// BuffName is a string-table key, not display text, so it is resolved through the
        /// Info_Manager string table.
        /// </summary>
        public string GetBuffName()
        {
            return MonoSingleton<Info_Manager>.instance.String.GetString(BuffName);
        }

        /// <summary>
        /// The resolved text is a format string, and PlayerGuildBuff.GetDesc fills its {0}
        /// placeholder with the value text.
        /// </summary>
        public string GetBuffDescFormat()
        {
            return MonoSingleton<Info_Manager>.instance.String.GetString(BuffDesc);
        }

        public bool IsAttributeEnhanceBuff()
        {
            return (BuffType == EGUILD_BUFF_TYPE.ATTR_ENHANCE);
        }
        /// <summary>
        /// True only when the buff is ATTR_ENHANCE and its sub byte equals the attribute cast to
        /// byte.
        /// </summary>
        public bool IsAttributeEnhanceBuff(Def.E_ATTRIBUTE attr)
        {
            return (IsAttributeEnhanceBuff() && BuffTypeSub == (byte)attr);
        }
        /// <summary>
        /// Returns NONE for every buff that is not an attribute buff, so callers can read NONE as
        /// "not an attribute buff".
        /// </summary>
        public Def.E_ATTRIBUTE GetAttributeBuffType()
        {
            return (IsAttributeEnhanceBuff() ? (Def.E_ATTRIBUTE)BuffTypeSub : Def.E_ATTRIBUTE.NONE);
        }

        public bool IsEtcBuff()
        {
            return (BuffType == EGUILD_BUFF_TYPE.ETC);
        }
        /// <summary>
        /// Same test as the attribute overload: the type must be ETC and the sub byte must match
        /// the given ETC subtype.
        /// </summary>
        public bool IsEtcBuff( EGUILD_BUFF_TYPE_ETC_SUB etcSubType )
        {
            return (IsEtcBuff() && BuffTypeSub == (byte)etcSubType);
        }
    }

    /// <summary>
    /// A guild buff at a given level, joining a level from the server to its master row. masterBuff
    /// is null when the PID is not in the master table, and then every query returns false, NONE,
    /// an empty string or 0.
    /// </summary>
    public class PlayerGuildBuff
    {
        public readonly int iPID = 0;
        public readonly Master_GuildBuff masterBuff = null;


        public int iLevel { get; private set; }
        /// <summary>
        /// Reports 0 when there is no master row.
        /// </summary>
        public int iMaxLevel { get { return (masterBuff == null? 0 : masterBuff.iMaxLevel); } }
        public float fValue { get; private set; }


        /// <summary>
        /// Creates a level-0 buff from a master row. Init_Guild_Buff uses it to seed attribute
        /// buffs before any server data arrives. master is read directly, so it must not be null.
        /// </summary>
        public PlayerGuildBuff(Master_GuildBuff master)
        {
            iPID = master.iPID;
            masterBuff = master;
            fValue = 0f;
            iLevel = 0;
        }

        /// <summary>
        /// Builds a buff from a server entry. The master lookup can fail and leave masterBuff null,
        /// and SetLevel then keeps fValue at 0.
        /// </summary>
        public PlayerGuildBuff(Info_Guild infoGuild, SGuild_Buff buff)
        {
            iPID = buff.iBuffPID;
            infoGuild.TryGetGuildBuff(iPID, out masterBuff);
            fValue = 0f;
            SetLevel(buff.iLevel);
        }

        /// <summary>
        /// fValue grows linearly with level: level 4 with fAddValPerLevel 2.5 gives 10. A level of
        /// 0 or below, or a missing master row, gives 0.
        /// </summary>
        public void SetLevel(int level)
        {
            iLevel = level;
            if(masterBuff != null && iLevel > 0)
            {
                fValue = (iLevel * masterBuff.fAddValPerLevel);
            }
            else
            {
                fValue = 0;
            }
        }

        /// <summary>
        /// Half the level, rounded down by the right shift: level 7 returns 3 and level 1 returns
        /// 0.
        /// </summary>
        public int CalcReturnBuffPointIfLevelReset()
        {
            return (iLevel >> 1);
        }

        public bool IsAttributeEnhanceBuff()
        {
            return (masterBuff == null ? false : masterBuff.IsAttributeEnhanceBuff());
        }
        public bool IsAttributeEnhanceBuff(Def.E_ATTRIBUTE attr)
        {
            return (masterBuff == null ? false : masterBuff.IsAttributeEnhanceBuff(attr));
        }
        public Def.E_ATTRIBUTE GetAttributeBuffType()
        {
            return (masterBuff == null ? Def.E_ATTRIBUTE.NONE : masterBuff.GetAttributeBuffType());
        }

        public bool IsEtcBuff()
        {
            return (masterBuff == null ? false : masterBuff.IsEtcBuff());
        }
        public bool IsEtcBuff( EGUILD_BUFF_TYPE_ETC_SUB etcSubType )
        {
            return (masterBuff == null ? false : masterBuff.IsEtcBuff(etcSubType));
        }


        public string GetName()
        {
            return (masterBuff == null ? string.Empty : masterBuff.GetBuffName());
        }

        /// <summary>
        /// Builds the value text with bracketed hex color tags and puts it into the master
        /// description as {0}. It returns an empty string when there is no master row.
        /// </summary>
        public string GetDesc(int iPrefixForInGameTooltip = 0, bool bGuildUserForInGameTooltip = true)
        {
            string strSum = string.Empty;
            if(masterBuff != null)
            {
                StringBuilder sb = new StringBuilder();
                bool bAppendVal = true;
                // With prefix 3 and a guild user, the text is "[A0A0A0]3[FFFFFF] + " followed by
                // the value. For a non-guild user only the grey prefix stays and the value is left
                // out.
                if(iPrefixForInGameTooltip > 0)
                {
                    sb.AppendFormat("[A0A0A0]{0}[FFFFFF]", iPrefixForInGameTooltip);
                    if(bGuildUserForInGameTooltip)
                    {
                        sb.AppendFormat(" + ");
                    }
                    else
                    {
                        bAppendVal = false;
                    }
                }
                if(bAppendVal)
                {
                    // The "0.##" format keeps at most two decimals and drops trailing zeros: 4.5
                    // prints "4.5" and 4.0 prints "4".
                    sb.AppendFormat("[FFFF24]{0:0.##}[FFFFFF]", fValue);
                }
                string desc = masterBuff.GetBuffDescFormat();
                strSum = string.Format(desc, sb.ToString());
            }
            return strSum;
        }
    }

	#region Define
	public enum EPAGE_TYPE : byte
	{
		GUILD_PAGE,		
		MEMBER_PAGE,	
	}

	public enum EGUILD_CREATECOST
	{
		EGOLD = 100000,	
		EDIA = 200		
	}

    public enum EGUILD_BUFF_TYPE : int
    {
        //1: 특성 고양 소속원에게 해당 특성값을 고양시킵니다. ※ 예시 (특성1 고양 +3, 특성3 고양 +5)
        ATTR_ENHANCE = 1,
        //10: 특정 컨텐츠/기능) 길드 명성을 통해서만 강화/변화/효과가 발동될 수 있으며 컨텐츠별로 구성요소(목표/보상)에 변화를 줍니다.
        ETC = 10,
    }

    public enum EGUILD_BUFF_TYPE_ETC_SUB : int
    {
        //탐험 (금화/오후/마력/경험치/재료2/아이템2/장신구2 모두)
        EXPLORE = 0,
        //곡괭이 라이벌전
        SUMMONERS_BATTLE = 1,
    }

    #endregion

    /// <summary>
    /// getMasterFilePath joins this prefix to each table name, for example
    /// "Guild/Guild_Level_Table".
    /// </summary>
    private const string c_GuildFolder = "Guild/";

    private const string c_Guild_Level_Table = "Guild_Level_Table";
    private const string c_Guild_GoldDonate_Table = "Guild_GoldDonate_Table";
    private const string c_GuildBuff_Point_Table = "GuildBuff_Point_Table";
    private const string c_Guild_Buff_Table = "Guild_Buff_Table";

    public const int GUILD_NAME_MAX = 14;
    /// <summary>
    /// Cap on used buff points. Once iBuffSkillPoint_Used reaches 300, GetNeedDonateForBuyBuffPoint
    /// reports cost 0 and "not enough".
    /// </summary>
    public const int GUILD_BUFF_POINT_MAX = 300;

#region Svr_Info
    // 나의 길드 번호
    private long lGuildNo	  = 0;	

    // 귀속 다이아.
    private long lMyGuildCoin	  = 0;	

    // 서버로 부터 받은 시간.
    private long lGuild_WaitTime  = 0;	

    #endregion

    // 로컬 


    private Dictionary<int, Master_GuildLevel>		_dicMasterGuildLevel	= new Dictionary<int, Master_GuildLevel>();
	/// <summary>
	/// Donation rows keyed by an int grade. The byte argument of GetGuildDonationInfo is widened to
	/// int for the lookup.
	/// </summary>
	private Dictionary<int, Master_GuildDonation>	_dicMasterGuildDonation	= new Dictionary<int, Master_GuildDonation>();
    /// <summary>
    /// Maps the ordinal of the next buff point to buy to its donation cost.
    /// GetNeedDonateForBuyBuffPoint looks up used + 1.
    /// </summary>
    private Dictionary<int, int> _dicMasterGuildBuffPointCost = new Dictionary<int, int>();
    private Dictionary<int, Master_GuildBuff> _dicMasterGuildBuff = new Dictionary<int, Master_GuildBuff>();


    /// <summary>
    /// Guild list pages keyed by the page number given in Rpy_Guild_List.
    /// </summary>
    private Dictionary<int, List<SGuild>>	_dicRecvGuildList		= new Dictionary<int, List<SGuild>>();

    /// <summary>
    /// Player buffs keyed by buff PID. The refresh methods add entries or change their level but do
    /// not remove them.
    /// </summary>
    private Dictionary<int, PlayerGuildBuff>	_dicMyGuildBuff			= new Dictionary<int, PlayerGuildBuff>();	
	/// <summary>
	/// Member lists keyed by page. The list helpers read only page 0, which
	/// Recv_Rpy_Guild_My_Guild_Info fills, while GetGuildMember and RemoveGuildMember search every
	/// page.
	/// </summary>
	private Dictionary<int, List<SGuildMember>> _dicMyGuildMember		= new Dictionary<int, List<SGuildMember>>();
	/// <summary>
	/// Log entries grouped by day, in the form built by SetGuildLogList.
	/// </summary>
	private List<List<SGuildLog>>				_lstMyGuildLog			= new List<List<SGuildLog>>();			
	private List<SMemberActivity>				_lstMyGuildMemberActivity = new List<SMemberActivity>();

	private SMyGuild sMyGuildInfo = new SMyGuild();

    /// <summary>
    /// Attribute fractions for the matched user. It stays null when Recv_Rpy_Game_Start gives no
    /// buffs for that user.
    /// </summary>
    private Dictionary<Def.E_ATTRIBUTE, float> _dicMatchUserAttrBuff = null;

    #region Init && Release

    public Info_Guild() { }

    /// <summary>
    /// Loads the tables in this order. Init_Guild_Buff rebuilds _dicMyGuildBuff as well, which
    /// discards any buff levels set before.
    /// </summary>
    public override void Data_Init()
    {
        Init_Guild_Level();
        Init_Guild_Donation();
        Init_GuildBuff_Cost();
        Init_Guild_Buff();
    }

    /// <summary>
    /// ClearMyGuildData resets the buff levels before the buff dictionary itself is released.
    /// </summary>
    public override void Data_Release()
    {
        Util.DicDeleteAll(ref _dicMasterGuildLevel);
        Util.DicDeleteAll(ref _dicMasterGuildDonation);
        Util.DicDeleteAll(ref _dicMasterGuildBuffPointCost);
        Util.DicDeleteAll(ref _dicMasterGuildBuff);

        Util.DicDeleteAllToKeyIntList(_dicRecvGuildList, true);

        ClearMyGuildData();

        Util.DicDeleteAll(ref _dicMyGuildBuff);
        Util.DicDeleteAll(ref _dicMatchUserAttrBuff);
    }
    
    #endregion

    #region Get,Set
    /// <summary>
    /// For an unknown level it returns a new row with every field 0 rather than null, so callers
    /// read a member cap and a discount of 0.
    /// </summary>
    public Master_GuildLevel		GetGuildInfo_Level(int _iLevel)
    {
        if (_dicMasterGuildLevel.ContainsKey(_iLevel))
			return _dicMasterGuildLevel[_iLevel];
	
		return new Master_GuildLevel();
    }

    public int GetGuildMaxLevel()
    {
        // Takes the first entry found with iNeedPoint 0 and a key other than 1, and returns its
        // key minus one. If levels 1 to 10 need points and level 11 has 0, the result is 10. If no
        // row matches, the default key 0 gives -1.
        int level = _dicMasterGuildLevel.ToList().Find(item => item.Value.iNeedPoint == 0 && item.Key != 1).Key - 1;
        return level;
    }

    /// <summary>
    /// Returns the cost of the next buff point and whether the guild's donation covers it. With 4
    /// points used, the cost row for key 5 is read. If the cap is reached or no row exists, it
    /// returns 0 and false.
    /// </summary>
    public int GetNeedDonateForBuyBuffPoint( out bool bEnoughDonate )
    {
        int iNeedPay = 0;
        bEnoughDonate = false;
        if(sMyGuildInfo.iBuffSkillPoint_Used < GUILD_BUFF_POINT_MAX)
        {
            int cnt = (sMyGuildInfo.iBuffSkillPoint_Used + 1);
            if(_dicMasterGuildBuffPointCost.TryGetValue(cnt, out iNeedPay))
            {
                bEnoughDonate = (iNeedPay <= sMyGuildInfo.lGuildDonate);
            }
        }

        return iNeedPay;
    }

    public int GetGuildBuffCount()
    {
        return _dicMasterGuildBuff.Count;
    }
    public bool TryGetGuildBuff(int iPID, out Master_GuildBuff info)
    {
        return _dicMasterGuildBuff.TryGetValue(iPID, out info);
    }
    /// <summary>
    /// Returns an empty string when the PID is not in the master table.
    /// </summary>
    public string GetGuildBuffName(int iPID)
    {
        string strName = string.Empty;

        Master_GuildBuff info = null;
        if(TryGetGuildBuff(iPID, out info))
        {
            strName = MonoSingleton<Info_Manager>.instance.String.GetString(info.BuffName);
        }

        return strName;
    }

    /// <summary>
    /// A page that arrives again replaces the stored list as a whole.
    /// </summary>
    public void AddGuildList(int iPage, List<SGuild> lstGuild)
	{
		if (_dicRecvGuildList.ContainsKey(iPage))
			_dicRecvGuildList[iPage] = lstGuild;
		else
			_dicRecvGuildList.Add(iPage, lstGuild);
	}

	/// <summary>
	/// Returns null for a page that has not been received.
	/// </summary>
	public List<SGuild> GetGuildList(int iPage)
	{
		if (_dicRecvGuildList.ContainsKey(iPage))
			return _dicRecvGuildList[iPage];
	
		return null;
    }
    
	public void AddGuildMemberList(int iPage, List<SGuildMember> lstMemeber)
	{
		if (_dicMyGuildMember.ContainsKey(iPage))
			_dicMyGuildMember[iPage] = lstMemeber;
		else
			_dicMyGuildMember.Add(iPage, lstMemeber);
    }

    // 리스트 반환.
    public List<SGuildMember>  GetGuildMemberList(byte membertype)
    {
        // Filters page 0 only, comparing byMemberType to the given type byte. It returns null when
        // no member page is stored.
        if( _dicMyGuildMember.Count != 0)
        {
            return _dicMyGuildMember[0].FindAll(item => item.byMemberType == membertype);
        }

        return null;
    }

    // 가입 대기자를 제외한 멤버들 
    public List<SGuildMember>  GetGuildMemberListAll()
    {
        if( _dicMyGuildMember.Count != 0)
        {
            // Leaves out applicants who are still waiting and those who were refused.
            return _dicMyGuildMember[0].FindAll(item => item.byMemberType != (byte)EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_JOIN_YET &&
                                                        item.byMemberType != (byte)EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_JOIN_REFUSE);
        }

        return null;
    }

    public int GetAllGuildMemberCount()
    {
        List<SGuildMember> lstMember = GetGuildMemberListAll();
        // Counts 0 when no member page is stored.
        return lstMember == null ? 0 : lstMember.Count;
    }

    /// <summary>
    /// A result with lUserNo 0 means "not found". The search walks the pages in dictionary order
    /// and returns the first match.
    /// </summary>
    public SGuildMember GetGuildMember(long lUserNo)
    {
        SGuildMember sInfo = new SGuildMember();
        foreach (var item in _dicMyGuildMember)
        {
            sInfo = item.Value.Find(item1 => item1.lUserNo == lUserNo);
            if (sInfo.lUserNo != 0)
            {
                return sInfo;
            }
        }
        
        return sInfo;
    }
    /// <summary>
    /// Matches on name across the pages. A match whose lUserNo is 0 still counts as not found, so
    /// the search goes on.
    /// </summary>
    public SGuildMember GetGuildMember(string _strName)
    {
        SGuildMember sInfo = new SGuildMember();
        foreach (var item in _dicMyGuildMember)
        {
            sInfo = item.Value.Find(item1 => item1.strUserName == _strName);
            if (sInfo.lUserNo != 0)
            {
                return sInfo;
            }
        }
        return sInfo;
    }

    /// <summary>
    /// Inserts or updates by user number across all pages. A new member is appended to page 0,
    /// which must exist or the indexer throws. A matching entry is removed instead when the
    /// incoming lUserNo is 0.
    /// </summary>
    private void AddGuildMember(SGuildMember _sInfo)
    {
        foreach (var item in _dicMyGuildMember)
        {
            int id = item.Value.FindIndex(item1 => item1.lUserNo == _sInfo.lUserNo);
            if (id != -1)
            {
                if (_sInfo.lUserNo == 0)
                {
                    _dicMyGuildMember[item.Key].RemoveAt(id);
                }
                else
                {
                    _dicMyGuildMember[item.Key][id] = _sInfo;
                }

                return;
            }
        }

        _dicMyGuildMember[0].Add(_sInfo);
    }

    /// <summary>
    /// Removes the first entry with that user number and does nothing when there is none.
    /// </summary>
    private void RemoveGuildMember(long _lUserNo)
    {
        foreach (var item in _dicMyGuildMember)
        {
            int id = item.Value.FindIndex(item1 => item1.lUserNo == _lUserNo);
            if (id != -1)
            {
                _dicMyGuildMember[item.Key].RemoveAt(id);
                return;
            }
        }
    }

    public void  SetMyGuildInfo(SMyGuild info)
    {
        sMyGuildInfo = info;
        // The buff dictionary is rebuilt from the guild's buff list. An empty list resets every
        // buff level to 0.
        refreshMyGuildBuff();
    }

	public SMyGuild GetMyGuildInfo() { return sMyGuildInfo; }

	// 길드 마스터 여부.
	public bool IsGuildMaster()
	{
		// Both checks are needed: a positive guild number, and the member type of the stored guild
		// info equal to MASTER.
		if (lGuildNo <= 0)
			return false;
	
		if (sMyGuildInfo.byMemberType != (byte)EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_MASTER)
			return false;
	
		return true;
    }

	//GuildNo
    public void SetGuildNo(long guildNo) {lGuildNo = guildNo;}
	public long GetGuildNo() { return lGuildNo; }

	//LeaveWaitTime
    public void SetGuildWaitTime(long waitTime) { lGuild_WaitTime = waitTime; }
	public long GetGuildWaitTime() { return lGuild_WaitTime; }

	//GuildCoin
	public void SetMyGuildCoin(long guildCoin) { lMyGuildCoin = guildCoin; }
	public long GetMyGuildCoin() { return lMyGuildCoin; }

	public long GetMyGuildDonate() { return sMyGuildInfo.lGuildDonate; }
    /// <summary>
    /// The unused buff points held in the stored guild info.
    /// </summary>
    public int GetMyGuildUsableGuildBuffPoint() { return sMyGuildInfo.iBuffSkillPoint; }

    /// <summary>
    /// Resets the guild number, guild info, members, logs and activity. Buff entries are kept, but
    /// clearMyGuildBuffData sets their levels to 0.
    /// </summary>
    private void ClearMyGuildData()
    {
        SetGuildNo(0);
        sMyGuildInfo = new SMyGuild();
        _dicMyGuildMember.Clear();
        _lstMyGuildLog.Clear();
        _lstMyGuildMemberActivity.Clear();

        clearMyGuildBuffData();
    }

    public void SetMyGuildBuffList(List<SGuild_Buff> lstGuildBuff)
    {
        // Replaces the stored buff list and then refreshes the buff dictionary from it.
        sMyGuildInfo.sGuild.lst_GuildBuff = lstGuildBuff;
        refreshMyGuildBuff();
    }

    private void setMyGuildBuff(ref SGuild_Buff buff)
    {
        // A buff PID of zero or below is no buff and is skipped.
        if(buff.iBuffPID > 0)
        {
            PlayerGuildBuff owner;
            // An existing entry only gets a new level. A new PID gets a PlayerGuildBuff linked to
            // its master row.
            if(_dicMyGuildBuff.TryGetValue(buff.iBuffPID, out owner))
            {
                owner.SetLevel(buff.iLevel);
            }
            else
            {
                _dicMyGuildBuff.Add(buff.iBuffPID, new PlayerGuildBuff(this, buff));
            }
        }
    }

    /// <summary>
    /// Buffs missing from a non-empty list keep their earlier level. Only an empty list resets
    /// every level.
    /// </summary>
    private void refreshMyGuildBuff()
    {
        if(sMyGuildInfo.sGuild.lst_GuildBuff.Count > 0)
        {
            foreach(var e in sMyGuildInfo.sGuild.lst_GuildBuff)
            {
                SGuild_Buff tempBuff = e;
                setMyGuildBuff(ref tempBuff);
            }
        }
        else
        {
            clearMyGuildBuffData();
        }
    }
    private void clearMyGuildBuffData()
    {
        if(_dicMyGuildBuff == null)
        {
            return;
        }
        foreach(var e in _dicMyGuildBuff)
        {
            e.Value.SetLevel(0);
        }
    }
    public List<PlayerGuildBuff> GetMyGuildBuffList()
    {
        // Returns a new list on each call, so changing it does not touch the dictionary.
        return _dicMyGuildBuff.Values.ToList();
    }
    
    /// <summary>
    /// Builds a new dictionary on each call from the player's current attribute buffs.
    /// </summary>
    public Dictionary<Def.E_ATTRIBUTE, float> GetMyGuildAttributeEnhanceBuffList()
    {
        Dictionary<Def.E_ATTRIBUTE, float> dicAttrBuff = new Dictionary<Def.E_ATTRIBUTE, float>();
        foreach(var e in _dicMyGuildBuff)
        {
            addToDicIfAttrBuff(dicAttrBuff, e.Value);
        }
        return dicAttrBuff;
    }
    /// <summary>
    /// Stores fValue divided by 100, so 5 becomes 0.05. Buffs that are not attribute buffs, or have
    /// no master row, are skipped. Dictionary.Add throws if two buffs target the same attribute.
    /// </summary>
    private void addToDicIfAttrBuff(Dictionary<Def.E_ATTRIBUTE, float> dicAttrBuff, PlayerGuildBuff buff)
    {
        if(buff == null)
        {
            return;
        }

        Def.E_ATTRIBUTE attr = buff.GetAttributeBuffType();
        if(attr != Def.E_ATTRIBUTE.NONE)
        {
            float fValue = (buff.fValue / 100f);
            dicAttrBuff.Add(attr, fValue);
        }
    }

    /// <summary>
    /// Returns the first match in dictionary order, or null. ETC buffs enter only through server
    /// lists, because Init_Guild_Buff seeds attribute buffs alone.
    /// </summary>
    public PlayerGuildBuff GetMyGuildEtcBuff(EGUILD_BUFF_TYPE_ETC_SUB etcSubType)
    {
        PlayerGuildBuff etcBuff = null;
        foreach(var e in _dicMyGuildBuff)
        {
            PlayerGuildBuff buff = e.Value;
            if(buff.IsEtcBuff(etcSubType))
            {
                etcBuff = buff;
                break;
            }
        }
        return etcBuff;
    }

    /// <summary>
    /// Builds a temporary PlayerGuildBuff for each entry, keeps only the attribute fractions and
    /// does not touch _dicMyGuildBuff. A null or empty list sets the result to null.
    /// </summary>
    private void SetMatchUserGuildBuffList(List<SGuild_Buff> lstMatchUserGuildBuff)
    {
        if(lstMatchUserGuildBuff != null && lstMatchUserGuildBuff.Count > 0)
        {
            _dicMatchUserAttrBuff = new Dictionary<Def.E_ATTRIBUTE, float>();

            foreach(var e in lstMatchUserGuildBuff)
            {
                addToDicIfAttrBuff(_dicMatchUserAttrBuff, new PlayerGuildBuff(this, e));
            }
        }
        else
        {
            _dicMatchUserAttrBuff = null;
        }
    }

    public Dictionary<Def.E_ATTRIBUTE, float> GetMatchUserGuildBuffList()
    {
        return _dicMatchUserAttrBuff;
    }

    /// <summary>
    /// Drops the matched user's buff fractions once the match has ended.
    /// </summary>
    public void NotifyInGameFinished()
    {
        Util.DicDeleteAll(ref _dicMatchUserAttrBuff);
    }
    
    #endregion

    #region 스트링 파싱.(GuildRequire, Mbr_Grade)

    public string GetGuildRequire(byte _byRequire )
	{
		// Maps the join type byte to a string-table key. An unknown value logs an error and
		// returns an empty string.
		switch ((EGUILD_JOIN_TYPE)_byRequire)
		{
		case EGUILD_JOIN_TYPE.EGUILD_JOIN_TYPE_ALLOW:		return MonoSingleton<Info_Manager>.instance.String.GetString("Guild54");	
		case EGUILD_JOIN_TYPE.EGUILD_JOIN_TYPE_PERMISSION:	return MonoSingleton<Info_Manager>.instance.String.GetString("Guild5");	
		case EGUILD_JOIN_TYPE.EGUILD_JOIN_TYPE_REFUSE:		return MonoSingleton<Info_Manager>.instance.String.GetString("Guild55");	
		default: break;
		}
		
		Debug.LogError("Info_Guild : method name GetGuildRequire, _byRequire fault");
		return string.Empty;
    }

	public string GetGuildGrade_ToString(byte _byGrade )
	{
		// Only the master and member grades have names. Any other type, such as an applicant, logs
		// an error and returns an empty string.
		switch ((EGUILD_MEMBER_TYPE)_byGrade)
		{
		case EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_MASTER:	return MonoSingleton<Info_Manager>.instance.String.GetString("Guild56");	
		case EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_MEMBER:	return MonoSingleton<Info_Manager>.instance.String.GetString("Guild57");	
		default: break;
		}

		Debug.LogError("Info_Guild : method name GetGuildGrade_ToString, _byGrade fault");
		return string.Empty;
    }
    #endregion

    #region SetLogList
    /// <summary>
    /// Groups log entries by the calendar month and day of lLogDate, ignoring the year. Dates Mar
    /// 2, Mar 2 and Mar 3 give [[a, b], [c]]. Groups keep the order in which their day first
    /// appears, and entries keep their input order.
    /// </summary>
    public void		SetGuildLogList(List<SGuildLog> _lstLog)
	{
		List<List<SGuildLog>> lstInfo = new List<List<SGuildLog>>();
		for (int iLoop = 0; iLoop < _lstLog.Count; ++iLoop)
		{
			// Each entry is compared with every entry of every existing group, so the cost grows
			// with the square of the log count.
			int index = lstInfo.FindIndex(_target =>
			{
				DateTime targetTime = TimeManager.UNIXtoDateTime(_lstLog[iLoop].lLogDate);
	
				int find = _target.FindIndex(_findTarget =>
				{
					DateTime time = TimeManager.UNIXtoDateTime(_findTarget.lLogDate);

					if (time.Month == targetTime.Month && time.Day == targetTime.Day)
						return true;
	
					return false;
				});
	
				if (find == -1)
					return false;
	
				return true;
			});
	
			if (index != -1)
			{
				lstInfo[index].Add(_lstLog[iLoop]);
			}
			else
			{
				lstInfo.Add(new List<SGuildLog>() { _lstLog[iLoop] });
			}
		}
	
		_lstMyGuildLog = lstInfo;
	}

	public List<List<SGuildLog>> GetGuildLogList()
	{
		return _lstMyGuildLog;
	}
    #endregion

    #region SetActivityList
    public void		SetGuildActivityList(List<SMemberActivity> lstActivity)
	{
		// Stores the given list as it is, without copying.
		_lstMyGuildMemberActivity = lstActivity;
	}
	public List<SMemberActivity> GetGuildActivityList()
    {
        return _lstMyGuildMemberActivity;
    }
    #endregion

    public Master_GuildDonation	GetGuildDonationInfo(byte _grade)
	{
		// A missing grade logs an error and returns a row with every field 0.
		if (_dicMasterGuildDonation.ContainsKey(_grade))
			return _dicMasterGuildDonation[_grade];

		Debug.LogError("Info_Guild : method name GetGuildDonationInfo, _grade is fault");
		return new Master_GuildDonation();
	}


    /// <summary>
    /// Reads the same cost table as GetNeedDonateForBuyBuffPoint, returning 0 for an ordinal with
    /// no row.
    /// </summary>
    public int GetGuildBuffCost(int iCount)
    {
        if (_dicMasterGuildBuffPointCost.ContainsKey(iCount))
            return _dicMasterGuildBuffPointCost[iCount];

        return 0;
    }


    #region	Master

    private string getMasterFilePath(string filename)
    {
        return string.Format("{0}{1}", c_GuildFolder, filename);
    }

    private void Init_Guild_Level()
    {
        string fileName = getMasterFilePath(c_Guild_Level_Table);
        // Each Init method replaces its dictionary with the one LoadFile returns.
        _dicMasterGuildLevel = LoadFile<Dictionary<int, Master_GuildLevel>>(fileName);
    }
	
	private void Init_Guild_Donation()
	{
        string fileName = getMasterFilePath(c_Guild_GoldDonate_Table);
        _dicMasterGuildDonation = LoadFile<Dictionary<int, Master_GuildDonation>>(fileName);
    }

    private void Init_GuildBuff_Cost()
    {
        string fileName = getMasterFilePath(c_GuildBuff_Point_Table);
        _dicMasterGuildBuffPointCost = LoadFile<Dictionary<int, int>>(fileName);
    }

    private void Init_Guild_Buff()
    {
        string fileName = getMasterFilePath(c_Guild_Buff_Table);
        // After the buff table loads, only ATTR_ENHANCE buffs are seeded into _dicMyGuildBuff at
        // level 0. ETC buffs wait for server data.
        _dicMasterGuildBuff = LoadFile<Dictionary<int, Master_GuildBuff>>(fileName);

        _dicMyGuildBuff = new Dictionary<int, PlayerGuildBuff>();
        foreach(var e in _dicMasterGuildBuff)
        {
            Master_GuildBuff info = e.Value;
            if (info.IsAttributeEnhanceBuff())
            {
                _dicMyGuildBuff.Add(info.iPID, new PlayerGuildBuff(info));
            }
        }
    }

    #endregion

    #region Send_Req

    /// <summary>
    /// The guild number comes from sMyGuildInfo.sGuild, not from lGuildNo. Depending on the
    /// request, iManageVal carries the join type, level limit, accept flag or buff PID.
    /// </summary>
    private void send_Req_Guild_Manage(EGUILD_MANAGE_TYPE reqType, long lMemberUserNo = 0, int iManageVal = 0, string strNotice = "")
    {
        Singleton<NetManager_GS>.instance.Send_Req_Guild_Manage(sMyGuildInfo.sGuild.lGuildNo, (byte)reqType, lMemberUserNo, iManageVal, strNotice);
    }

    private void send_Req_Guild_Manage_Confirm(long lMemberUserNo, int isAccept)
    {
        // The accept flag is 1 to accept and 0 to refuse.
        send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_JOIN_CONFIRM, lMemberUserNo, isAccept);
    }

    public void Send_Req_Guild_Manage_Entrust(long lMemberUserNo)
    {
        send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_MASTER_DELEGATION, lMemberUserNo);
    }

    public void Send_Req_Guild_Manage_KickOut(long lMemberUserNo)
    {
        send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_MEMBER_KICK, lMemberUserNo);
    }

    public void Send_Req_Guild_Manage_GuildDestroy()
    {
        send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_GUILD_DESTROY);
    }

    public void Send_Req_Guild_Manage_Notice(string strNotice)
    {
        send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_GUILD_NOTICE, 0, 0, strNotice);
    }

    public void Send_Req_Guild_Manage_JoinType(byte byJoinType)
    {
        send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_JOIN_TYPE, 0, byJoinType);
    }

    public void Send_Req_Guild_Manage_JoinLevelLimit(byte byJoinLimit_Level)
    {
        send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_JOIN_LIMIT_LEVEL, 0, byJoinLimit_Level);
    }

    public void Send_Req_Guild_Manage_Accept(long lMemberUserNo)
    {
        send_Req_Guild_Manage_Confirm(lMemberUserNo, 1);
    }

    public void Send_Req_Guild_Manage_Refuse(long lMemberUserNo)
    {
        send_Req_Guild_Manage_Confirm(lMemberUserNo, 0);
    }

    public void Send_Req_Guild_Manage_Buff_BuyPoint()
    {
        send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_BUY);
    }

    public void Send_Req_Guild_Manage_Buff_LevelUp(int iGuildBuffPID)
    {
        send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_UP, 0, iGuildBuffPID);
    }

    public void Send_Req_Guild_Manage_Buff_Reset(int iGuildBuffPID)
    {
        send_Req_Guild_Manage(EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_RESET, 0, iGuildBuffPID);
    }

    #endregion

    #region Recv_Rpy
    public void Recv_Rpy_Login(Rpy_Login rpy)
    {
        // lMyDonate is stored as the guild coin, and the login buff list replaces and refreshes
        // the player's buffs.
        SetGuildNo(rpy.lGuildNo);
        SetMyGuildCoin(rpy.lMyDonate);
        SetMyGuildBuffList(rpy.lst_GuildBuff);
    }

    public void Recv_Rpy_Guild_List(Rpy_Guild_List rpy)
    {
        // The wait time is stored on every reply. An empty page is not stored, so older data for
        // that page stays.
        SetGuildWaitTime(rpy.lEnd_Time);

        if (rpy.lstGuild.Count > 0)
        {
            AddGuildList(rpy.iPage, rpy.lstGuild);
        }
    }

    public void Recv_Rpy_Guild_My_Guild_Info(Rpy_Guild_My_Guild_Info rpy)
    {
        SetGuildNo(rpy.sMyGuild.sGuild.lGuildNo);
        // The try count is set after SetMyGuildInfo replaces the whole struct, so it is kept.
        SetMyGuildInfo(rpy.sMyGuild);
        sMyGuildInfo.byDonate_TryCnt = rpy.byGuildDonateTryCnt;

        // The member list is stored as page 0, replacing the earlier one.
        AddGuildMemberList(0, rpy.lstGuildMember);
        SetMyGuildCoin(rpy.lMyDonate);
    }

    public void Recv_Rpy_Guild_Quit()
    {
        ClearMyGuildData();
    }

    public void Recv_Rpy_Guild_Manage(Rpy_Guild_Manage rpy, NetManager_GS netMgr)
	{
		// The guild data and donation total are overwritten before the switch, for every manage
		// type, including types the switch does not handle.
		sMyGuildInfo.sGuild = rpy.sGuild;
		sMyGuildInfo.lGuildDonate = rpy.lGuildDonate;
	
		SetGuildNo(rpy.sGuild.lGuildNo);
        SetGuildWaitTime(rpy.lQuitTime);

        switch ((EGUILD_MANAGE_TYPE)rpy.byManageType)
		{
		case EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_GUILD_DESTROY:
            // Clearing comes after SetGuildNo, so the guild number ends at 0. Page 0 of the guild
            // list is then requested again.
            ClearMyGuildData();

            netMgr.Send_Req_Guild_List(0);
			break;

		case EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_MASTER_DELEGATION:
			// Member types change on a master handover, so the whole guild info is requested again
			// rather than patched.
			netMgr.Send_Req_Guild_My_Guild_Info();	
			break;
		case EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_MEMBER_KICK:
			// A reply with a member record is inserted or updated. Without one, the member with
			// rpy.lUserNo is removed.
			if (rpy.tMember.lUserNo != 0)
			{
				AddGuildMember(rpy.tMember);
			}
			else
			{
				RemoveGuildMember(rpy.lUserNo);
			}
			break;
		case EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_MEMBER_QUIT:
			RemoveGuildMember(rpy.lUserNo);
			break;
		case EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_BUY:
		case EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_UP:
		case EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_RESET:
            // Point counts are set before SetMyGuildBuffList, which then refreshes the buff
            // entries.
            sMyGuildInfo.iBuffSkillPoint = rpy.iGuild_BuffPoint;
            sMyGuildInfo.iBuffSkillPoint_Used = rpy.iGuild_Used_BuffPoint;
            SetMyGuildBuffList(rpy.sGuild.lst_GuildBuff);
			break;
        }
	}

	public void Recv_Rpy_Guild_Donate(Rpy_Guild_Donate rpy, Info_User infoUser)
	{
		// The member total lSum_MyDonate is stored both in the guild info and on the player's own
		// member entry.
		sMyGuildInfo.lGuildDonate = rpy.lGuildDonate;
		sMyGuildInfo.lGuildDonate_Today	= rpy.lGuildTodayDonate;
		sMyGuildInfo.lSum_MyDonate = rpy.lMemberSumDonate;
	
		// The found member is updated and passed to AddGuildMember, which replaces the entry with
		// the same user number.
		SGuildMember member = GetGuildMember(infoUser.sUser.lUserNo);
		member.iTotal_Donate_TryCnt	= rpy.iTotal_DonateTryCnt;
		member.lSum_MyDonate = rpy.lMemberSumDonate;
        AddGuildMember(member);
    }

    public void Recv_Rpy_Guild_Levelup(Rpy_Guild_Levelup rpy)
    {
        // The guild number is set after SetMyGuildInfo.
        SetMyGuildInfo(rpy.sMyGuild);
        SetGuildNo(rpy.sMyGuild.sGuild.lGuildNo);
    }

    public void Recv_Rpy_War_MyCharList(Rpy_War_MyCharList rpy)
    {
        // Sets the single buff from the reply and leaves all other buffs as they are.
        setMyGuildBuff(ref rpy.sGuildWarBuff);
    }

    public void Recv_Rpy_Explore_My_Farm_State(Rpy_Explore_My_Farm_State rpy)
    {
        // Sets the single explore buff from the reply without resetting the other buffs.
        setMyGuildBuff(ref rpy.sGuildExploreBuff);
    }

    /// <summary>
    /// The player's own buff list is refreshed, and the matched user's list is turned into
    /// attribute fractions, or null when it is missing or empty.
    /// </summary>
    public void Recv_Rpy_Game_Start(List<SGuild_Buff> lstMyGuildBuff, List<SGuild_Buff> lstMatchUserGuildBuff = null)
    {
        SetMyGuildBuffList(lstMyGuildBuff);
        SetMatchUserGuildBuffList(lstMatchUserGuildBuff);
    }

    #endregion
}
