/*
 * Holds game-wide constants, option flags and static helpers for tolerant float comparison,
 * layered asset loading, texture memory logging, formatted logging and random numbers. Each loader
 * asks ObvaTro.AssetManager for BASE_PATH plus the name plus a file extension, but only once that
 * manager reports it is initialized. On a miss, or before initialization, it falls back to
 * Resources.Load with the bare name. The file also declares serializable vector structs that
 * convert implicitly to Unity vectors, and reward structs nested in Info.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;

using UnityEngine;


public class SR_Global : MonoSingleton<SR_Global> {
    public enum ELOGTYPE{ 
        NORMAL, 
        WARNING, 
        ERROR }

    // 모바일 범용 해상도 세팅 값..지금은 갤S3 기준이다
    public const int iScreenWidth = 1280;
    public const int iScreenHeight = 720;

    /// <summary>
    /// Prefix for AssetManager lookups only; the Resources.Load fallbacks use the bare name.
    /// </summary>
    public const string BASE_PATH = "00_Resource_GameData/";

    public bool bHide_UseSkillSommonCutIn = false;
    public bool bSkillOpenCount = false;
    public bool bFreeUseSkillOption = false;
    public bool bUseMagicAccountSkill = false;

    public static Vector2 vecMagicZone = new Vector2(250.0f, 150.0f);

    /// <summary>
    /// Tolerance for the two-float bIsEqualFloat overload. It is a mutable static, so changing it
    /// affects every later comparison.
    /// </summary>
    public static float fEpsilon = 0.00001f;

    /// <summary> Logs network reward details when set. </summary>
    public static bool LOG_NETWORK = false;

    /// <summary>
    /// Compares by Euclidean distance, so a gap of 0.000006 on all three axes gives about 0.0000104
    /// and fails at the default tolerance, although each axis alone would pass.
    /// </summary>
    public static bool bIsEqualFloat(Vector3 vec1, Vector3 vec2, float Epsilon = 0.00001f)
    {
        return Vector3.Distance(vec1, vec2) <= Epsilon;
    }

    public static bool bIsEqualFloat(float fx, float fy) 
    {
        return Mathf.Abs(fx - fy) <= fEpsilon;
    }

    /// <summary>
    /// DontDestroyOnLoad keeps this singleton alive across scene changes.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        DontDestroyOnLoad(this);
    }

    //자동 패스 입력해준다.
    public static TemplateObject Resource_Load<TemplateObject>(string strResourceName, string strExtension) where TemplateObject: UnityEngine.Object
    {
        // For example, ("UI/Btn", ".prefab") tries "00_Resource_GameData/UI/Btn.prefab" and then
        // Resources path "UI/Btn". A miss on both logs an error with the stack trace and returns
        // null.
        TemplateObject obj = (TemplateObject)(UnityEngine.Object)null;
        if(ObvaTro.AssetManager.isInitialized == true)
            obj = ObvaTro.AssetManager.LoadAsset<TemplateObject>(BASE_PATH + strResourceName + strExtension);

        if (obj == null)
            obj = Resources.Load<TemplateObject>(strResourceName);

        if (obj == null)
            Debug.LogError("Resource_Load::" + strResourceName + " is Null\n" + StackTraceUtility.ExtractStackTrace());// stack 나도 모름

        return obj;
    }

    /// <summary>
    /// Behaves like the generic loader with the extension fixed to .prefab.
    /// </summary>
    public static UnityEngine.Object Resource_Load_Test(string strResourceName)
    {
        UnityEngine.Object obj = null;

        if (ObvaTro.AssetManager.isInitialized == true)
            obj = (UnityEngine.Object)ObvaTro.AssetManager.LoadAsset<UnityEngine.Object>(BASE_PATH + strResourceName + ".prefab");

        if (obj == null)
            obj = Resources.Load<UnityEngine.Object>(strResourceName);

        if (obj == null)
            Debug.LogError("Resource_Load::" + strResourceName + " is Null\n" + StackTraceUtility.ExtractStackTrace());

        return obj;
    }



    /// <summary>
    /// Passing bShowLog false lets callers probe for optional assets without an error log; the
    /// result is still null on a miss.
    /// </summary>
    public static UnityEngine.Object Resource_Load(string strResourceName, bool bShowLog = true)
    {
        UnityEngine.Object obj = null;

        if (ObvaTro.AssetManager.isInitialized)
        {
            obj = (UnityEngine.Object)ObvaTro.AssetManager.LoadAsset<UnityEngine.Object>(BASE_PATH + strResourceName + ".prefab");
        }

        if (obj == null)
        {
            obj = (UnityEngine.Object)Resources.Load(strResourceName);
        }

        if (obj == null && bShowLog)
        {
            Debug.LogError("Resource_Load::" + strResourceName + " is Null\n" + StackTraceUtility.ExtractStackTrace());
        }

        return obj;
    }


    public static AudioClip Resource_Load_Audio(string strResourceName)
    {
        AudioClip obj = null;

        // Tries .mp3, then .wav, then .ogg, stopping at the first hit. Unlike the prefab loaders,
        // this one never logs a miss.
        if (ObvaTro.AssetManager.isInitialized)
        {
            obj = (AudioClip)ObvaTro.AssetManager.LoadAsset<AudioClip>(BASE_PATH + strResourceName + ".mp3");

            if(obj == null)
                obj = (AudioClip)ObvaTro.AssetManager.LoadAsset<AudioClip>(BASE_PATH + strResourceName + ".wav");

            if (obj == null)
                obj = (AudioClip)ObvaTro.AssetManager.LoadAsset<AudioClip>(BASE_PATH + strResourceName + ".ogg");
        }

        if (obj == null)
        {
            obj = (AudioClip)Resources.Load<AudioClip>(strResourceName);
        }

        return obj;
    }

    public static Texture2D Resource_Load_Texture2D(string strResourceName)
    {
        Texture2D obj = null;

        // Only a .png is looked up here; a miss on both sources returns null silently.
        if (ObvaTro.AssetManager.isInitialized)
            obj = ObvaTro.AssetManager.LoadAsset<Texture2D>(BASE_PATH + strResourceName + ".png");

        if (obj == null)
            obj = Resources.Load<Texture2D>(strResourceName);

        return obj;
    }

    public static TextAsset Resource_LoadText(string strResourceName)
    {
        TextAsset obj = null;

        if (ObvaTro.AssetManager.isInitialized)
        {
            // A .bytes file wins over a .txt file with the same name.
            obj = ObvaTro.AssetManager.LoadAsset<TextAsset>(BASE_PATH + strResourceName + ".bytes");
            if(obj == null)
                obj = ObvaTro.AssetManager.LoadAsset<TextAsset>(BASE_PATH + strResourceName + ".txt");
        }

        if (obj == null)
        {
            obj = Resources.Load<TextAsset>(strResourceName);
        }

        return obj;
    }


    public static void CheckRuntimeMemory()
    {
        // Sorted ascending by memory size, so the loop runs from the end and logs the largest
        // texture first as Size#1 (Count - i with i = Count - 1).
        List<UnityEngine.Object> objectList = Resources.FindObjectsOfTypeAll(typeof(Texture2D)).OrderBy(
            go => Profiler.GetRuntimeMemorySize(go)).ToList();
        StringBuilder sb = new StringBuilder();
        Int32 totalSize = 0;
        for (Int32 i = objectList.Count - 1; i >= 0; i--)
        {
            // d_ 로 시작하는 텍스쳐는 ETC1압축을 위한 텍스쳐로 실제로 메모리상으로 올라가는 것은 아니다
            if (!objectList[i].name.StartsWith("d_") || string.IsNullOrEmpty(objectList[i].name))
            {
                // Running sum of the textures logged so far, printed in whole KB by integer
                // division: 3000 bytes prints 2KB.
                totalSize += Profiler.GetRuntimeMemorySize(objectList[i]);
                sb.Append(typeof(Texture2D).ToString());
                sb.Append(" Size#");
                sb.Append(objectList.Count - i);
                sb.Append(" : ");
                sb.Append(objectList[i].name);
                sb.Append(" / Instance ID : ");
                sb.Append(objectList[i].GetInstanceID());
                sb.Append(" / Mem : " );
                sb.Append(Profiler.GetRuntimeMemorySize(objectList[i]).ToString());
                sb.Append("B / Total : ");
  
                sb.Append(totalSize / 1024);
                sb.Append("KB ");
                sb.Append("\n");

                Debug.Log(sb.ToString());
                // Clearing the builder after each Debug.Log makes each texture its own log entry.
                sb.Length = 0;
            }
        }
    }

    /// <summary>
    /// Formats like string.Format, so placeholders must match objEvents; "{0}" with no arguments
    /// throws FormatException.
    /// </summary>
    public static void ConsoleLog(ELOGTYPE logType, string strFormat, params object[] objEvents)
    {
        StringBuilder strLog = new StringBuilder();

        strLog.AppendFormat(strFormat, objEvents);

        if (logType == ELOGTYPE.NORMAL)
            Debug.Log(strLog.ToString());
        else if (logType == ELOGTYPE.WARNING)
            Debug.LogWarning(strLog.ToString());
        else if (logType == ELOGTYPE.ERROR)
            Debug.LogError(strLog.ToString());
    }

	/// <summary>
	/// Both ends are inclusive because the int Range excludes its max: Rand(1, 6) calls Range(1, 7)
	/// and yields 1 to 6.
	/// </summary>
	public static int Rand(int start, int end)
	{
        return UnityEngine.Random.Range(start, end + 1);
	}

    /// <summary>
    /// Returns 0 to count - 1, which suits list indexes; Rand(3) yields 0, 1 or 2.
    /// </summary>
    public static int Rand(int count)
    {
        return UnityEngine.Random.Range(0, count);
    }

    public static float Randf(float start, float end)
    {
        // The float Range includes the max, so end is passed as is. For example, Randf(0,
        // 1) ranges over 0 to 1.
        return UnityEngine.Random.Range(start, end);
    }
}


/// <summary>
/// Serializable x, y, z struct whose implicit conversions let it be assigned to and from Vector3
/// without a cast.
/// </summary>
[System.Serializable]
public struct Vector3ex
{
    public float x;
    public float y;
    public float z;

    public Vector3ex(Vector2 vec2)
    {
        x = vec2.x; y = vec2.y; z = vec2.y;
    }

    public Vector3ex(float rX, float rY, float rZ)
    {
        x = rX; y = rY; z = rZ;
    }

    public override string ToString()
    {
        return string.Format("[{0}, {1}, {2}]", x, y, z);
    }

    public static implicit operator Vector3(Vector3ex rValue)
    {
        return new Vector3(rValue.x, rValue.y, rValue.z);
    }

    public static implicit operator Vector3ex(Vector3 rValue)
    {
        return new Vector3ex(rValue.x, rValue.y, rValue.z);
    }
}

/// <summary>
/// Two-component counterpart of Vector3ex that converts implicitly to and from Vector2.
/// </summary>
[System.Serializable]
public struct Vector2ex
{
    public float x;
    public float y;


    public Vector2ex(float rX, float rY)
    {
        x = rX; y = rY;
    }

    public override string ToString()
    {
        return string.Format("[{0}, {1}]", x, y);
    }

    public static implicit operator Vector2(Vector2ex rValue)
    {
        return new Vector2(rValue.x, rValue.y);
    }

    public static implicit operator Vector2ex(Vector2 rValue)
    {
        return new Vector2ex(rValue.x, rValue.y);
    }
}

public class Info
{
    #region Reward

    /// <summary>
    /// Serializable pair of item id and quantity.
    /// </summary>
    [System.Serializable]
    public struct SReward_Item
    {
        public int iItem_PID;
        public int iQty;

        public SReward_Item(int item_pid, int iQuantity)
        {
            this.iItem_PID = item_pid;
            this.iQty = iQuantity;
        }
    };

    public struct SReward
    {
        public byte byObjectType;       // Specific_Data.EDATA_OBJECT_TYPE
        public int iPID;
        public int iQty;
    };

    #endregion
}
