/*
 * Tag added at runtime to arbitrary objects, measuring its size through MLObjectTag.FindSize; in
 * Start it moves to layer 9 when the EventSysManager reports navigation data, and AddTempTag
 * returns an existing tag or adds one.
 */
using UnityEngine;

public class MLTempTag : MLTag 
{
    public override Vector2 GetSize()
    {
        return MLObjectTag.FindSize(transform);
    }

    void Start()
    {
        if(MonoSingleton<EventSysManager>.instance.isHaveNaviData)
        {
            gameObject.layer = 9;
        }
    }

    public static MLTempTag AddTempTag(GameObject go)
    {
        MLTempTag tag = go.GetComponent<MLTempTag>();

        if (null != tag)
        {
            return go.GetComponent<MLTempTag>();
        }

        return go.gameObject.AddComponent<MLTempTag>();
    }
}
