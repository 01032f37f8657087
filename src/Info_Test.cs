
/// <summary>
/// Holds eight public boolean switches. Preload_Init sets every one to false, and Data_Release
/// leaves them untouched, so values set afterwards remain until Preload_Init runs again.
/// </summary>
public class Info_Test : InfoType
{
    public bool bInput;
    public bool bCheatCommand;
    public bool bUse_Logfile;
    public bool bDevDisplay;
    public bool bDisplay_FPS;
    public bool bMyCard_Undead;
    public bool bStage_All_Open;
    public bool bTutorialSkipButton;

    public override void Preload_Init ()
    {
        bTutorialSkipButton = false;
        bStage_All_Open = false;
        bMyCard_Undead = false;
        bInput = false;
        bCheatCommand = false;
        bUse_Logfile = false;
        bDevDisplay = false;
        bDisplay_FPS = false;
    }

    public override void Data_Release ()
    {

    }
}
