/*
 * Shows a spell card when a spell is used, placing its root at the own-team or enemy x. InitObject
 * hides it until ShowUseSpellCard fills in the card data.
 */
using UnityEngine;
using BrivaFen;

public class UI_InGameUI_UseSpellCard : CachingMonoBehaviour
{
    [SerializeField]
    private SRCardObjectCreator _uiCard;

    [SerializeField]
    private Transform _rootPos;

    [SerializeField]
    private float _myTeamPosX = -300f;

    [SerializeField]
    private float _enemyPosX = 350f;

    protected override void OnDestroy()
    {
        _uiCard = null;
        _rootPos = null;

        base.OnDestroy();
    }

    public void InitObject()
    {
        SetActive(false);
    }

    public void ShowUseSpellCard(Info_Spell.Master_Spell spellInfo, bool bMyTeam )
    {
        // Switching the object off and back on restarts its enable logic even if it was already
        // showing.
        SetActive(false);
        SetActive(true);

        _uiCard.SetSpellCardData(spellInfo, 0, 1);

        var localPos = _rootPos.localPosition;
        localPos.x = bMyTeam ? _myTeamPosX : _enemyPosX;
        _rootPos.localPosition = localPos;

    }
}
