/*
 * Colors an HP gauge and its decrease effect according to who owns the bar, using colors set in
 * the inspector.
 */
using UnityEngine;

public class HPBarGaugeCtrl : UIGaugeDecEfxLinker
{
    [SerializeField]
    private Color _colorPlayer = Color.green;
    [SerializeField]
    private Color _colorFriend = new Color(0.4f, 0.9f, 0.1f);
    [SerializeField]
    private Color _colorMonster = new Color(1.0f, 0.1f, 0.0f);
    [SerializeField]
    private Color _colorPlayerDec = new Color(1.0f, 0.0f, 0.0f, 0.5f);
    [SerializeField]
    private Color _colorFriendDec = new Color(1.0f, 0.0f, 0.0f, 0.5f);
    [SerializeField]
    private Color _colorMonsterDec = new Color(1.0f, 1.0f, 1.0f, 0.5f);

    public void SetColor(bool bPlayer, Info_Char.E_LOAD_TYPE charLoadType)
    {
        Color gaugeColor, decColor;
        // The player flag overrides the load type. FRIEND and MONSTER each get their own color
        // pair, and any other load type falls back to the player colors.
        if (bPlayer == true || charLoadType == Info_Char.E_LOAD_TYPE.PLAYER)
        {
            gaugeColor = _colorPlayer;
            decColor = _colorPlayerDec;
        }
        else
        {
            switch (charLoadType)
            {
                case Info_Char.E_LOAD_TYPE.FRIEND:
                    gaugeColor = _colorFriend;
                    decColor = _colorFriendDec;
                    break;
                case Info_Char.E_LOAD_TYPE.MONSTER:
                    gaugeColor = _colorMonster;
                    decColor = _colorMonsterDec;
                    break;
                default:
                    gaugeColor = _colorPlayer;
                    decColor = _colorPlayerDec;
                    break;
            }
        }

        SetColor(gaugeColor);
        // The decrease effect comes from the base class and may be missing; in that case only the
        // main gauge is recolored.
        if (_hpBarDecEfx != null)
        {
            _hpBarDecEfx.SetColor(decColor);
        }
    }
}
