/*
 * Fills a list of stat slots with before-and-after values for a character after a level-up.
 * SetStatInfo writes battle power to slot 0 and STR, INT and AGI to slots 1 to 3. The new values
 * come from the character itself and the old ones from the caller, so the serialized list needs at
 * least four slots.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_LevelUp_CharStat : CachingMonoBehaviour
{
    //=========================================
    //Variable
    //=========================================
    #region Variable

    [SerializeField]
    private List<UI_LevelUp_CharStatSlot>       _lstStatSlot        = new List<UI_LevelUp_CharStatSlot>();
    #endregion
    
    #region MonoBehaviour

    protected override void OnDestroy()
    {
        _lstStatSlot.Clear();
        _lstStatSlot = null;

        base.OnDestroy();
    }


    #endregion

    #region Function


    public void SetStatInfo(PlayerMyCharInfo myChar , int prevBattlerPower , int prevSTR , int prevAGI , int prevINT )
    {
        int iSrcBattlerPower		= prevBattlerPower;
        int iDestBattlerPower		= myChar.Calc_BattlePower_Card();

        _lstStatSlot[0].SetStatLabel(iSrcBattlerPower, iDestBattlerPower);

        // The array order is STR, INT, AGI, not the parameter order, and it must match the order
        // GetCardStat fills.
        int[] iSrcStat = new int[3] { prevSTR, prevINT, prevAGI };
        int[] iDestStat = GetCardStat(myChar);
		

        for (int i = 0; i < 3; i++)
        {
            // A drop or no change gives a zero or negative difference, which the slot shows as an
            // empty increase label. For example, STR 10 to 14 shows 10, 14 and "(+4)".
            int iDiff = iDestStat[i] - iSrcStat[i];
            _lstStatSlot[i + 1].SetStatLabel(iSrcStat[i], iDestStat[i], iDiff);
        }
    }

    public void SetPosition(bool bSkillOn)
    {
        if (bSkillOn == true)
        {
            SetPositionXY(0, -125);
        }
        else
        {
            SetPositionXY(0, -217);
        }        
    }

    private int[] GetCardStat(PlayerMyCharInfo sCard)
    {
        int[] cardStat = new int[3];

        Info_Stat.CharStat_Values stat = new Info_Stat.CharStat_Values();

        sCard.CopyStatTo(stat);

        cardStat[0] = (int)stat[Info_Stat.ECHAR_STAT_TYPE.STR];
        cardStat[1] = (int)stat[Info_Stat.ECHAR_STAT_TYPE.INT];
        cardStat[2] = (int)stat[Info_Stat.ECHAR_STAT_TYPE.AGI];

        return cardStat;
    }

    #endregion
};
