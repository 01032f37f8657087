/*
 * Plays the prologue animation and moves on to summoner selection. This happens either when the
 * animation finishes or when the skip handler is called. Both paths hide the skip button, record a
 * prologue-complete session event and change scenes.
 */
using UnityEngine;


public class Scene_Prologue : MonoBehaviour
{
    [SerializeField]
    private UIButton        _Skip_Button;
    
    void Awake()
    {
        // The watcher calls PrologueEnd when the animation on this object ends or is cancelled by
        // disabling.
        EffectAnimWatcher.Create(gameObject).CheckStart(PrologueEnd);
    }

    void OnDestroy()
    {
        _Skip_Button = null;
    }

    void PrologueEnd(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
    {
        Debug.LogFormat("<Color=#FFFF00FF>프롤로그 끝!</Color>");
        changeSceneToSummonerSelect();
    }

    public void OnPrologueSkip()
    {
        Debug.LogFormat("<Color=#FFFF00FF>프롤로그 스킵!</Color>");
        changeSceneToSummonerSelect();
    }

    void changeSceneToSummonerSelect()
    {
        // Both the natural end and the skip handler come here, so the button is hidden in both
        // cases.
        _Skip_Button.SetActive(false);
        IGAW_Manager.instance.adbrixBase.NewUserSession(IGAW_Manager.instance.igaworksKey.newUserSessionKeys.PrologueComplete);

        SR_SceneManager.instance.ChangeSceneToSummonerSelect();
    }
}
