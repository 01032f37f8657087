/*
 * Empty MonoSingleton subclass with no members of its own.
 */
using UnityEngine;

public class UI_EffectEditor : MonoSingleton<UI_EffectEditor> {
}
