/*
 * Base for inventory popups; InitObject starts each one hidden.
 */
using UnityEngine;

public class UI_Inventory_PopBase : CachingMonoBehaviour
{
    public virtual void InitObject()
    {
        SetActive(false);
    }
}
