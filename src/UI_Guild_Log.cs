/*
 * One entry in the guild log scroll. It shows a group of log records under a single date line, and
 * its collider sizes tell the parent how much room it takes.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using BrivaFen;

/// <summary> UI_Guild_Log.csfileの作成を開始 (" << ") </summary>
public class UI_Guild_Log : cUIScrollListBase
{
    [SerializeField]
    private UILabel Label_Date;
    [SerializeField]
    private UILabel Label_Log;
    [SerializeField]
    private BoxCollider Box_Date;
    [SerializeField]
    private BoxCollider Box_Log;

	private void OnDestroy()
	{
		Label_Date = null;
		Label_Log = null;
		Box_Date = null;
		Box_Log = null;
	}

	public void SetLogObject(List<SGuildLog> _sGuildLog)
    {
        // The list must be non-empty. The date comes from the first record only and is shown as
        // month and day with localized suffixes.
        DateTime datetime = TimeManager.UNIXtoDateTime(_sGuildLog[0].lLogDate);
        string Month = Info_Manager.instance.String.GetString("Info29");
        string Day = Info_Manager.instance.String.GetString("Info14");
        Label_Date.text = string.Format("{0}{1} {2}{3}", datetime.Month,Month,datetime.Day,Day);
        Label_Log.color = Color.white;

        StringBuilder builder = new StringBuilder();
        // The NGUI colour tag is set once at the start so it applies to all the appended text.
        builder.Append("[D0D0D0]");

        // Records are appended from last to first.
        for (int i = _sGuildLog.Count-1; i >= 0; i--)
        {
            builder.Append(Info_Manager.instance.ParseGuildLog(_sGuildLog[i]));
        }

        Label_Log.text = builder.ToString();
    }

    /// <summary>
    /// The width is the wider of the two colliders and the height is their sum; for example, a date
    /// 40 tall and a log 120 tall give 160.
    /// </summary>
    public Vector3 GetBoxSize()
    {
        Vector3 Size = new Vector3();
        
        if (Box_Date.size.x > Box_Log.size.x)
            { Size.x = Box_Date.size.x; }
        else
            { Size.x = Box_Log.size.x; }

        Size.y = Box_Date.size.y + Box_Log.size.y;

        return Size;
    }
}	// UI_Guild_Log.csfileの終了 (" >> ")
