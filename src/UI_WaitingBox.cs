/*
 * Holds a shared static message and finds the first UISlider under this object on Start; the
 * reference is dropped on destroy.
 */
using UnityEngine;

public class UI_WaitingBox : MonoBehaviour
{
    public static string MsgStr = string.Empty;
    UISlider gauage;
    void Start()
    {
        gauage = transform.GetComponentInChildren<UISlider>();
    }
	void OnDestroy()
	{
		gauage = null;
	}
}
