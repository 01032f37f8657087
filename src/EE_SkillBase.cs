/*
 * Empty MonoBehaviour that SkillTable_Data attaches as the default skill component.
 */
using UnityEngine;

public class EE_SkillBase : MonoBehaviour {
}
