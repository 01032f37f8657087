/*
 * Runs the title scene. Awake loads the splash panel under the given camera and anchor. Start then
 * plays the intro movie, waits for the splash animation and changes to the login scene.
 */
using UnityEngine;
using System.Collections;

public class Scene_Title : MonoBehaviour {
    [SerializeField]
    private Camera _camera;

    [SerializeField]
    private GameObject _anchor;

    private UI_Panel_Splash _panelSplash;

    private void Awake() {
        // load splash
        _panelSplash = UI_Panel_Splash.LoadSplash(_camera, _anchor);
    }
    private void OnDestroy() {
        _camera = null;
        _anchor = null;
        _panelSplash = null;
    }

	void Start () {
        // play movie
        StartCoroutine(StartTitle());
	}

    IEnumerator StartTitle() {
        // play movie
        yield return StartCoroutine(Play_Movie("intro_googleplay.mp4"));

        // start splash animation
        yield return _panelSplash.PlayStartSplash();

        // go to Login Scene
        SR_SceneManager.instance.ChangeSceneToLogin();
    }

    /// <summary>
    /// Starts the full-screen movie with hidden controls and a fill scaling mode, then yields one
    /// frame so StartTitle continues on the next frame.
    /// </summary>
    IEnumerator Play_Movie(string pathUnderStreamingAssets) {
        Handheld.PlayFullScreenMovie(pathUnderStreamingAssets, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
        yield return null;
    }
}
