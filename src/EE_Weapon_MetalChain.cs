/*
 * Empty weapon type returned by GetSkillType for the RANGE_METAL_CHAIN range type.
 */
using UnityEngine;

public class EE_Weapon_MetalChain : EE_Weapon {
}
