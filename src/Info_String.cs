/*
 * Loads localized text tables and serves key lookups, language selection and forbidden-word checks
 * for one current language. Data_Init reads the language conversion table, builds the selectable
 * language list, picks the current language and then loads that language's string table. Dialog
 * strings, forbidden-word lists and Unicode blocks load only while _isPreloaded is true, so
 * Preload_Init's own pass skips them. ChangeLanguage and the login reply pick the language again
 * and reload the tables. GetString resolves keys using '&' for format arguments and '+' for
 * joining keys, and the label, enum-name and time helpers all go through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;


public class Info_String : InfoType
{
    /// <summary>
    /// Values are saved to player prefs as ints and cast back on login, so reordering or inserting
    /// members changes what stored settings mean.
    /// </summary>
    public enum LANGUAGE
    {
        KOREAN = 0,
        ENGLISH,
        JAPANESE,
        CN_Hant,
        ES,
        ID,
        PT_BR,
    }

    /// <summary>
    /// One conversion row: sysLangType is compared with the device language, filePostfix is
    /// appended to table file names and langName is the display name. Nothing in this class assigns
    /// these readonly fields; they come only from the table loaded in Data_Init.
    /// </summary>
    [System.Serializable]
    struct Master_StringTableConv
    {
        public readonly SystemLanguage sysLangType;
        public readonly string filePostfix;
        public readonly string langName;
    }

    /// <summary>
    /// The list of these fixes the index order used by GetLanguageName, GetCurrLanguageIndex and
    /// ChangeLanguage.
    /// </summary>
    public struct LanguageData
    {
        public readonly LANGUAGE langType;
        public readonly string langName;

        public LanguageData(LANGUAGE elang, string szName)
        {
            langType = elang;
            langName = szName;
        }
    }

    /// <summary>
    /// Inclusive range: with rangeMin 10 and rangeMax 20, IsBlockIn gives true for 10, 15 and 20
    /// and false for 9 and 21.
    /// </summary>
    [System.Serializable]
    public class ForbiddenUnitCodeBlock
    {
        [SerializeField]
        readonly int rangeMin = 0;
        [SerializeField]
        readonly int rangeMax = 0;
        public bool IsBlockIn(int code) { return (code >= rangeMin && code <= rangeMax); }
    }


    #region Constants...

    const string c_TableName = "String_Table";
    const string c_DialogTableName = "DialogString_Table";

    const string c_ForbiddenUnitCodeBlockTableName = "Forbidden_UnicodeBlock";
    const string c_TableConvFileName = "StringTableConv";

    /// <summary>
    /// Holds the chosen LANGUAGE as an int; the next key holds 1 when that choice is kept as is at
    /// login, and 0 when the system language is checked again.
    /// </summary>
    const string c_PrefsLocalLang = "LocalLang";
    const string c_PrefsLocalLangSupported = "LocalLangSupported";

    #endregion


    #region Fields...

    /// <summary>
    /// Keyed by LANGUAGE, so there is at most one conversion row per language.
    /// </summary>
    Dictionary<LANGUAGE, Master_StringTableConv> _dicTableConv = new Dictionary<LANGUAGE, Master_StringTableConv>();
    /// <summary>
    /// Built from _dicTableConv in its enumeration order; positions in this list are the indexes
    /// the language methods take and return.
    /// </summary>
    List<LanguageData> _lstLangData = new List<LanguageData>();

    /// <summary>
    /// Key to text for the current language; Load_String_Table replaces it entirely on every
    /// reload.
    /// </summary>
    Dictionary<string, string> DicStringData = new Dictionary<string, string>();
    Dictionary<int, string> dicDialogString = new Dictionary<int, string>();

    /// <summary>
    /// Keyed by an integer bucket; the checks below only visit keys from 1 up to the input's
    /// length. Chat words are matched as whole space-separated tokens, char words as substrings.
    /// </summary>
    Dictionary<int, List<string>> dicForbiddenChatWord;
    Dictionary<int, List<string>> dicForbiddenCharWord;

    List<ForbiddenUnitCodeBlock> _lstForbiddenUnitCodeBlock = null;


    /// <summary>
    /// Fallback when there is no saved choice and no conversion row matches the system language.
    /// </summary>
    LANGUAGE _currLangType = LANGUAGE.ENGLISH;

    /// <summary>
    /// Gates the second half of Load_String_Table; Preload_Init sets it true only after its own
    /// Data_Init pass has finished.
    /// </summary>
    bool _isPreloaded = false;

    #endregion

    public override void Preload_Init()
    {
        // Clearing the flag first makes this pass load only the conversion table and the main
        // string table.
        _isPreloaded = false;
        Data_Init();

        _isPreloaded = true;
    }

    public override void Data_Init()
    {
        _dicTableConv = LoadDicFile<LANGUAGE, Master_StringTableConv>(c_TableConvFileName);
        _lstLangData = new List<LanguageData>();
        foreach(var kv in _dicTableConv)
        {
            _lstLangData.Add(new LanguageData(kv.Key, kv.Value.langName));
        }

        // Must run after the conversion table loads, since it searches it, and before
        // Load_String_Table, which needs the chosen language to pick a file postfix.
        LoadCurrLanguage(false);

        Load_String_Table();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref _dicTableConv);
        Util.ListDeleteAll(ref _lstLangData);

        Util.DicDeleteAll(ref DicStringData);
        Util.DicDeleteAll(ref dicForbiddenChatWord);
        Util.DicDeleteAll(ref dicForbiddenCharWord);
        Util.ListDeleteAll(ref _lstForbiddenUnitCodeBlock);
    }

    void Load_String_Table()
    {
        if (DicStringData != null)
            DicStringData.Clear();

        Master_StringTableConv tableConv;
        // A current language with no conversion row falls back to the "ENG" postfix.
        string filePostfix = (_dicTableConv.TryGetValue(_currLangType, out tableConv)) ? tableConv.filePostfix : "ENG";

        // For example "String_Table" with postfix "ENG" gives the file name "String_Table_ENG".
        string fileName = getTableFileName(c_TableName, filePostfix);
        DicStringData = LoadDicFile<string, string>(fileName);


        if (_isPreloaded)
        {
            fileName = getTableFileName(c_DialogTableName, filePostfix);
            dicDialogString = LoadDicFile<int, string>(fileName);

            dicForbiddenChatWord = new Dictionary<int, List<string>>();
            dicForbiddenCharWord = new Dictionary<int, List<string>>();

            fileName = Info_ForbiddenWord.GetFileName(bChat: true);
            dicForbiddenChatWord = LoadDicFile<int, List<string>>(fileName);

            fileName = Info_ForbiddenWord.GetFileName(bChat: false);
            dicForbiddenCharWord = LoadDicFile<int, List<string>>(fileName);

            // This is the only place the block list is filled, so the Unicode block check in
            // IsContainedForbiddenWord_Char needs a table load made after preload.
            _lstForbiddenUnitCodeBlock = LoadFile<List<ForbiddenUnitCodeBlock>>(c_ForbiddenUnitCodeBlockTableName);
        }
    }

    Dictionary<TKey, TVal> LoadDicFile<TKey, TVal>(string fileName)
    {
        return LoadFile<Dictionary<TKey, TVal>>(fileName);
    }

    string getTableFileName(string strTableName, string filePostfix)
    {
        return string.Format("{0}_{1}", strTableName, filePostfix);
    }


    #region Language...

    public int GetLanguageCount() { return _lstLangData.Count; }
    /// <summary>
    /// Only the upper bound is checked; an index at or past the end gives an empty string.
    /// </summary>
    public string GetLanguageName(int idxLangData) { return (idxLangData < _lstLangData.Count) ? _lstLangData[idxLangData].langName : string.Empty; }

    public LANGUAGE GetCurrLanguage() { return _currLangType; }
    /// <summary>
    /// Gives -1 when the current language has no entry, for example the ENGLISH fallback without a
    /// conversion row.
    /// </summary>
    public int GetCurrLanguageIndex() { return _lstLangData.FindIndex(a => (a.langType == _currLangType)); }
    public bool IsCurrLanguageKorean() { return (_currLangType == LANGUAGE.KOREAN); }
    /// <summary>
    /// currLanguage + system language
    /// </summary>
    public bool IsKorean() { return IsCurrLanguageKorean() && (Application.systemLanguage == SystemLanguage.Korean); }

    /// <summary>
    /// With bCallFromLogin false, prefs are skipped and the system language decides. On login, a
    /// stored choice flagged as supported is kept as is. Otherwise the system language is matched
    /// and the result is written back to prefs.
    /// </summary>
    void LoadCurrLanguage(bool bCallFromLogin)
    {
        _currLangType = LANGUAGE.ENGLISH;   // Default Lang
        bool bGetLangType = false;

        if (bCallFromLogin)
        {
            string keyLocalLang = Info_User.PlayerPrefs_MakeKey(c_PrefsLocalLang);
            if (Info_User.PlayerPrefs_HasKeyWithKey(keyLocalLang))
            {
                // The stored value remains current when the supported flag is 0 and no system
                // language matches below, because the ENGLISH default was already overwritten.
                _currLangType = (LANGUAGE)Info_User.PlayerPrefs_GetIntWithKey(keyLocalLang);

                string keyLocalLangSupported = Info_User.PlayerPrefs_MakeKey(c_PrefsLocalLangSupported);
                if (Info_User.PlayerPrefs_HasKeyWithKey(keyLocalLangSupported))
                {
                    bGetLangType = (Info_User.PlayerPrefs_GetIntWithKey(keyLocalLangSupported) != 0);
                }
            }
        }

        if (bGetLangType == false)
        {
            SystemLanguage sysLang = Application.systemLanguage;
            // Plain Chinese is treated as traditional Chinese so it can match a row that uses
            // ChineseTraditional.
            if (sysLang == SystemLanguage.Chinese) sysLang = SystemLanguage.ChineseTraditional;

            // The first matching row wins; if none match, bGetLangType stays false.
            var e = _dicTableConv.GetEnumerator();
            while (e.MoveNext())
            {
                if (e.Current.Value.sysLangType == sysLang)
                {
                    _currLangType = e.Current.Key;
                    bGetLangType = true;
                    break;
                }
            }

            // Only the login path saves. A stored flag of 0 makes the next login run the
            // system-language match again.
            if (bCallFromLogin)
            {
                Info_User.PlayerPrefs_SetInt(c_PrefsLocalLang, (int)_currLangType);
                Info_User.PlayerPrefs_SetInt(c_PrefsLocalLangSupported, (bGetLangType) ? 1 : 0);
            }
        }
    }

    public void ChangeLanguage(int idxLangData)
    {
        // Indexes at or past the end are ignored, leaving the language and the tables unchanged.
        if (idxLangData >= _lstLangData.Count) return;

        _currLangType = _lstLangData[idxLangData].langType;
        Info_User.PlayerPrefs_SetInt(c_PrefsLocalLang, (int) _currLangType);
        // Marking the choice as supported makes later logins keep it instead of matching the
        // system language again.
        Info_User.PlayerPrefs_SetInt(c_PrefsLocalLangSupported, 1);

        Load_String_Table();
    }

    public void Recv_Rpy_Login()
    {
        // The tables are reloaded only when the login pass picks a different language than before.
        LANGUAGE prevLang = _currLangType;
        LoadCurrLanguage(true);

        if (prevLang != _currLangType)
        {
            Load_String_Table();
        }
    }
    #endregion


    string GetDicData(string pid)
    {
        string result;
 
		if(true == DicStringData.TryGetValue(pid, out result) )
        {
			return result;
        }
        
        // A missing key returns the key itself, so plain numbers and untranslated keys come back
        // as they are.
        return pid;
    }

    public string GetString(string stringPID)
    {
        // A null or empty input gives an empty string before any splitting.
        if (string.IsNullOrEmpty(stringPID)) return string.Empty;


        bool isCheckKey = false;

        // In the '&' form the first segment is a key and the rest are format arguments. For
        // example, "Key&5&7" looks up Key and fills {0} with "5" and {1} with "7". The arguments
        // are not looked up, and the key segment goes through GetString again.
        string[] pid_temp = stringPID.Split('&');
        if (pid_temp.Length > 1)
        {
            string result = GetString(pid_temp[0]);

            string[] arg = new string[pid_temp.Length - 1];

            for (int i = 0; i < arg.Length; i++)
            {
                arg[i] = pid_temp[i + 1];
            }

            result = string.Format(result, arg);

            return result;
        }

        // In the '+' form each part is looked up and the results are joined, with a space before
        // every part after the first.
        string[] pid = stringPID.Split('+');

        StringBuilder builder = new StringBuilder();

        for (int i = 0; i < pid.Length; i++)
        {
            string string_result = GetDicData(pid[i]);

            if (isCheckKey == false)
            {
                // Once any resolved part contains both '[' and ']', isCheckKey stays true and that
                // part and all later ones are appended without a space. "A+B" resolving to "x" and
                // "y" gives "x y"; if A resolves to "[x]" it gives "[x]y".
                isCheckKey = string_result.Contains("[") && string_result.Contains("]");
            }

            if (i == 0)
                builder.AppendFormat("{0}", string_result);
            else
            {
                if (isCheckKey)
                    builder.AppendFormat("{0}", string_result);
                else
                    builder.AppendFormat(" {0}", string_result);
            }
        }

        return builder.ToString();
    }

    /// <summary>
    /// A null key leaves the label text unchanged, while an empty key clears it through GetString.
    /// </summary>
    public void SetLabel(UILabel label, string stringPID)
    {
        if (label != null && stringPID != null)
        {
            label.text = GetString(stringPID);
        }
    }

    public void SetLabelLocalization(UILabel label, string stringPID)
    {
        if (label != null)
        {
            if (string.IsNullOrEmpty(stringPID))
            {
                label.text = string.Empty;
            }
            else
            {
                // When a UILocalization component is present, the key goes to it and its
                // Setlanguage sets the text; otherwise the key is resolved here.
                UILocalization localization = label.GetComponent<UILocalization>();
                if (localization != null)
                {
                    localization.keyvalue = stringPID;
                    localization.Setlanguage();
                }
                else
                    SetLabel(label, stringPID);
            }
        }
    }


    /// <summary>
    /// Each attribute maps to a two-key '+' string, so the result is two looked-up texts joined by
    /// a space unless a bracket appears. Unknown attributes give an empty string.
    /// </summary>
    public string GetAttributeString(Def.E_ATTRIBUTE attrType)
    {
        string attr;

        switch (attrType)
        {
            case Def.E_ATTRIBUTE.DARK:
                attr = "Attr2+Attr1";
                break;
            case Def.E_ATTRIBUTE.LIGHT:
                attr = "Attr3+Attr1";
                break;
            case Def.E_ATTRIBUTE.FIRE:
                attr = "Attr4+Attr1";
                break;
            case Def.E_ATTRIBUTE.WATER:
                attr = "Attr5+Attr1";
                break;
            case Def.E_ATTRIBUTE.TREE:
                attr = "Attr6+Attr1";
                break;
            default:
                attr = string.Empty;
                break;
        }

        attr = GetString(attr);

        return attr;
    }

    /// <summary>
    /// NONE and unknown tribes give an empty string; every other tribe resolves a single key.
    /// </summary>
    public string GetTribeString(Info_Char.E_TRIBE typeTribe)
    {
        string tribe;

        switch (typeTribe)
        {
            case Info_Char.E_TRIBE.NONE:
                tribe = string.Empty;
                break;
            case Info_Char.E_TRIBE.NORMAL_BEAST:
                tribe = "Tribe1";
                break;
            case Info_Char.E_TRIBE.HOLY_BEAST:
                tribe = "Tribe2";
                break;
            case Info_Char.E_TRIBE.DEVIL_BEAST:
                tribe = "Tribe3";
                break;
            case Info_Char.E_TRIBE.HUMAN:
                tribe = "Tribe4";
                break;
            case Info_Char.E_TRIBE.ANGEL:
                tribe = "Tribe5";
                break;
            case Info_Char.E_TRIBE.DEVIL:
                tribe = "Tribe6";
                break;
            case Info_Char.E_TRIBE.GOD:
                tribe = "Tribe7";
                break;
            case Info_Char.E_TRIBE.DARK_ELF:
                tribe = "Tribe8";
                break;
            case Info_Char.E_TRIBE.ELF:
                tribe = "Tribe9";
                break;
            case Info_Char.E_TRIBE.DRAGON:
                tribe = "Tribe10";
                break;
            case Info_Char.E_TRIBE.VAMPIRE:
                tribe = "Tribe11";
                break;
            case Info_Char.E_TRIBE.UNDEAD:
                tribe = "Tribe12";
                break;
            case Info_Char.E_TRIBE.SPIRIT:
                tribe = "Tribe13";
                break;
            case Info_Char.E_TRIBE.GOBLIN:
                tribe = "Tribe14";
                break;
            case Info_Char.E_TRIBE.GIANT:
                tribe = "Tribe15";
                break;
            case Info_Char.E_TRIBE.ORGE:
                tribe = "Tribe16";
                break;
            case Info_Char.E_TRIBE.HERO:
                tribe = "Tribe99";
                break;

            default:
                tribe = string.Empty;
                break;
        }

        tribe = GetString(tribe);

        return tribe;
    }

    public string GetMainStatString(Info_Char.E_MAIN_STAT typeStat)
    {
        string stat;

        switch (typeStat)
        {
            case Info_Char.E_MAIN_STAT.STR:
                stat = "Stat1";
                break;
            case Info_Char.E_MAIN_STAT.AGI:
                stat = "Stat2";
                break;
            case Info_Char.E_MAIN_STAT.INT:
                stat = "Stat3";
                break;

            default:
                stat = string.Empty;
                break;
        }

        stat = GetString(stat);

        return stat;
    }

    public string GetClassString(Info_Char.E_JOB_CLASS typeClass)
    {
        string jobClass;

        switch (typeClass)
        {
            case Info_Char.E_JOB_CLASS.PALADIN:
                jobClass = "Class1";
                break;
            case Info_Char.E_JOB_CLASS.WARRIOR:
                jobClass = "Class2";
                break;
            case Info_Char.E_JOB_CLASS.NIGHT:
                jobClass = "Class2";
                break;
            case Info_Char.E_JOB_CLASS.BERSERK:
                jobClass = "Class4";
                break;
            case Info_Char.E_JOB_CLASS.WIZARD:
                jobClass = "Class5";
                break;
            case Info_Char.E_JOB_CLASS.THIEF:
                jobClass = "Class6";
                break;
            case Info_Char.E_JOB_CLASS.ARCHER:
                jobClass = "Class7";
                break;
            case Info_Char.E_JOB_CLASS.DARKWIZARD:
                jobClass = "Class8";
                break;
            case Info_Char.E_JOB_CLASS.SHARMAN:
                jobClass = "Class9";
                break;
            case Info_Char.E_JOB_CLASS.PRIEST:
                jobClass = "Class10";
                break;
            case Info_Char.E_JOB_CLASS.DRUID:
                jobClass = "Class11";
                break;
            case Info_Char.E_JOB_CLASS.LORD:
                jobClass = "Class12";
                break;
            case Info_Char.E_JOB_CLASS.SUMMONER:
                jobClass = "Class13";
                break;
            case Info_Char.E_JOB_CLASS.GUNER:
                jobClass = "Class14";
                break;
            default:
                jobClass = string.Empty;
                break;
        }

        jobClass = GetString(jobClass);

        return jobClass;
    }

    public string GetAtkTypeString(Info_Char.E_ATTACK_TYPE typePos)
    {
        string strPos;

        switch (typePos)
        {
            case Info_Char.E_ATTACK_TYPE.ATTACK:
                strPos = "Deck3";
                break;
            case Info_Char.E_ATTACK_TYPE.DEFENSE:
                strPos = "Deck2";
                break;
            case Info_Char.E_ATTACK_TYPE.SUPPORT:
                strPos = "Deck4";
                break;
            case Info_Char.E_ATTACK_TYPE.NECROMANCER:
                strPos = "Deck5";
                break;

            default:
                strPos = string.Empty;
                break;
        }

        strPos = GetString(strPos);

        return strPos;
    }

    /// <summary>
    /// Shows only the largest nonzero unit among days, hours and minutes, and ignores seconds. For
    /// example, 1 day and 5 hours builds "1+Info19": "1" passes through as a missing key, followed
    /// by a space and the looked-up text. Under one minute, only Info18 is used.
    /// </summary>
    public void SetTimeString(UILabel _Label, TimeSpan _Time)
    {
        int DayTime = _Time.Days;
        string strTime = string.Empty;

        if (DayTime == 0)
        {
            int Hours = _Time.Hours;

            if (Hours == 0)
            {
                int Minutes = _Time.Minutes;

                if (Minutes == 0)
                {
                    strTime = "Info18";
                }
                else
                {
                    strTime = string.Format("{0}+{1}", Minutes, "Info21");
                }
            }
            else
            {
                strTime = string.Format("{0}+{1}", Hours, "Info20");
            }
        }
        else
        {
            strTime = string.Format("{0}+{1}", DayTime, "Info19");
        }

        SetLabel(_Label, strTime);
    }

    public string GetNotifyAlarmOnOffString(bool bOn)
    {
        string strConnectMsgPID = bOn ? "NetworkMsg408" : "NetworkMsg409";
        string message = MonoSingleton<Info_Manager>.instance.String.GetString(strConnectMsgPID);
        DateTime dateTime = DateTime.Now;
        // The message's {0} is filled with the local date in yyyy/MM/dd form.
        string strRel = string.Format(message, dateTime.ToString("yyyy/MM/dd"));

        return strRel;
    }

    public void ConvertLanguageSprite(UISprite sprite)
    {
        // Everything after the first '+' is dropped, so repeated calls don't stack suffixes.
        // "icon+eng" becomes "icon" for Korean and stays "icon+eng" otherwise.
        string[] sprName = sprite.spriteName.Split('+');

        LANGUAGE lang = GetCurrLanguage();
        switch (lang)
        {
            case LANGUAGE.KOREAN:
                {
                    sprite.spriteName = sprName[0];
                }
                break;
            default:
                {
                    sprite.spriteName = string.Format("{0}+eng", sprName[0]);
                }
                break;
        }
    }

	public static string FormatLevelString(int iLevel)
	{
		return string.Format("Lv.{0}", iLevel);
	}
	public static string FormatExpMaxString()
	{
		return "MAX";
	}

    #region Forbidden Word...

    /// <summary>
    /// Scans the blocks in order and stops at the first one containing the code point.
    /// </summary>
    bool IsForbbiendUnicodeBlockIn(int unicode)
    {
        bool isIn = false;
        foreach(var block in _lstForbiddenUnitCodeBlock)
        {
            if(block.IsBlockIn(unicode))
            {
                isIn = true;
                break;
            }
        }
        return isIn;
    }

    bool IsContainedForbiddenUnicodeBlock_Char(string strChar)
    {
        bool isContained = false;
        int orgLength = strChar.Length;

        for (int i = 0; i < orgLength; ++i)
        {
            int unicode = 0;
            // A surrogate pair is combined into one code point and the index skips its low half,
            // so characters beyond the basic plane are checked by their full value. A lone
            // surrogate is checked as its own UTF-16 value.
            if (char.IsSurrogatePair(strChar, i))
            {
                unicode = char.ConvertToUtf32(strChar, i);
                ++i;
            }
            else
            {
                unicode = (int)strChar[i];
            }

            if (IsForbbiendUnicodeBlockIn(unicode))
            {
                isContained = true;
                break;
            }
        }

        return isContained;
    }

    /// <summary>
    /// Checks in order: Unicode blocks, then char words as case-sensitive substrings, then
    /// whole-token chat words through IsContainedForbiddenWord_Chat.
    /// </summary>
    public bool IsContainedForbiddenWord_Char(string strChar)
    {
        if (IsContainedForbiddenUnicodeBlock_Char(strChar))
            return true;

        int orgLength = strChar.Length;
        for (int idxByNum = 1; idxByNum <= orgLength; ++idxByNum)
        {
            if (!dicForbiddenCharWord.ContainsKey(idxByNum))
                continue;

            foreach (var item in dicForbiddenCharWord[idxByNum])
            {
                if (strChar.Contains(item))
                    return true;
            }
        }

        return IsContainedForbiddenWord_Chat(strChar);
    }

    /// <summary>
    /// Masks at most one match per call and returns true as soon as it does; it returns false when
    /// nothing matches. Buckets are visited in ascending key order.
    /// </summary>
    public bool ChangeForbiddenWord_Chat(ref string strChat)
    {
        int orgLength = strChat.Length;
        for (int idxByNum = 1; idxByNum <= orgLength; ++idxByNum)
        {
            if(!dicForbiddenChatWord.ContainsKey(idxByNum))
                continue;

            IEnumerator val = dicForbiddenChatWord[idxByNum].GetEnumerator();
            if (_currLangType == LANGUAGE.ENGLISH)
            {
                // English text is split on single spaces and matched token by token,
                // case-sensitively. The matched token becomes asterisks and the text is rejoined:
                // "so bad day" with "bad" gives "so *** day".
                string[] chat = strChat.Split(' ');

                while (val.MoveNext() == true)
                {
                    for (int i = 0; i < chat.Length; ++i)
                    {
                        if (((string)val.Current).Equals(chat[i]))
                        {
                            StringBuilder b = new StringBuilder();

                            for (int j = 0; j < ((string) val.Current).Length; ++j)
                            {
                                b.Append('*');
                            }

                            chat[i] = chat[i].Replace((string) val.Current, b.ToString());
                            strChat = string.Join(" ", chat);

                            return true;
                        }
                    }
                }
            }
            else
            {
                while (val.MoveNext() == true)
                {
                    // Other languages use a case-insensitive substring search and mask every
                    // non-space character in the first match: "aXb" with "xb" gives "a**".
                    int index = strChat.IndexOf((string) val.Current, StringComparison.OrdinalIgnoreCase);

                    if (index != -1)
                    {
                        char[] masked = strChat.ToCharArray();
                        for (int j = index; j < index + ((string)val.Current).Length; ++j)
                        {
                            if (masked[j] != ' ')
                            {
                                masked[j] = '*';
                            }
                        }
                        strChat = new string(masked);

                        return true;
                    }
                }
            }
        }

        return false;
    }

    public bool IsContainedForbiddenWord_Chat(string strChat)        
    {
        int orgLength = strChat.Length;
        // Splitting on single spaces turns consecutive spaces into empty tokens.
        string[] chat = strChat.Split(' ');

        for (int idxByNum = 1; idxByNum <= orgLength; ++idxByNum)
        {
            if (!dicForbiddenChatWord.ContainsKey(idxByNum))
                continue;

            IEnumerator val = dicForbiddenChatWord[idxByNum].GetEnumerator();
            while (val.MoveNext() == true)
            {
                // Skipping empty entries keeps them from matching the empty tokens that
                // consecutive spaces produce.
                if (((string)val.Current) != string.Empty)
                {
                    IEnumerator val2 = chat.GetEnumerator();
                    while (val2.MoveNext() == true)
                    {
                        if (((string)val.Current).Equals((string)val2.Current))
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    #endregion Forbidden Word
    

    /// <summary>
    /// Returns empty for a missing key, including before a table load made after preload has filled
    /// the dialog table.
    /// </summary>
    public string GetDialogString(int iKey)
    {
        if(dicDialogString.ContainsKey(iKey))
            return dicDialogString[iKey];

        return string.Empty;
    }
}
