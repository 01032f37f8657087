using UnityEngine;

//*-----------------------------------------------------------------------------------------------
/**
 * @class CharDeadOutEfx
 * @brief <pre>죽는 Char의 Dissolved 연출을 위한 Material 토글 모듈</pre>
 * @see 
 * @note
 * @date 2015.12.31
 * @version Ver 3.0.0
 */
//*-----------------------------------------------------------------------------------------------

public class CharDeadOutEfx : MonoBehaviour
{
    /// Sprite Animation 설정용 Controller
    [SerializeField] RuntimeAnimatorController controller = null;

    /// 연출용으로 바꿀 Material
    [SerializeField] Material material = null;

    /// static으로 한 번 Preload 하면 모든 놈들에게 그 결과를 사용, cf) static method는 static member만 사용가능 
    static CharDeadOutEfx _ThisPrefab = null;

    #region static method
    /// <summary>
    /// Loads the dissolve prefab once into a static so every dying character shares it; a failed
    /// load leaves the previous value in place.
    /// </summary>
    public static void Preload()
    {
        GameObject objEfxPrefab = SR_Global.Resource_Load_Test("Prefab/Effect/Char/CharDeadOut") as GameObject;
        if (objEfxPrefab != null)
        {
            // 에러 대응
            _ThisPrefab = objEfxPrefab.GetComponent<CharDeadOutEfx>();
        }
    }

    public static void Unload()
    {
        _ThisPrefab = null;
    }
    
    /// <summary>
    /// Callers should treat false as "no dissolve available"; a prefab whose controller or material
    /// is unset also reports false.
    /// </summary>
    public static bool IsValid()
    {
        if (_ThisPrefab == null)
            return false;

        return _ThisPrefab.isValid();
    }

    /// <summary>
    /// Does nothing until Preload has found the prefab, so calling it before the stage preload is
    /// harmless.
    /// </summary>
    public static void SetDeadOutEfx(GameObject go)
    {
        if (_ThisPrefab != null)
        { 
            _ThisPrefab.setDeadOutEfx( go );
        }
    }
    #endregion

    private bool isValid()
    {
        // load한 정보가 잘못 됐다면 Unload해야 한다.
        return (controller != null && material != null);
    }

    /// <summary>
    /// The prefab instance only supplies the controller and material; the target object receives
    /// its own Animator and material copy.
    /// </summary>
    private void setDeadOutEfx(GameObject go)
    {
        // 스테이지에 올려진 오브젝트에 Animator Controller를 넣어줘서 SpriteAll 연출을 Animation으로 대체
        // 종료 시, Animation Event에 의해 해당 오브젝트를 Destroy()
        Animator animator = go.AddComponent<Animator>();
        animator.runtimeAnimatorController = controller;

        SkinnedMeshRenderer smr = go.GetComponent<SkinnedMeshRenderer>();
        
        if (smr != null)
        {
            // A new Material per call so one character's dissolve never alters the shared source
            // material or another dying character.
            Material newMat = new Material(material);
            
            Material myMat = smr.material;
            
            // Both materials must expose the property, otherwise the cull height is left at the
            // new material's default.
            if (newMat.HasProperty("_GroundCullNormalizedY") && myMat.HasProperty("_GroundCullNormalizedY"))
            {
                // camera culling을 위해 원래 스프라이트값을 Material에 옮김
                float value = myMat.GetFloat("_GroundCullNormalizedY");
                newMat.SetFloat("_GroundCullNormalizedY", value);
            }
            
            // Assigning a new material replaces the renderer's instance, so the copied cull value
            // must be set before this line.
            smr.material = newMat;
        }
    }
}
