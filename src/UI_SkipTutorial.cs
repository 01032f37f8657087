/*
 * Hides three child buttons when the component starts: Button_SkipTutorial, Button_SkipNavigation
 * and Button_ClearData, each found by that name among this transform's children.
 */
#region ███[BG:1]███ USING : 목록  ██████████████████████████████████

using UnityEngine;

#endregion : USING

public class UI_SkipTutorial : MonoBehaviour
{
	// Monobehaviour Event
	void Start()
	{
		InitButton();
	}

	/// Inspector : Event
	public void OnClick_Clear()
	{
	}

	/// <summary>
	/// Runs once from Start, so the buttons stay hidden unless other code activates them later.
	/// </summary>
	void InitButton()
	{
		Transform tran_This = transform;
		Transform tran_child_SkipTutorial = tran_This.FindChild("Button_SkipTutorial");
		Transform tran_child_SkipNavigation = tran_This.FindChild("Button_SkipNavigation");
		Transform tran_child_ClearData = tran_This.FindChild("Button_ClearData");

		tran_child_SkipTutorial.gameObject.SetActive(false);
		tran_child_SkipNavigation.gameObject.SetActive(false);
		tran_child_ClearData.gameObject.SetActive(false);
	}

	#region ███[BG:1.Method.Public]███ Public : ███████████████████████████

	// Public
	public void OnClick_Skip()
	{
	}

	public void OnClick_TutoSkip()
	{
	}

	#endregion : Public
}
