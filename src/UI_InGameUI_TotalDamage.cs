/*
 * Opens a popup listing the characters' total attack damage for both teams side by side.
 * OpenTotalDamagePopup sorts the result manager's damage lists, then fills the ally and enemy
 * scroll panels from them. Each row is scaled against the highest damage in its own list. All rows
 * also receive the current stage monster's evolution and enhance values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//---------------------------------------------------------------
public class UI_InGameUI_TotalDamage : CachingMonoBehaviour
{
	#region Editor_Param

    [SerializeField] private GameObject     gTotalDamageItem;
    [SerializeField] private UIDraggablePanel2 AllyList;
    [SerializeField] private UIDraggablePanel2 EnermyList;
	#endregion Editor_Param

    //-----------------------------------------------------------
    protected override void OnDestroy()
	{
        gTotalDamageItem = null;
        AllyList = null;
        EnermyList = null;

        base.OnDestroy();
    }

    public void OpenTotalDamagePopup()
    {
        SetActive(true);

        ResultManager result_manager = MonoSingleton<ResultManager>.instance;
        result_manager.Sort_Character_DamageInfo();

        SetDamageList(AllyList, result_manager.GetMyTeamCharDamageList());
        SetDamageList(EnermyList, result_manager.GetEnemyCharDamageList());
    }

    private void SetDamageList(UIDraggablePanel2 _Panel, List<Char> lstChar)
    {
        int iMaxDamage = GetMaxDamage(lstChar);
        int iCount = lstChar.Count;

        var monsterStage = MonoSingleton<StageManager>.instance.Get_CurrentStageMonster();
        byte byMonster_Evolution = monsterStage.byEvolution;
        byte byMonster_Enhance = monsterStage.byEnhance;

        _Panel.RemoveAll();
        // The panel builds rows from the item template and calls back with each row and its index;
        // the index check skips rows past the end of the list.
        _Panel.Init(gTotalDamageItem, iCount, (Item, index) =>
        {
            if (iCount > index)
            {
                UI_InGameUI_TotalDamage_Item DamageItem = Item.Target.GetComponent<UI_InGameUI_TotalDamage_Item>();
                DamageItem.SetTotalDamageItem(lstChar[index], iMaxDamage, byMonster_Evolution, byMonster_Enhance);
            }
        });

        _Panel.ResetPosition();
    }

    /// <summary>
    /// Starts at 0, so an empty list, or one with no positive damage, gives 0, which the row shows
    /// as an empty bar.
    /// </summary>
    private int GetMaxDamage(List<Char> lstChar)
    {
        int iMax = 0;

        foreach (Char character in lstChar)
        {
            int iCharDamage = character.TotalAttackDamage;
            if(iMax < iCharDamage)
            {
                iMax = iCharDamage;
            }
        }

        return iMax;
    }

    public void OnCloseThisPopup()
    {
        SetActive(false);
    }
}
