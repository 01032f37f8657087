/*
 * Lobby scene component with no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using BrivaFen;

public class Scene_Lobby : MonoBehaviour 
{

}
