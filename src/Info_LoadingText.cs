/*
 * Supplies the tip shown on loading screens. Entries are loaded from "Loading_Table" in Data_Init
 * and keyed by PID. GetLoadingText picks one at random among those tagged for the game mode being
 * entered. Each SLoadingText entry then resolves its background and character textures from
 * resource paths, its text and character name through the string table in Info_Manager, and a tint
 * color taken from its background PID. Entries that cannot be found come back as a default struct
 * whose PIDs are 0, which makes the texture getters return null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 로딩상태 텍스트 출력 Data
/// </summary>
public class Info_LoadingText : InfoType
{
    /// <summary>
    /// Row of the loading table; byGameMode_1 to byGameMode_3 list the modes the entry may appear
    /// in.
    /// </summary>
    [System.Serializable]
    public struct SLoadingText
    {
        public int      iPID;
        public int        iCharImagePID;
        public int        iBackgroundImage_PID;
        public byte     byGameMode_1;
        public byte     byGameMode_2;
        public byte     byGameMode_3;
        public string   strDesID;
        public string   strCharName;

        public Texture2D GetBackgroundImage()
        {
            // PID 0 means no background; otherwise a PID of 3, for example, loads
            // "Icon/SummonerSelect/summoner_bg_3".
            if (iBackgroundImage_PID == 0) { return null; }

            string strPath = "Icon/SummonerSelect";
            
            string strLoadingTxt_TextureFile = string.Format("{0}/summoner_bg_{1}", strPath, iBackgroundImage_PID);
            Texture2D t2dTexture = SR_Global.Resource_Load_Texture2D(strLoadingTxt_TextureFile);
            return t2dTexture;
        }

        public Texture2D GetCharImage()
        {
            // PID 0 means no character image; otherwise the PID itself is the file name under
            // "Icon/Char/FullBodyImage".
            if (iCharImagePID == 0) { return null; }

			string strPath = "Icon/Char/FullBodyImage";

            string strLoadingTxt_TextureFile = string.Format("{0}/{1}", strPath, iCharImagePID);
            Texture2D t2dTexture = SR_Global.Resource_Load_Texture2D(strLoadingTxt_TextureFile);
            return t2dTexture;
        }

        public string GetText()
        {
            return MonoSingleton<Info_Manager>.instance.String.GetString(strDesID);
        }
        
        public string GetCharNameText()
        {
            return MonoSingleton<Info_Manager>.instance.String.GetString(strCharName);
        }

        public Color32 GetBackgroundColor()
        {
            Color32 DefaultColor = Color.white;

            // The background PID is reused as a Def.E_ATTRIBUTE value, so one number picks both
            // the background file and this tint. Values that match none of the five listed
            // attributes stay white.
            switch ((Def.E_ATTRIBUTE)iBackgroundImage_PID)
            {
                case Def.E_ATTRIBUTE.LIGHT:
                    {
                        DefaultColor = new Color32(230, 215, 100, 255);
                        break;
                    }
                case Def.E_ATTRIBUTE.DARK:
                    {
                        DefaultColor = new Color32(220, 50, 160, 255);
                        break;
                    }
                case Def.E_ATTRIBUTE.FIRE:
                    {
                        DefaultColor = new Color32(180, 60, 60, 255);
                        break;
                    }
                case Def.E_ATTRIBUTE.TREE:
                    {
                        DefaultColor = new Color32(125, 255, 114, 255);
                        break;
                    }
                case Def.E_ATTRIBUTE.WATER:
                    {
                        DefaultColor = new Color32(112, 112, 142, 255);
                        break;
                    }
            }

            return DefaultColor;
        }
    }

    Dictionary<int, SLoadingText> dicLoadingTextData = new Dictionary<int,SLoadingText>();
    
    public Info_LoadingText() { }

    public override void Data_Init()
    {
        Load_LoadingText_Table();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicLoadingTextData);
    }

    void Load_LoadingText_Table()
    {
        string strKey = "Loading_Table";
        dicLoadingTextData = LoadFile<Dictionary<int, SLoadingText>>(strKey);
    }

    SLoadingText GetLoadingTextInfo(int _iPID)
    {
        SLoadingText stLoadingTextInfo;
        stLoadingTextInfo = new SLoadingText();

        // An unknown PID logs a warning and returns the default struct instead of throwing.
        if (dicLoadingTextData.ContainsKey(_iPID))
        {
            dicLoadingTextData.TryGetValue(_iPID, out stLoadingTextInfo);
        }
        else
        {
            Debug.LogWarning(string.Format("Warning : Info_LoadingText GetLoadingTextInfo Method failed, PID({0}) is incorrect value", 
                                            _iPID));
        }

        return stLoadingTextInfo;
    }

    // 입력된 모드타입에 나타나도록 아이디 값을 리스트에 저장해서넘김.
    List<int> GetLoadingTextKeyList_Type(byte byGameMode)
    {
        // 뽑은 아이디 값을 순차적으로 넣을 리스트
        List<int> lstLoadingTextKey = new List<int>();

        // 해당 로딩 데이터의 게임 모드 값과 입력된 모드 값을 비교해서 99라면 무조건 추가.
        foreach (KeyValuePair<int, SLoadingText> item in dicLoadingTextData)
        {
            byte byLodinTextModeType_1 = item.Value.byGameMode_1;
            byte byLodinTextModeType_2 = item.Value.byGameMode_2;
            byte byLodinTextModeType_3 = item.Value.byGameMode_3;

            // A first mode of 99 matches every requested mode. Otherwise the entry matches when
            // any of its three mode slots equals the requested mode.
            if (byLodinTextModeType_1 == 99)
            {
                lstLoadingTextKey.Add(item.Key);
                continue;
            }

            if (byGameMode == byLodinTextModeType_1)
            {
                lstLoadingTextKey.Add(item.Key);
            }
            else if(byLodinTextModeType_2 == byGameMode || byLodinTextModeType_3 == byGameMode)
            {
                lstLoadingTextKey.Add(item.Key);
            }
        }
        return lstLoadingTextKey;
    }
    
    public SLoadingText GetLoadingText()
    {
        // 99 is used when the target scene is not SR_Game, so only entries whose first mode is 99,
        // or that list 99 in another slot, qualify.
        byte byLastGameMode = 99;

        if(MonoSingleton<SR_SceneManager>.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Game)
            byLastGameMode = (byte)MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
            

        List<int> lstPID = GetLoadingTextKeyList_Type(byLastGameMode);

        int _iLoadingTextCount = lstPID.Count;

        if(_iLoadingTextCount > 0)
        {
            int _iLoadingTextPID = 0;
            if (_iLoadingTextCount > 1)
            {
                // Reseeds Unity's shared random generator from the current clock ticks before each
                // pick, which also affects every other user of UnityEngine.Random.
                UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;

                // Range with int bounds excludes the upper bound, so the index stays inside
                // lstPID; a single match skips the draw and uses index 0.
                _iLoadingTextPID = UnityEngine.Random.Range(0, _iLoadingTextCount);
            }
            return GetLoadingTextInfo(lstPID[_iLoadingTextPID]);
        }
        // No matching entry returns an empty default struct.
        return new SLoadingText();
    }
}
