/*
 * At Start, writes GameManager's version text into the assigned label, and does nothing when no
 * label is set.
 */
using UnityEngine;

public class UI_Version : MonoBehaviour
{
	[SerializeField]
	private UILabel Label_Version;	
	private void Start ()
	{
		if (Label_Version != null)
		{
			Label_Version.text = MonoSingleton<GameManager>.instance.GetVersionText();
		}
	}
}
