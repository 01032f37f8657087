/*
 * Holds eight damage-text prefab slots, hidden in the inspector but still serialized.
 */
using UnityEngine;

public class Hud_DamageTextLinker : MonoBehaviour
{
	[HideInInspector] public GameObject[] prefabs = new GameObject[8];
}
