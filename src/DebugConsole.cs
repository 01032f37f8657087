/*
 * Shows Unity log messages in an on-screen text list, so a phone build can be debugged without an
 * IDE. Awake keeps the singleton across scene loads, and Start builds the console prefab, large or
 * small depending on BigWindow, then hooks LogCallback. LogCallback formats each message that is
 * not a warning into the list and appends a plain copy to a history buffer. When the list is gone
 * and gets rebuilt, that history is replayed first.
 */
using UnityEngine;
using System;
using System.Text;

/// <summary>
/// 모바일 폰으로 비주얼스튜디오 없이 쉽게 디버깅 할수 있는 콘솔 창
/// </summary>
public class DebugConsole : MonoSingleton<DebugConsole>
{
    /// <summary>
    /// Used as the z value of the console object's local position.
    /// </summary>
    const int MIN_DEPTH = -570;

    public bool		enable	 	= false;
    public	bool	detailLog	= false;

    public bool BigWindow = false;

    UITextList textList = null;

    /// <summary>
    /// Indexed by (int)LogType, so the order must stay Error, Assert, Warning, Log, Exception to
    /// match Unity's enum values.
    /// </summary>
    static string[] color = new string[]{
        "FF0000", // Error
        "FF0000", // Assert
        "FFE400", // Warring
        "FFFFFF", // Log
        "FF0000"  // Exception
    };

    /// <summary>
    /// Holds plain-text lines with no color and no stack trace, so a rebuilt console can replay
    /// them.
    /// </summary>
    StringBuilder log = new StringBuilder();

    protected override void Awake() 
    {
        base.Awake();

        GameObject.DontDestroyOnLoad( this );
    }

    void Start()
    {
        Initialize();
    }

    void Initialize()
    {
        // Initialize runs from Start and again from LogCallback whenever the list reference has
        // become null.
        if( textList == null )
        {
            GameObject go = null;

            if( BigWindow )
            {
                go = Instantiate( SR_Global.Resource_Load("Debug/DebugConsoleBig",true) ) as GameObject;
            }
            else
            {
                go = Instantiate( SR_Global.Resource_Load("Debug/DebugConsole",true) ) as GameObject;
            }

            go.transform.localPosition = new Vector3( 0f, 0f, MIN_DEPTH );

            textList = go.GetComponentInChildren<UITextList>();

            // Replays the earlier history as one block, followed by a marker line.
            if (!string.IsNullOrEmpty(log.ToString()))
            {
                textList.Add(log.ToString());
                textList.Add("[ChangeScene]");
            }

            UIButtonMessage buttonMsg = go.GetComponentInChildren<UIButtonMessage>();
            buttonMsg.target = this.gameObject;
            
            // The window is built even when disabled and only hidden, so messages keep collecting.
            go.SetActive( enable );
            
            Application.RegisterLogCallback(LogCallback);	
        }
    }

    public void	LogCallback( string condition, string stackTrace, LogType type )
    {
        // Warnings are dropped entirely; they are neither shown nor stored.
        if( type == LogType.Warning )
        {
            return;
        }

        string messege = "";

        // The stack trace is added only for Error or Exception when detailLog is on. An Error "x"
        // without detail becomes "[FF0000][Error][-] x", where the hex tag sets the color and [-]
        // closes it.
        if( detailLog == true && (type == LogType.Exception || type == LogType.Error) )
        {
            messege = string.Format("[{0}][{1}][-] {2}\n{3}", color[(int)type], type, condition, stackTrace);
        }
        else
        {
            messege = string.Format("[{0}][{1}][-] {2}", color[(int)type], type, condition);
        }


        if( textList == null )
        {
            Initialize();
        }

        textList.Add( messege );

        print("text: " + messege );

        // The stored copy keeps only the type and condition, ending in a newline.
        messege = string.Format( "[{0}] {1}\n", type, condition );

        log.Append( messege );
    }

    void SendLog()
    {


    }
}
