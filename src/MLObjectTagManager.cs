/*
 * Caches object tags by the id each tag reports, and survives scene loads. Callers insert or
 * replace tags, look them up by id, and prune entries whose stored tag compares equal to null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MLObjectTagManager : MonoSingleton<MLObjectTagManager>
{
    Dictionary<int, MLObjectTag> dicExistObjectTag = new Dictionary<int, MLObjectTag>();

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(cachingTR.gameObject);
    }

    /// <summary>
    /// 오브젝트 태그 저장
    /// </summary>
    /// <param name="tag"></param>
    public void InsertObjectTag(MLObjectTag tag)
    {
        int nKey = tag.GetPID();

        // A second tag with the same id replaces the first instead of throwing as Add would.
        if (dicExistObjectTag.ContainsKey(nKey))
        {
            dicExistObjectTag[tag.GetPID()] = tag;
        }
        else
        {
            dicExistObjectTag.Add(nKey, tag);
        }
    }

    /// <summary>
    /// 오브젝트 태그 가져오기
    /// </summary>
    /// <param name="iPID"></param>
    /// <returns></returns>
    public bool GetObjectTag(int iPID,ref MLObjectTag tag )
    {
        if (dicExistObjectTag.ContainsKey(iPID))
        {
            tag = dicExistObjectTag[iPID];
            return true;
        }
     
        // On a miss the ref argument keeps whatever value the caller passed in.
        return false;
    }

    /// <summary>
    /// 딕셔너리 정리
    /// </summary>
    public void ClearObjectTagDic()
    {
        // Keys are copied to a list first so that removing entries during the loop does not break
        // enumeration.
        foreach (var Key in dicExistObjectTag.Keys.ToList())
        {
            if (dicExistObjectTag[Key] == null)
                dicExistObjectTag.Remove(Key);
        }
    }
}
