/*
 * Counts in-game actions for the current quest and hands the totals out as client-act records.
 * AddCounting records an action type only when the active quest has a mission mapped to that type.
 * GetCountResult drains the counts and then clears them, so each count is reported once.
 */
using System.Collections.Generic;
using UnityEngine;

public class Info_Statistics : InfoType
{
    #region [ EINGAME_STATISTICS_TYPE ]
    public enum EINGAME_STATISTICS_TYPE
    {
        ECARD_SUMMON = 0,           //! 몬스터카드 소환
        ECARD_USE_SKILL = 1,        //! 몬스터카드 스킬사용
        EUSE_COST_TO_MANA = 2,      //! 코스트 마나로 변경
        ESPELL_USE = 3,             //! 스펠 카드 사용
        ECARD_SPECIAL_SUMMON = 4,   //! 몬스터카드 특수소환
        END = 5,
    }
    #endregion //! [ EINGAME_STATISTICS_TYPE ]
    /// <summary>
    /// Keyed by the action type cast to byte; holds the counts gathered since the last
    /// GetCountResult.
    /// </summary>
    private Dictionary<byte, int> dicStatistics = new Dictionary<byte, int>();

    public Info_Statistics() 
    { }

    public override void Data_Init()
    {
        // Replaces the dictionary with a new one rather than clearing it.
        dicStatistics = new Dictionary<byte, int>();
    }
    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicStatistics);
    }
    // -------------------------------------------------------------- //
    public void AddCounting(EINGAME_STATISTICS_TYPE _type, int _ivalue = 1)
    {
        // Nothing is counted without an active quest that has a positive PID.
        Info_Quest.CQuestData kNowQuest = MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.GetNowQuest();

        if (kNowQuest != null && kNowQuest.iQuestPID > 0)
        {
            foreach (Info_Quest.CQuest_Mission _mission in kNowQuest.lstQuestMission)
            {
                EINGAME_STATISTICS_TYPE eType = GetQuestNeedStatistics(_mission.iQuestMissionPID);

                if (eType == _type)
                {
                    if (dicStatistics.ContainsKey((byte)_type))
                    {
                        dicStatistics[(byte)_type] += _ivalue;
                    }

                    else
                    {
                        dicStatistics.Add((byte)_type, _ivalue);
                    }

                    // Stops at the first matching mission, so one call adds _ivalue once even when
                    // several missions map to the same type.
                    break;
                }
            }

        }
    }

    public List<BrivaFen.TQuestClientAct> GetCountResult()
    {
        List<BrivaFen.TQuestClientAct> actList = new List<BrivaFen.TQuestClientAct>();

        foreach (KeyValuePair<byte, int> _item in dicStatistics)
        {
            BrivaFen.TQuestClientAct _clientAct = new BrivaFen.TQuestClientAct
            {
                byType = _item.Key,
                iCount = _item.Value
            };

            actList.Add(_clientAct);
        }

        // Clearing after the copy means a second call with no new actions returns an empty list.
        dicStatistics.Clear();

        return actList;
    }

    /// <summary>
    /// Fixed mapping from mission PIDs to action types; any other PID maps to END.
    /// </summary>
    EINGAME_STATISTICS_TYPE GetQuestNeedStatistics(int _iQuestMissionPID)
    {
        switch (_iQuestMissionPID)
        {
            case 9001:
                return EINGAME_STATISTICS_TYPE.ECARD_SUMMON;
            case 9011:
                return EINGAME_STATISTICS_TYPE.ECARD_USE_SKILL;
            case 9005:
                return EINGAME_STATISTICS_TYPE.ESPELL_USE;
            case 9002:
                return EINGAME_STATISTICS_TYPE.EUSE_COST_TO_MANA;
            case 9016:
                return EINGAME_STATISTICS_TYPE.ECARD_SPECIAL_SUMMON;
            default:
                return EINGAME_STATISTICS_TYPE.END;
        }
    }
}
