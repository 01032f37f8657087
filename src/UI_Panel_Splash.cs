/*
 * Shows splash screens one after another on a white camera background. LoadSplash instantiates the
 * splash prefab under a parent. The caller then yields on PlayStartSplash, which shows each
 * configured object in list order for a fixed time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Panel_Splash : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> _splashList = new List<GameObject>();
    [SerializeField]
    private float _splashPlayTime = 1.5f;

    //------------------------------------------------------------------------------
	public static UI_Panel_Splash LoadSplash( Camera camera, GameObject goParent )
	{
        camera.backgroundColor = Color.white;
        GameObject prefabGo = SR_Global.Resource_Load( "Prefab/UI/Login/Panel/Panel_Splash", true ) as GameObject;
        GameObject instance = NGUITools.AddChild( goParent, prefabGo );
        // Gives the instance the prefab's name.
        instance.name = prefabGo.name;

		return instance.GetComponent<UI_Panel_Splash>();
    }
    //------------------------------------------------------------------------------
    private void OnDestroy()
    {
        _splashList.Clear();
        _splashList = null;
    }
    //------------------------------------------------------------------------------
    public Coroutine PlayStartSplash()
    {
        // Returns the Coroutine so a caller can yield on it until every splash has played. An
        // empty list finishes at once.
        return StartCoroutine(co_playSplash());
    }
    //------------------------------------------------------------------------------
    IEnumerator co_playSplash()
    {
        List<GameObject>.Enumerator itr = _splashList.GetEnumerator();
        while (itr.MoveNext())
        {
            // Only one splash is active at a time, since each is turned off before the next is
            // turned on.
            itr.Current.SetActive(true);
            yield return new WaitForSeconds(_splashPlayTime);
            itr.Current.SetActive(false);
        }
    }
}
