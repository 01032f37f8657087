/*
 * Holds two colors set in the inspector, player and enemy, both white by default.
 */
using UnityEngine;

public class HUDTextColorSet : MonoBehaviour
{
    public Color player = Color.white;
    public Color enemy = Color.white;
}
