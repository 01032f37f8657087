/*
 * Routes battle-cry skill tooltips to one of two panels, one for the player's team and one for the
 * enemy. InitObject must run before any show call: it uses the serialized tip for the player's
 * team, clones it under the same parent for the enemy, places them at opposite x positions and
 * hides both.
 */
using UnityEngine;
using System;

//---------------------------------------------------------------
public class UI_InGameUI_SkillTooltipMgr : CachingMonoBehaviour
{
    [SerializeField]
    private UI_InGameUI_BattleCryTip _uiTip = null;
    private UI_InGameUI_BattleCryTip _uiTipForMyTeam = null;
    private UI_InGameUI_BattleCryTip _uiTipForEnemy = null;

    [SerializeField]
    private float _myTeamPosX = -370f;
    [SerializeField]
    private float _enemyPosX = +370f;

    //-----------------------------------------------------------
    public void InitObject()
    {
        _uiTipForMyTeam = _uiTip;

        _uiTipForEnemy = (UnityEngine.Object.Instantiate(_uiTip) as UI_InGameUI_BattleCryTip);
        _uiTipForEnemy.SetParent(_uiTip.cachingTR.parent);

        _uiTipForMyTeam.SetPositionX(_myTeamPosX);
        _uiTipForEnemy.SetPositionX(_enemyPosX);

        _uiTipForMyTeam.SetActive(false);
        _uiTipForEnemy.SetActive(false);

        SetActive(true);
    }

    protected override void OnDestroy()
    {
        _uiTip = null;
        _uiTipForMyTeam = null;
        _uiTipForEnemy = null;

        base.OnDestroy();
    }

    public void ShowBattleCryTooltip(ICharObj charObj, Info_Skill.Master_Skill infoSkill)
    {
        // Each side has its own panel, so both teams' tooltips can show at once, each with its own
        // close timer.
        var uiToolTip = charObj.IsMyTeam() ? _uiTipForMyTeam : _uiTipForEnemy;
        uiToolTip.ShowTooltip(charObj, infoSkill);
    }

    public void CloseSkillTooltips()
    {
        _uiTipForMyTeam.CloseTooltip();
        _uiTipForEnemy.CloseTooltip();
    }
}
