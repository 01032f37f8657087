/// <summary>
/// Holds one character icon id and its icon category, draws the icon, and on click asks the game
/// server to change the player's character icon to that id, sending the category as a byte.
/// </summary>
public class UI_User_Icon : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    UITexture   Tex_Icon;

    int _iIconPID   = 0;
    BrivaFen.ECHAR_ICON_TYPE   _eIconType;

	void OnDestroy()
	{
        Tex_Icon = null;
	}

	public void SetIconInfo(int iPID, BrivaFen.ECHAR_ICON_TYPE icontype)
    {
        _iIconPID = iPID;
        _eIconType = icontype;

        IconUtil.SetCharIcon(Tex_Icon, _iIconPID, false);
    }

    public void OnClickIcon()
    {
        Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Icon_Change((byte)BrivaFen.EICON_CHANGE_TYPE.CHAR, (byte)_eIconType, _iIconPID);
    }
}
