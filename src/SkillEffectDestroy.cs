using UnityEngine;


/// <summary>
/// 연출 이펙트의 SkillEffect 생성후 캐릭터 Child의 Child0이 존재하지않을떄 제거하는 함수
/// </summary>
public class SkillEffectDestroy : MonoBehaviour 
{
    /// <summary>
    /// Destroys this object once it has no children left, for example after they destroy
    /// themselves.
    /// </summary>
    void Update()
    {
        if (transform.childCount <= 0)
        {
            Destroy(gameObject);
        }
    }
}
