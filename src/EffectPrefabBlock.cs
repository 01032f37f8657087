/*
 * Describes one effect prefab to play: fade-in, loop, fade-out and destroy times, an EffectManager
 * order slot, a relative offset, a scale and a facing flag. Clone copies every field from another
 * block, sharing the same prefab reference instead of duplicating it.
 */
using UnityEngine;

public class EffectPrefabBlock : MonoBehaviour
{
    public GameObject goEffectPrefab = null;

    public float fEffect_FadeIn_Time = 0.0f;
    public float fEffect_Loop_Time = 0.0f;
    public float fEffect_FadeOut_Time = 0.0f;

    /// <summary>
    /// Defaults to one while the fade and loop times default to zero.
    /// </summary>
    public float fEffect_Destroy_Time = 1.0f;

    public EffectManager.ORDERTYPE eEffectPos;

    public float fEffect_RelativePosX = 0.0f;
    public float fEffect_RelativePosY = 0.0f;

    public float fEffect_EffectScale = 1.0f;
    
    // 애니가 캐릭터 방향바라 보도록 움직이는지에 대한 여부.
    public bool                             bApplyCharacterParticleDirection = false;

    public void Clone(EffectPrefabBlock destData)
    {
        goEffectPrefab = destData.goEffectPrefab;

        fEffect_FadeIn_Time = destData.fEffect_FadeIn_Time;
        fEffect_Loop_Time = destData.fEffect_Loop_Time;
        fEffect_FadeOut_Time = destData.fEffect_FadeOut_Time;

        fEffect_Destroy_Time = destData.fEffect_Destroy_Time;

        eEffectPos = destData.eEffectPos;

        fEffect_RelativePosX = destData.fEffect_RelativePosX;
        fEffect_RelativePosY = destData.fEffect_RelativePosY;

        fEffect_EffectScale = destData.fEffect_EffectScale;

        bApplyCharacterParticleDirection = destData.bApplyCharacterParticleDirection;
    }
}
