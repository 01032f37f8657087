/*
 * Empty SkillObject subclass returned by GetSkillType for range types and unlisted ones.
 */
using UnityEngine;

public class EE_Weapon : SkillObject {
}
