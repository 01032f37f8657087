/*
 * While enabled, turns every Exception or Error log into a popup message box that shows a header,
 * the message and its stack trace, then opens a mail draft that carries the same text. OnEnable
 * installs the handler and OnDisable clears it, and other log types get no action.
 */
using UnityEngine;
using System;
using System.Text;

public class ExeptionHandler : MonoBehaviour 
{
    private const string LOG_HEADER_EXEPTION = "[Exeption!]";
    private const string LOG_HEADER_ERROR = "[Error!]";

    private void OnEnable() {
        Application.RegisterLogCallback(ExeptionHandle);
        
    }

    private void OnDisable() {
        Application.RegisterLogCallback(null);
    }

    /// <summary>
    /// Both cases build the same layout and differ only in the header constant.
    /// </summary>
    private void ExeptionHandle(string log, string stackTrace, LogType type) {
        switch (type) {
            case LogType.Exception:
                StringBuilder sb = new StringBuilder();

                sb.AppendFormat("{0}{1}\n{2}\n\n{3}", LOG_HEADER_EXEPTION, "Unexpected System Error!!", log, stackTrace);
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenLogBoxMsg( sb.ToString() );

                SendLog(sb.ToString());
                sb.Length = 0;
                break;
            case LogType.Error:
                StringBuilder sb2 = new StringBuilder();

                sb2.AppendFormat("{0}{1}\n{2}\n\n{3}", LOG_HEADER_ERROR, "Unexpected System Error!!", log, stackTrace);
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenLogBoxMsg(sb2.ToString());

                SendLog(sb2.ToString());
                sb2.Length = 0;
                break;
        }
    }

    void SendLog( string log )
    {
        string mailAddress = "mailto:logs@mail.example?subject={0}&body={1}";
        // EscapeURL encodes spaces as '+', so they are swapped for %20, which a mailto subject and
        // body read as spaces.
        string subject = WWW.EscapeURL( string.Format("[{0}] SR Log",DateTime.Now) ).Replace("+", "%20");
        string body = WWW.EscapeURL( string.Format("platform : {0}\r\nunity version : {1}\r\n{2}\r\n", Application.platform.ToString(), Application.unityVersion, log.ToString()) ).Replace("+", "%20");

        mailAddress = string.Format( mailAddress, subject, body);
        // Hands the mailto link to the platform, which opens its mail composer.
        Application.OpenURL( mailAddress );
    }
}
