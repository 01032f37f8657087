/*
 * Shows a character card before and after a level-up as two icons, each a serialized SICON pairing
 * a card view with a name label. SetCharIcon fills the source icon with the previous evolution and
 * enhance values and the destination icon with the current ones, both for the same card PID.
 * SetPosition moves the whole pair depending on whether a skill section is shown.
 */
using UnityEngine;

internal class UI_LevelUp_CharIcon : CachingMonoBehaviour
{
    //=========================================
    //Define
    //=========================================
    #region Define

    [System.Serializable]
    private struct SICON
    {
        #region Variables
        [SerializeField] private SRCardObjectCreator uiCard;
        [SerializeField] private UILabel Label_Name;
        #endregion

        #region Functions
        public void Release()
        {
            uiCard = null;
            Label_Name = null;
        }

        /// <summary>
        /// The card type is always the enum's zero value; the enhance value goes to both the card
        /// view and the name label.
        /// </summary>
        public void SetIcon(int iCard_PID, byte byEvolution, byte byEnhance)
        {
            uiCard.SetCardData((SRCardObject.ECARD_TYPE)(byte)0, iCard_PID, 0, byEnhance, byEvolution, true);
            IconUtil.SetCardName(Label_Name, MonoSingleton<Info_Manager>.instance.Char.GetCharNameKey(iCard_PID), byEnhance, false);
        }
        #endregion
    };
    #endregion

    //========================================
    //Variables
    //========================================
    #region Variables

    [SerializeField]
    private SICON _uiSrcObj;
    [SerializeField]
    private SICON _uiDestObj;
    #endregion
    
    #region MonoBehaviour

    protected override void OnDestroy()
    {
        _uiSrcObj.Release();
        _uiDestObj.Release();
        base.OnDestroy();
    }


    #endregion

    //========================================
    //Functions
    //========================================


    public void SetCharIcon(int iCard_PID, byte byPrevEvolution, byte byPevEnhance, byte byCurrEvolution, byte byCurrEnhance)
    {
        _uiSrcObj.SetIcon(iCard_PID, byPrevEvolution, byPevEnhance);
        _uiDestObj.SetIcon(iCard_PID, byCurrEvolution, byCurrEnhance);
    }
    
    /// <summary>
    /// Places the icons at y 105 when the skill section is on and at y 30 otherwise;
    /// UI_LevelUp_CharStat.SetPosition takes the same flag.
    /// </summary>
    public void SetPosition(bool bSkillOn)
    {
        if (bSkillOn == true)
        {
            SetPositionXY(0, 105);            
        }
        else
        {
            SetPositionXY(0, 30);
        }        
    }
};
