using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 카드 레벨별 데이터.
/// 경험치 테이블은 1레벨에서 시작한다.
/// </summary>
[System.Serializable]
public class LevelData
{
    public readonly int Level;        // 레벨
    /// <summary>
    /// NeedExp is the width of this level's range and StartExp is the total experience at which the
    /// level begins.
    /// </summary>
    public readonly int NeedExp;      // 레벨로 도달할 때까지 획득 할 경험치

    // 추가 카드 레벨별 테이블
    public readonly int StartExp;       // 레벨에서 필요한 경험치 시작
    public readonly int EndExp;         // 레벨에서 필요한 경험치 종료

    public LevelData() {
        Level = 0;
        NeedExp = 0;
        StartExp = 0;
        EndExp = 0;
    }

    /// <summary>
    /// 총 경험치로 경험치 바의 % 얻기
    /// </summary>
    public float GetExpRatio( int totalExp )
    {
        return CalcExpRatio(Level, totalExp, StartExp, NeedExp);
    }

    public float GetOffsetExpRatio(int offsetExp)
    {
        return CalcOffsetExpRatio(Level, offsetExp, NeedExp);
    }

    public string FormatExpString(int exp)
    {
        return FormatExpString(Level, exp, StartExp, NeedExp);
    }

    /// <summary>
    /// 현재 경험치를 단계별 경험치 비율을 구한다
    /// </summary>
    public static float CalcExpRatio( int level, int totalExp, int startExp, int needExp )
    {
        int expOffset = totalExp - startExp;

        return CalcOffsetExpRatio(level, expOffset, needExp);
    }

    public static float CalcOffsetExpRatio(int level, int offsetExp, int needExp)
    {
        float ret = 0f;
        // A zero NeedExp or experience below the level start gives an empty bar.
        if(needExp > 0 && offsetExp >= 0)
        {
            // Above level 1 the offset counts from one; at level 1 the range is one shorter. The
            // same adjustment is repeated in FormatExpString so the bar and the text agree.
            if(level > 1)
            {
                // 레벨 1이 아닐 때
                offsetExp += 1;
            }
            else
            {
                // 레벨 1일 때
                needExp -= 1;
            }

            // Capped at 1, so experience beyond the range shows a full bar. At level 3 with offset
            // 49 and NeedExp 100 the result is 0.5.
            ret = (offsetExp < needExp) ? ((float)offsetExp / (float)needExp) : 1f;
        }
        return ret;
    }

    public static string FormatExpString(int level, int exp, int startExp, int needExp)
    {
        int expDel = exp - startExp;
        return FormatExpString(level, expDel, needExp);
    }

    
    public static string FormatExpString(int level, int offsetExp, int needExp)
    {
        string str = string.Empty;

        // A zero NeedExp returns an empty string instead of "x / 0".
        if (needExp > 0)
        {
            if (level > 1)
            {
                // 레벨 1이 아닐 때
                offsetExp += 1;
            }
            else
            {
                // 레벨 1일 때
                needExp -= 1;
            }

            str = string.Format("{0} / {1}", offsetExp, needExp);
        }

        return str;
    }
}

/// <summary>
/// 사용자 레벨별 데이터
/// </summary>
[System.Serializable]
public class UserLevelData : LevelData
{
    public readonly int Max_Char_Level;             // 최대 보유 가능한 카드 레벨
    public readonly int LevelUp_Bonus_Stamina;      // 스테미너 보너스
    public readonly string LevelUp_Guide;           // 레벨업 가이드 버튼에 표시 되는 텍스트

    public UserLevelData() {
        Max_Char_Level = 0;
        LevelUp_Bonus_Stamina = 0;
        LevelUp_Guide = string.Empty;
    }
}


//***************************************************************************

/// <summary>
/// 레벨로 정보를 찾기
/// </summary>
public class Info_Level<T> : InfoType where T : LevelData
{
    Dictionary<int, T> _dicLevel = new Dictionary<int, T>();

    public Info_Level() { }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref _dicLevel);
    }

    /// <summary>
    /// 테이블 로드
    /// </summary>
    public void LoadTable(string filename)
    {
        _dicLevel = LoadFile<Dictionary<int, T>>(filename);
    }

    /// <summary>
    /// 경험치를 통해 단계 데이터 얻기
    /// </summary>
    T TryGetLevelDataByExp( int iExp )
    {
        T data = null;

        // Depends on the dictionary enumerating in ascending StartExp order; it stops at the first
        // level the experience has not reached and keeps the last one passed. Experience below
        // every StartExp gives null.
        foreach (KeyValuePair<int, T> pair in _dicLevel)
        {
            if (iExp < pair.Value.StartExp)
            {
                break;
            }
            // 일정 경험치 이상이면 해당 레벨값을 넣어줌
            // 따라서 가장 가까운 경험치의 레벨 데이터를 얻는다.
            data = pair.Value;
        }

        return data;
    }

    /// <summary>
    /// 경험치를 통해 단계 데이터 얻기 (최대 단계인 경우 안받아들이게 처리)
    /// </summary>
    public T TryGetLevelDataByExp(ref int iExp, int iMaxLevel)
    {
        T data = TryGetLevelDataByExp(iExp);

        // 만약 해당 카드의 레벨최대값을 넘어서는 경우에는 처리
        T maxLevelData;
        // Only clamps when the level for the maximum exists in the table; otherwise the level
        // above the cap is returned unchanged.
        if (data != null && data.Level > iMaxLevel && TryGetLevelDataByLevel(iMaxLevel, out maxLevelData))
        {
            data = maxLevelData;
            // The caller's experience is reset to the start of the capped level, not its end.
            iExp = data.StartExp;       // 입력되는 레퍼런스 변수 경험치를 최대 경험치로 변경
        }

        return data;
    }

    public bool TryGetLevelDataByLevel(int iLevel, out T data)
    {
        return _dicLevel.TryGetValue(iLevel, out data);
    }

    public int GetStartExp(int iLevel)
    {
        T data;

        if (TryGetLevelDataByLevel(iLevel, out data))
        {
            return data.StartExp;
        }

        return 0;
    }
    // 해당 경험치를 받아서 레벨을 리턴해줌
    public int GetLevel(int iExp, int iMaxLevel)
    {
        // The level is capped at iMaxLevel; experience below the table gives level 1.
        T data = TryGetLevelDataByExp(ref iExp, iMaxLevel);

        return (data != null) ? data.Level : 1;
    }

    /// <summary>
    /// 경험치바 얻기
    /// </summary>
    public float GetExpRatio(int iExp)
    {
        T data = TryGetLevelDataByExp(iExp);

        return (data != null) ? data.GetExpRatio(iExp) : 0f;
    }
}


/// <summary>
/// UserLevel
/// </summary>
public class Info_UserLevel : Info_Level<UserLevelData>
{
    public Info_UserLevel() { }

    public static Info_UserLevel Create() { return ScriptableObject.CreateInstance<Info_UserLevel>(); }
}



/// <summary>
/// 카드레벨 정보만 관리.
/// </summary>
public class Info_CardLevel : Info_Level<LevelData>
{
    public Info_CardLevel() { }

    public static Info_CardLevel Create() { return ScriptableObject.CreateInstance<Info_CardLevel>(); }
}
