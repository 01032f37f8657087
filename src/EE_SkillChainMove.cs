/*
 * Empty chain component attached for CHAIN_MOVE; EE_SkillChainCount extends it.
 */
using UnityEngine;

public class EE_SkillChainMove : EE_SkillChain {
}
