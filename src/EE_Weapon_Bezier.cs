/*
 * Empty weapon type that GetSkillType returns for the RANGE_BEZIER range type.
 */
using UnityEngine;

public class EE_Weapon_Bezier : EE_Weapon {

}
