/*
 * Empty chain component attached for every chain type except CHAIN_MOVE.
 */
using UnityEngine;

public class EE_SkillChainCount : EE_SkillChainMove {
}
