/*
 * Loads the non-target skill table, keyed by int, into dicNonTargetSkill_Base during Data_Init and
 * empties it in Data_Release. Each cNonTargetSkillInfo describes an area around a goal position,
 * and IsIn_XLine and IsIn_YLine each test one axis, treating a zero goal coordinate as no limit on
 * that axis.
 */
using UnityEngine;
using System.Collections.Generic;

public class Info_NonTargetSkill : InfoType {
    /// <summary>
    /// CopyNonTargetData stores this value as an int in iNonTarget_DirectionType.
    /// </summary>
    public enum eNonTarget_DirectionType : int
    {
        NONE,
        CASTCHAR,
        CASTCHAR_NEW,//스킬사용한 아군기준, 범위
    }

    /// <summary>
    /// Kept out of serialization; the contents come from the table load.
    /// </summary>
    [System.NonSerialized]
    public Dictionary<int, cNonTargetSkillInfo> dicNonTargetSkill_Base = new Dictionary<int, cNonTargetSkillInfo>();

    public Info_NonTargetSkill()
    {

    }

    public override void Data_Init()
    {
        Load_NonTargetSkill_Table();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicNonTargetSkill_Base);
    }

    void Load_NonTargetSkill_Table()
    {
        string strFileName = @"Skill/NonTargetSkill_Table";

        dicNonTargetSkill_Base = LoadFile<Dictionary<int, cNonTargetSkillInfo>>(strFileName);
    }

    [System.Serializable]
    public class cNonTargetSkillInfo
    {
        /// <summary>
        /// Not set by CopyNonTargetData, so it keeps whatever value it already had.
        /// </summary>
        public int                              iSkill_Index;
        public int                              iNonTarget_DirectionType;
        public Vector2ex                        vecEffectDirection;
        public float                            fEffectAngleMin;
        public float                            fEffectAngleMax;
        public Vector2ex                        vecGoalPosition;
        public float                            fSustainmentTime;
        public float                            fGoalRangeWidth;
        public float                            fGoalRangeHeight;
        public float                            fExplosionDelayRandomTime;
        public bool                             bSideCharDamage;
        /// <summary>
        /// Copies every field except iSkill_Index; the goal position is built from two separate
        /// floats, width position as x and height position as y.
        /// </summary>
        public void CopyNonTargetData(NonTargetTableData tableData)
        {
            iNonTarget_DirectionType            = (int)tableData.eDirectionType;
            vecEffectDirection                  = tableData.vecEffectDirection;
            fEffectAngleMin                     = tableData.fEffectAngleMin;
            fEffectAngleMax                     = tableData.fEffectAngleMax;
            vecGoalPosition                     = new Vector2( tableData.fGoalWidthPos ,tableData.fGoalHeightPos );
            fSustainmentTime                    = tableData.fEffectSustainmentTime;
            fGoalRangeWidth                     = tableData.fScopeWidthRange;
            fGoalRangeHeight                    = tableData.fScopeHeightRange;
            fExplosionDelayRandomTime           = tableData.fExplosionDelayRandomTime;
            bSideCharDamage                     = tableData.bSideCharDamage;
        }

        /// <summary>
        /// 넘겨받은 position x 가 데미지 범위에 들어가는 지 판단.
        /// </summary>
        /// <param name="fPosX">판단 기준 x값</param>
        public bool IsIn_XLine(float fPosX)
        {
            // A goal x equal to 0, as judged by bIsEqualFloat, puts every x in range.
            if(true == SR_Global.bIsEqualFloat( vecGoalPosition.x , 0.0f ) )
            {
                return true;
            }

            // Inclusive band that uses the width as a half-extent: goal x 5 and width 2 give 3 to
            // 7, so 7 passes and 7.1 fails.
            if( ( vecGoalPosition.x - fGoalRangeWidth ) <= fPosX && ( vecGoalPosition.x + fGoalRangeWidth ) >= fPosX )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 넘겨받은 position y 가 데미지 범위에 들어가는 지 판단.
        /// </summary>
        /// <param name="fPosY">판단 기준 y값</param>
        public bool IsIn_YLine(float fPosY)
        {
            // A goal y equal to 0 puts every y in range.
            if(true == SR_Global.bIsEqualFloat( vecGoalPosition.y , 0.0f ) )
            {
                return true;
            }

            // Same inclusive band on y: goal y 4 and height 1 give 3 to 5.
            if( ( vecGoalPosition.y - fGoalRangeHeight ) <= fPosY && ( vecGoalPosition.y + fGoalRangeHeight ) >= fPosY )
            {
                return true;
            }

            return false;
        }
    }
}
