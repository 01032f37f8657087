/*
 * Sends the app straight to the title scene when this object wakes.
 */
using UnityEngine;


public class Scene_Start : MonoBehaviour
{
    void Awake()
    {
        SR_SceneManager.instance.ChangeSceneToTitle();
    }
}
