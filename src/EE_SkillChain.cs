/*
 * Empty EE_SkillBase subclass that both chain skill components derive from.
 */
using UnityEngine;

public class EE_SkillChain : EE_SkillBase {
}
