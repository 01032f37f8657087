using UnityEngine;

/// <summary>
/// The game's extension calls on components (labels, sprites, buttons, bars, ...).
/// </summary>
public static class ComponentExtension
{
	/// <summary>
	/// Shows or hides the component's GameObject.
	/// </summary>
	public static void SetActive(this Component comp, bool bActive)
	{
		comp.gameObject.SetActive(bActive);
	}
}
