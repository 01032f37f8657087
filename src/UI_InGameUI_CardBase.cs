/*
 * Declares an empty abstract component base on CachingMonoBehaviour, adding no members.
 */
using UnityEngine;

public abstract class UI_InGameUI_CardBase : CachingMonoBehaviour
{

}
