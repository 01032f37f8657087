/*
 * Empty weapon type that GetSkillType returns for the CHAIN range type.
 */
using UnityEngine;

public class EE_Weapon_Chain : EE_Weapon {
}
