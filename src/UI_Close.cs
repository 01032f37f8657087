using UnityEngine;

/// <summary>
/// 닫기 핸들러
/// </summary>
public class UI_Close : MonoBehaviour
{
    public void OnClick()
    {
        // Hides the parent object, not this button itself.
        transform.parent.gameObject.SetActive(false);
    }
}
