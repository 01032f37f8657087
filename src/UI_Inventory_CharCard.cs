/*
 * Scroll cell for one character card: SetCharCardData stores the card UID for GetCardUID and draws
 * the card from its PID, level, enhance and evolution values.
 */
using UnityEngine;

public class UI_Inventory_CharCard : UIScrollCell
{
    [SerializeField]
    private SRCardObjectCreator _CardObject;
    private long   lUID;

    protected override void OnDestroy()
    {
        _CardObject = null;
        base.OnDestroy();
    }
    public void SetCharCardData(PlayerMyCharInfo charInfo)
    {
        lUID = charInfo.nCard_UID;
        _CardObject.SetCardData(SRCardObject.ECARD_TYPE.NORMAL,
            charInfo.iCard_PID, charInfo.GetLevel(), charInfo.byEnhance, charInfo.byEvolution, true);
    }
    public long GetCardUID()
    {
        return lUID;
    }

}
