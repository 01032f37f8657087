/*
 * Caches ranking lists per ERANK_TYPE. SetRankList adds or replaces a type's list, and GetRankList
 * returns the stored list itself. For an absent type GetRankList logs an error and returns null,
 * so IsContainedData lets callers check first.
 */
using System.Collections.Generic;
using BrivaFen;
using UnityEngine;

public class Info_Rank : InfoType
{
    public const int MAX_RANK_LIST = 50;

    public Dictionary<ERANK_TYPE, List<SRank>> dicRankList = new Dictionary<ERANK_TYPE, List<SRank>>();

    public Info_Rank()
    {
    }

    public override void Data_Init()
    {
        // Starts from a new empty dictionary, discarding any lists kept from before.
        this.dicRankList = new Dictionary<ERANK_TYPE, List<SRank>>();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref this.dicRankList);
    }

    public void SetRankList(ERANK_TYPE _type, List<SRank> _lstRank)
    {
        if (this.dicRankList.ContainsKey(_type))
        {
            // Stores the caller's list object itself, replacing the old reference.
            this.dicRankList[_type] = _lstRank;
        }
        else
        {
            this.dicRankList.Add(_type, _lstRank);
        }
    }

    public List<SRank> GetRankList(ERANK_TYPE _type)
    {
        if (this.dicRankList.ContainsKey(_type))
        {
            return this.dicRankList[_type];
        }

        Debug.LogError(string.Format("Info_Rank : GetRankList method error. Type {0} is failed value", _type));
        return null;
    }

    public bool ClearRankList(ERANK_TYPE type)
    {
        if (this.dicRankList.ContainsKey(type))
        {
            return this.dicRankList.Remove(type);
        }
        return false;
    }

    public void ClearAllRankList()
    {
        this.dicRankList.Clear();
    }

    public bool IsContainedData(ERANK_TYPE rank)
    {
        return dicRankList.ContainsKey(rank);
    }
}
