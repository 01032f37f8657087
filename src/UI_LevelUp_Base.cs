/// <summary>
/// Base for level-up content pieces: InitObject runs the onInitObject hook and then hides the
/// object, while CloseThisContent hides it first and then runs the onCloseThisContent hook.
/// </summary>
public class UI_LevelUp_Base : CachingMonoBehaviour
{
    //=========================================
    //Define
    //=========================================
    #region Define
    protected enum EPOPUP_SIZE
    {
        SMALL = 380,
        MIDDLE = 440,
        BIG = 480,
    };
    #endregion
    

    protected virtual void onInitObject()
    {

    }


    public void InitObject()
    {
        onInitObject();

        SetActive( false );
    }

    protected virtual void onCloseThisContent()
    {

    }


    public void CloseThisContent()
    {
        SetActive( false );

        onCloseThisContent();
    }
};
