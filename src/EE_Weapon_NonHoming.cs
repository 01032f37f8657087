/*
 * Empty weapon type returned by GetSkillType for the RANGE_NON_HOMING range type.
 */
using UnityEngine;

public class EE_Weapon_NonHoming : EE_Weapon {
}
