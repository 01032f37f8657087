/*
 * Holds per-rarity enhancement tables for artifacts, loaded from the "Enhance_Artifact_Exp_Table"
 * file in Data_Init and cleared in Data_Release. Each Master_EnhanceArtifact keeps an ordered list
 * of points needed per enhancement step plus a gold cost per point. From these it turns
 * accumulated points into a step, and gives step totals, remaining offsets, and gold and diamond
 * costs. The outer lookups resolve a rarity through TryGetEnhanceArtefact and fall back to 0 when
 * the rarity has no entry, so Data_Init must run before any query.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 아티팩트 강화를 위한 정보 테이블
/// </summary>
public class Info_Item_Reference : InfoType
{
    const string c_EnhanceArtifactTable = "Enhance_Artifact_Exp_Table";


    [System.Serializable]
    public class Master_EnhanceArtifact
    {
        public readonly string TypeName;
        public readonly int iNeedGold;
        /// <summary>
        /// Point cost of each step in order: its Count is the max step, and entry i is what it
        /// takes to go from step i to step i+1.
        /// </summary>
        readonly List<int> lstNeedEnhancePoint;


        public Master_EnhanceArtifact()
        {
            TypeName = string.Empty;
            iNeedGold = 0;
            lstNeedEnhancePoint = new List<int>();
        }

        /// <summary>
        /// 아이템의 강화 가능한 ClassUp 상태를 얻는다.
        /// </summary>
        public byte GetItemEnhanceMax()
        {
            // An empty list, as in the default instance, gives a max of 0.
            return (byte)lstNeedEnhancePoint.Count;
        }

        /// <summary>
        /// 아이템의 강화 단계를 구한다 최소 0
        /// </summary>
        /// <param name="iAccumEnhancePoint">강화 누적 포인트</param>
        public byte GetItemEnhance(int iAccumEnhancePoint)
        {
            byte byEnhance = 0;

            // Subtracts each step cost in turn and counts the steps fully paid. For example, costs
            // [10,20,30] with 35 points leave 25 (step 1), then 5 (step 2), then -25, which stops
            // at 2. Negative input returns 0.
            foreach( int iEnhancePoint in lstNeedEnhancePoint )
            {
                iAccumEnhancePoint -= iEnhancePoint;
                if( iAccumEnhancePoint < 0 )
                {
                    break;
                }
                byEnhance++;
            }

            // 안전 코드
            byte enhanceMax = GetItemEnhanceMax();
            return byEnhance > enhanceMax ? enhanceMax : byEnhance;          
        }

        /// <summary>
        /// 강화에 필요한 포인트 총 포인트를 구한다.
        /// </summary>
        public int GetAccumAllEnhancePoints()
        {
            int iAccumPoint = 0;
            foreach(int i in lstNeedEnhancePoint)
            {
                iAccumPoint += i;
            }
            return iAccumPoint;
        }

        /// <summary>
        /// 강화 단계에 대한 포인트량을 구한다.
        /// </summary>
        public int GetAccumEnhancePoint(byte byEnhance)
        {
            int iPoint = 0;

            // 강화 단계가 0보다 크고 인덱스 초과 방지
            if ( byEnhance > 0 )
            {
                // Clamping to Count means any step above the max returns the full total: on
                // [10,20,30], step 5 gives 60 and step 2 gives 30.
                int enhanceIndex = Mathf.Min((int)byEnhance, lstNeedEnhancePoint.Count);

                for (int i = 0; i < enhanceIndex; ++i)
                {
                    iPoint += lstNeedEnhancePoint[i];
                }
            }

            return iPoint;
        }

        /// <summary>
        /// 현재포인트와 필요한 포인트의 차이를 구한다.
        /// </summary>
        public int CalcEnhancePointOffset(byte byEnhance, int iCurrEnhancePoint)
        {
            int iNeedEnhancePoint = GetAccumEnhancePoint(byEnhance);
            // Gives the points held beyond the start of the given step. Step 2 on [10,20,30] with
            // 35 points gives 35 - 30 = 5, and a negative result means the points fall short of
            // that step.
            int iOffsetEnhancePoint = iCurrEnhancePoint - iNeedEnhancePoint;
            return iOffsetEnhancePoint;
        }

        /// <summary>
        /// 강화에 소모될 포인트를 구한다.
        /// </summary>
        public int GetNeedEnhancePoint(byte byEnhance)
        {
            int enhanceIndex = byEnhance;
            byte enhanceMax = GetItemEnhanceMax();
            // A step at or past the max reuses the last step's cost: on [10,20,30], step 5 returns
            // 30 and step 1 returns 20.
            if (byEnhance >= enhanceMax)
            {
                enhanceIndex = enhanceMax - 1;
            }

            return lstNeedEnhancePoint[enhanceIndex];
        }

        /// <summary>
        /// 강화에 필요한 골드를 계산한다.
        /// </summary>
        public int CalEnhanceNeedGold(int iAddEnhancePoint)
        {
            // Gold scales linearly with the points being added, e.g. iNeedGold 5 and 12 points
            // cost 60.
            return iNeedGold * iAddEnhancePoint;
        }

        /// <summary>
        /// 강화에 필요한 다이아 계산.
        /// </summary>
        public int CalcEnhanceNeedDia(int iCurrEnhancePoint)
        {
            // Diamonds cover the points still missing to reach the max step, at 3 per point. A
            // total of 60 with 35 held leaves 25, which costs 75; points above the total give a
            // negative count.
            int balancePoint = GetAccumAllEnhancePoints() - iCurrEnhancePoint;
            int needDiaCnt = balancePoint * 3;
            return needDiaCnt;
        }


    }

    /// <summary>
    /// Keyed by rarity and replaced wholesale by the loaded table, so it holds only the rarities
    /// present in the file.
    /// </summary>
    Dictionary<Info_Item.ERARITY_TYPE, Master_EnhanceArtifact> _dicEnhanceArtefact = new Dictionary<Info_Item.ERARITY_TYPE, Master_EnhanceArtifact>();

    public Info_Item_Reference() { }

    public override void Data_Init()
    {
        Load_Enhance_Artifact_Exp_Table();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref _dicEnhanceArtefact);
    }

    void Load_Enhance_Artifact_Exp_Table() {
        string strKey = c_EnhanceArtifactTable;
        _dicEnhanceArtefact = LoadFile<Dictionary<Info_Item.ERARITY_TYPE, Master_EnhanceArtifact>>(strKey);
    }

    public bool TryGetEnhanceArtefact(Info_Item.ERARITY_TYPE itemRarityType, out Master_EnhanceArtifact info)
    {
        return _dicEnhanceArtefact.TryGetValue(itemRarityType, out info);
    }

    public Master_EnhanceArtifact FincEnhanceArtifact(Info_Item.ERARITY_TYPE itemRarityType )
    {
        Master_EnhanceArtifact info;

        if(TryGetEnhanceArtefact(itemRarityType, out info ) == false )
        {
            // A rarity with no entry yields an empty instance with max 0, whose totals are
            // computed over no steps.
            info = new Master_EnhanceArtifact();
        }

        return info;
    }

    /// <summary>
    /// 아이템 강화 스텝 반환
    /// </summary>
    public byte GetItemEnhance(Info_Item.ERARITY_TYPE itemRarityType, int iAccumEnhancePoint)
    {
        Master_EnhanceArtifact info;

        return TryGetEnhanceArtefact(itemRarityType, out info) ? info.GetItemEnhance(iAccumEnhancePoint) : (byte)0;
    }

    /// <summary>
    /// 강화 단계의 최대치를 반환
    /// </summary>
    public byte GetItemEnhanceMax(Info_Item.ERARITY_TYPE itemRarityType)
    {
        Master_EnhanceArtifact info;

        return TryGetEnhanceArtefact(itemRarityType, out info) ? info.GetItemEnhanceMax() : (byte)0;
    }

    /// <summary>
    /// 강화 요구되는 골드 반환
    /// </summary>
    public int CalEnhanceNeedGold(Info_Item.ERARITY_TYPE itemRareType, int iEnhancePoint)
    {
        Master_EnhanceArtifact info;

        return TryGetEnhanceArtefact(itemRareType, out info) ? info.CalEnhanceNeedGold(iEnhancePoint) : 0;
    }
}
