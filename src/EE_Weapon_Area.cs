/*
 * Empty weapon type that GetSkillType returns for the AREA range type.
 */
using UnityEngine;

public class EE_Weapon_Area : EE_Weapon {
}
