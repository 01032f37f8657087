/*
 * Holds a limited-use mana cost modifier taken from a skill's master data. Init copies the
 * percent, the flat bonus, the use count, the apply type and the card-type condition. Each call to
 * UseCostOptionBenefitResult may spend one use. When the count reaches zero, the component removes
 * itself after the next fixed update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ManaCostOption : MonoBehaviour
{
    public enum eManaCostApplyType
    {
        BATTLECRY,
        MAGICBOOK,
        ALL,
    }

    private int					iCostPlus;
    private float				fCostPersent;
    private Byte				byCostCount;
    private eManaCostApplyType	eCostOptionApplyType;
    private Info_Char.CharCardType _cardTypeRef;

    public void Init(Info_Skill.Master_Skill infoSkill)
    {
        iCostPlus = infoSkill.byCostOptionNextUse_plus;
        fCostPersent = infoSkill.fCostOptionNextUser_Percent;
        byCostCount = infoSkill.byCostOptionBenefitCount;
        eCostOptionApplyType = infoSkill.eCostOptionBenefitType;

        _cardTypeRef = infoSkill.CostOptionBenefitCardType;
    }

    public int UseCostOptionBenefitResult(Info_Char.Master_Char BattleCryChar, int origin_cost, byte cost_type)
    {
        float result = (float)origin_cost;

        // Applies when the type is ALL or when its enum value equals cost_type, where BATTLECRY is
        // 0 and MAGICBOOK is 1.
        if (eCostOptionApplyType == eManaCostApplyType.ALL
            || (int)eCostOptionApplyType == cost_type)
        {
            if (eCostOptionApplyType == eManaCostApplyType.BATTLECRY)
            {
                // A battlecry character that fails the card condition gets the original cost back,
                // and no use is spent.
                if (TargetSettingCompare(BattleCryChar) == false)
                {
                    return (int)result;
                }
            
                // Example: cost 5, percent 0.5, plus 1 gives 3.5, rounded up to 4. For MAGICBOOK
                // and ALL the cost is left as it is, but a use is still counted.
                result *= fCostPersent;
                result += iCostPlus;
            }
            
            byCostCount--;
            if (byCostCount <= 0)
            {
                // Removal is deferred by a coroutine so the current call can still return its
                // result.
                StartCoroutine(DestroyManaCostOption());
            }
        }

        return (int)Mathf.Ceil(result);
    }

    IEnumerator DestroyManaCostOption()
    {
        yield return new WaitForFixedUpdate();
        Destroy(this);
    }

    bool TargetSettingCompare(Info_Char.Master_Char battleCryChar)
    {
        // With no card type set, no character matches.
        return _cardTypeRef != null && _cardTypeRef.CheckCondition(battleCryChar);
    }
}
