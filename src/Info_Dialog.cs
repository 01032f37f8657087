/*
 * Loads two data tables, dialog characters and dialog templates, into dictionaries keyed by PID
 * and answers lookups from them. Data_Init fills both dictionaries and Data_Release empties them,
 * so lookups only work between those two calls. A template stores only a character ID and a text
 * ID. Its name and portrait accessors resolve the character through the shared Info_Manager
 * instance's Dialog lookup on first use, and it fetches its text from the String table on each
 * call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;

#region Dialog enum
public class Info_Dialog : InfoType
{
    // 는 파일이 저장된 경로 & 파일 이름을 적어주면 된다.
    public const string strTemplateFileName = "DialogTemplate_Table";
    public const string strDialogCharFileName = "DialogChar_Table";

    //파일을 읽어서 데이터화 한다.

    public enum EDIALOG_TYPE : byte
    {
        NORMAL = 0,
        BUBBLE_BUTTON = 1,
        EFFECT_ONLY = 2,
        EXPLAIN =3,
        BUBBLE_CLICK=4
    }
    //다이얼로그의 방향성
    public enum EDIALOG_DIRECTION : byte
    {
        LEFT = 0,
        RIGHT = 1
    }
    //연출 효과
    public enum EEFFECT_TYPE : byte
    {
        NONE = 0,
        /// <summary>
        /// The members after NONE take 1 through 6 in declaration order. These numbers are the byte
        /// codes that GetDataToString writes and that the byte SetData overload casts back, so
        /// reordering the members changes what stored rows mean.
        /// </summary>
        FINGER,
        DRAG_FINGER,
        CIRCLE,
        FINGER_AND_CIRCLE,
        COST,
        ATTRIBUTE
    }
#region 말풍선 이벤트 관련 Enum
    public enum EBUBBLE_EVENT_TYPE : byte   // 딱히 MAX 값이 필요가 없어서 MAX값은 안정해줌
    {
        CLICK = 0,
        PRESS = 1,
        DRAG = 2,
        CLICK_AND_DRAG = 3
    }
#endregion

    // [ 각각의 데이터 Key 값을 통하여 해당 내용이 담겨 있는 DialogData 정보를 저장하고 있느다. ]
    //data.. 데이터를 담는 Dictionary
    Dictionary<int, DialogTemplateData> dicTemplateData;
    Dictionary<int, DialogCharData> dicDialogCharData;

    #region DialogCharData

    [Serializable]
    public class DialogCharData
    {
        private int _iPID;
        public int iPID { get { return _iPID; } }

        private int _iNameStringPID;
        /// <summary>
        /// Resolved through the string table's dialog strings on every read and not cached here, so
        /// the name follows whatever the string table currently holds.
        /// </summary>
        public string NameString { get { return MonoSingleton<Info_Manager>.instance.String.GetDialogString(_iNameStringPID); } }
        private string _strImagePath_FullSize;
        private string _strImagePath_SmallSize;

        /// <summary>
        /// Each read calls the texture loader again with the stored path, and nothing is cached in
        /// this class.
        /// </summary>
        public Texture2D FullImage { get { return SR_Global.Resource_Load_Texture2D(_strImagePath_FullSize); } }
        public Texture2D SmallImage { get { return SR_Global.Resource_Load_Texture2D(_strImagePath_SmallSize); } }

        public void SetData(int pid, int stringID, string strFullsizePath, string strSmallsizePath)
        {
            _iPID = pid;
            _iNameStringPID = stringID;
            _strImagePath_FullSize = strFullsizePath;
            _strImagePath_SmallSize = strSmallsizePath;
        }
        public int GetNameStringID()
        {
            return _iNameStringPID;
        }
        public string GetFullSizeIamge_Path()
        {
            return _strImagePath_FullSize;
        }
        public string GetSmallSizeIamge_Path()
        {
            return _strImagePath_SmallSize;
        }
    }
    #endregion

    #region Dialog 대사 템플릿 데이터 
    //실제 데이터 클래스
    [Serializable]
    public class DialogTemplateData
    {
        private DialogCharData dialogCharData;

        public int _iPID { get; private set; }                // 템플릿의 키값
        public EDIALOG_TYPE _type { get; private set; }     // 다이얼로그 타입
        public EDIALOG_DIRECTION _direction { get; private set; }   //다이얼로그 방향
        public EEFFECT_TYPE _Effect { get; private set; }   //연출 효과
        public EBUBBLE_EVENT_TYPE _BubbleEvent { get; private set; }    //말풍선 이벤트 종류
        public int _iDialogCharID { get; private set; }    // 캐릭터 정보 table의 PID
        public int _iDialogTextID { get; private set; }  // 텍스트 정보 String table의 PID
        public bool _PickingCamera { get; private set; }

        /// <summary>
        /// Looks up the character by _iDialogCharID only while the cache is null. On a miss,
        /// GetCharData sets the out value to null, so the cache stays empty and the lookup runs
        /// again on the next access.
        /// </summary>
        private DialogCharData _DialogCharData     // 캐릭터의 정보
        {
            get
            {
                if (dialogCharData == null)
                {
                    MonoSingleton<Info_Manager>.instance.Dialog.GetCharData(_iDialogCharID, out dialogCharData);
                }
                return dialogCharData;
            }
        }

        public void SetPID(int iPID)
        {
            _iPID = iPID;
        }

        public void SetData(int pid, EDIALOG_TYPE type, EDIALOG_DIRECTION direction, EEFFECT_TYPE effect, EBUBBLE_EVENT_TYPE bubbleEvent, int DialogCharID, int dialogTextID, bool pickingCamera)
        {
            _iPID = pid;
            _type = type;
            _direction = direction;
            _iDialogCharID = DialogCharID;
            _iDialogTextID = dialogTextID;
            _Effect = effect;
            _BubbleEvent = bubbleEvent;

            _PickingCamera = pickingCamera;
        }
        /// <summary>
        /// Casts each byte straight to its enum using the values listed in the enums above; for
        /// example, type byte 4 becomes BUBBLE_CLICK and direction byte 1 becomes RIGHT.
        /// </summary>
        public void SetData(int pid, byte type, byte direction, byte effect, byte bubbleEvent, int DialogCharID, int dialogTextID, bool pickingCamera)
        {
            this.SetData(pid, (EDIALOG_TYPE)type, (EDIALOG_DIRECTION)direction, (EEFFECT_TYPE)effect, (EBUBBLE_EVENT_TYPE)bubbleEvent, DialogCharID, dialogTextID, pickingCamera);
        }

        /// <summary>
        /// Writes the eight fields, comma-separated, in the same order the byte SetData overload
        /// takes them, with enums as their numbers and the flag as 0 or 1. Example: PID 10,
        /// BUBBLE_BUTTON, RIGHT, CIRCLE, DRAG, character 3, text 50, true gives
        /// "10,1,1,3,2,3,50,1".
        /// </summary>
        public string GetDataToString()
        {
            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                _iPID, (byte)_type, (byte)_direction, (byte)_Effect, (byte)_BubbleEvent, _iDialogCharID, _iDialogTextID, Convert.ToByte(_PickingCamera));
        }

        public string GetName()          // Dialog Character의 정보
        {
            return _DialogCharData.NameString;
        }
        public string GetText()          // 대사 정보를 받는다.
        {
            return MonoSingleton<Info_Manager>.instance.String.GetDialogString(_iDialogTextID);
        }
        public Texture2D LoadFullTexture()
        {
            return _DialogCharData.FullImage;
        }
        public Texture2D LoadSmallTexture()
        {
            return _DialogCharData.SmallImage;
        }
    }
    #endregion

    /// <summary>
    /// Fills both dictionaries from their tables by the file name constants. Templates read no
    /// character data here, because that lookup is deferred to first use.
    /// </summary>
    public override void Data_Init()
    {
        LoadDialogChar_Table(out dicDialogCharData);
        LoadDialogTemplate_Table(out dicTemplateData);
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll<int, DialogTemplateData>(ref dicTemplateData);
        Util.DicDeleteAll<int, DialogCharData>(ref dicDialogCharData);
    }

    private void LoadDialogChar_Table(out Dictionary<int, DialogCharData> dic)
    {
        string strFilePath = strDialogCharFileName;     // ＜= 여기에 DialogChar_Table이 저장된 경로 + DialogData 파일 명을 적어준다.

        dic = LoadFile<Dictionary<int, DialogCharData>>(strFilePath);

        Debug.Log("DialogChar_Table Load Complete");
    }

    private void LoadDialogTemplate_Table(out Dictionary<int, DialogTemplateData> dic)
    {
        string strFilePath = strTemplateFileName;     // ＜= 여기에 DialogTemplate_Table이 저장된 경로 + DialogData 파일 명을 적어준다.

        dic = LoadFile<Dictionary<int, DialogTemplateData>>(strFilePath);
        
        Debug.Log("DialogTemplate_Table Load Complete");
    }

    /// <summary>
    /// Always replaces data with a new empty template first, so on a miss the caller gets a
    /// default-filled object and false instead of its old value. On a hit, data is the stored
    /// instance itself, not a copy.
    /// </summary>
    public bool GetDialogTemplateData(int iPID, ref DialogTemplateData data)
    {
        data = new DialogTemplateData();
        if (dicTemplateData.ContainsKey(iPID))
        {
            data = dicTemplateData[iPID];
            return true;
        }

        return false;
    }

    /// <summary>
    /// Serves the templates' lazy character lookup; on a miss, data is null and the result is
    /// false.
    /// </summary>
    public bool GetCharData(int iDialogCharID, out DialogCharData data)
    {
        return dicDialogCharData.TryGetValue(iDialogCharID, out data);
    }
}
#endregion
