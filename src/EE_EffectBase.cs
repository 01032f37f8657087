using UnityEngine;
using DG.Tweening;

using TriggerType = Info_Skill.eTrigger_Type;

/// <summary>
/// An empty class that holds no data.
/// </summary>
public class EE_EffectBase
{ };
