using UnityEngine;

/// <summary>
/// 모든 오브젝트를 관장하는 클래스
/// </summary>
public class EE_Objects : MonoSingleton<EE_Objects> 
{
}
