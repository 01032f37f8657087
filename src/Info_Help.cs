/*
 * Loads the help table into a dictionary keyed by integer ID and serves entries by ID or by panel.
 * It then builds color-tagged help text from string IDs, which are resolved through the shared
 * string table. Data_Init must run before any lookup, because only it fills the dictionary;
 * Data_Release passes the dictionary to Util.DicDeleteAll. Each master entry holds a list of text
 * blocks, each made of a title ID plus body IDs, and joins their formatted output.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;

public class Info_Help : InfoType
{
#region Variable
    /// Table 로드값 - 도움말 항목
    private const string c_HelpTableName = "Advice_table";
    Dictionary<int, Help_MasterData> dicHelpMasterData;
    /// Table 로드값 - 도움말 Text
    private const string c_HelpTextTableName = "Advice_text_table";
#endregion

#region NoneVariable_Function
    public Info_Help() : base() { }
    
    public override void Data_Init()
    {
        Load_Help_MasterData();
    }
#endregion
    
    /** 도움말 항목 로드
    * @brief      도움말 항목 로드 및 딕셔너리 생성
    */
    void Load_Help_MasterData()
    {
        dicHelpMasterData = LoadFile<Dictionary<int, Help_MasterData>>(c_HelpTableName);
        
        Debug.Log("Help_MasterData Load Complete");
    }
    
    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicHelpMasterData);
    }

    public bool TryGetHelpData(int iPID, out Help_MasterData data)
    {
        return dicHelpMasterData.TryGetValue(iPID, out data);
    }

    /**
    * @brief      패널에 해당하는 도움말 가져오기
    */
    public bool TryGetHelpData(PanelManager.EPANEL panel, out Help_MasterData data)
    {
        // The panel's numeric value is cast to byte and used as the table key, so a panel with
        // value 3 finds entry 3.
        return dicHelpMasterData.TryGetValue((byte)panel, out data);
    }


#region Classes
    [System.Serializable]
    public class Help_TextData
    {
        private string strTitleID;
        private List<string> lstTextID;

        public Help_TextData() { }

        public string GetHelpText(Color32 titleColor, Color32 contentsColor)
        {
            // Each channel becomes two uppercase hex digits: r=255, g=128, b=0 gives "FF8000",
            // which is wrapped in square brackets below as a color tag.
            string strTitleColor = string.Format("{0:X2}{1:X2}{2:X2}", (int)titleColor.r, (int)titleColor.g, (int)titleColor.b);
            string strContentsColor = string.Format("{0:X2}{1:X2}{2:X2}", (int)contentsColor.r, (int)contentsColor.g, (int)contentsColor.b);
            return GetHelpText(strTitleColor, strContentsColor);
        }

        public string GetHelpText(string strTitleColor, string strContentsColor)
        {
            var sb = new StringBuilder();

            // The title line carries its own color tag and ends with a line break before the body
            // starts.
            sb.AppendLine(string.Format("[{0}]{1}", strTitleColor, MonoSingleton<Info_Manager>.instance.String.GetString(strTitleID)));
            // The contents color tag sits on the same line as the first body string, and all body
            // lines stay inside the [sub]...[/sub] pair closed after the loop.
            sb.AppendFormat("[sub][{0}]", strContentsColor);
            foreach (var elem in lstTextID)
            {
                sb.AppendLine(MonoSingleton<Info_Manager>.instance.String.GetString(elem));
            }
            sb.Append("[/sub]");

            return sb.ToString();
        }
    }

    [System.Serializable]
    public class Help_MasterData
    {
        public byte PID { get; private set; }
        public PanelManager.EPANEL HelpContents { get; private set; }
        private int imagePID;
        private string strTipID;
        /// 도움말 텍스트
        private List<Help_TextData> lstHelpText;

        public void SetHelpCharImage(UITexture tex)
        {
            IconUtil.SetCharFullBodyImage(tex, imagePID);
        }

        public string GetTipText()
        {
            return MonoSingleton<Info_Manager>.instance.String.GetString(strTipID);
        }

        public string GetTipTextID()
        {
            return strTipID;
        }
        
        /** 도움말 텍스트 가져오기
        * @brief      도움말 텍스트 가져오기
        * @param      titleColor     제목 색상
        * @param      contentsColor  본문 색상
        */
        public string GetHelpText(Color titleColor, Color contentsColor)
        {
            var sb = new StringBuilder();

            foreach (var elem in lstHelpText)
            {
                // Unity converts Color to Color32 implicitly here, scaling channels from 0–1 to
                // 0–255, so 1.0 red becomes FF.
                sb.AppendLine(elem.GetHelpText(titleColor, contentsColor));
                // AppendLine plus this extra newline leaves a blank line between blocks and after
                // the last one.
                sb.Append("\n");
            }
            
            return sb.ToString();
        }

        public string GetHelpText_At(int iIndex, Color titleColor, Color contentsColor)
        {
            // An index outside 0..Count-1 returns an empty string instead of throwing.
            if (lstHelpText.Count > iIndex && iIndex > -1)
            {
                return lstHelpText[iIndex].GetHelpText(titleColor, contentsColor);
            }

            return string.Empty;
        }
    }
#endregion
}
