/*
 * Declares an empty class, EE_EffectBase, with no fields or methods.
 */
using UnityEngine;
using DG.Tweening;


public class EE_EffectBase
{ };
