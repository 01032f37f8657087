/*
 * Component exposing a single public method, GetClickItemAnimation, with an empty body.
 */
using UnityEngine;

//---------------------------------------------------------------
public class UI_InGameUI_DropItem : CachingMonoBehaviour
{
    public void GetClickItemAnimation()
    {
    }
}
