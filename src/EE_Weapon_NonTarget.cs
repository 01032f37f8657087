/*
 * Empty weapon type that GetSkillType returns for the NONTARGET range type.
 */
using UnityEngine;

public class EE_Weapon_NonTarget : EE_Weapon {
}
