/*
 * Plays an ability effect by asking the SkillManager singleton to create a custom skill from
 * caster to target, while PlayAbilitySkill does nothing.
 */
using UnityEngine;

public class AbilityEffectManager : MonoSingleton<AbilityEffectManager> {
    public void PlayAbilityEffect(Char castChar, Char targetChar, int skillPID)
    {
        MonoSingleton<SkillManager>.instance.CreateSkillCustom(castChar, skillPID, (Weapon)null, targetChar, (Transform)null, 0, (Char)null, (Char)null, 0, (Char)null);
    }

    public void PlayAbilitySkill(Char castChar, int skillPID)
    {
    }
}
