// Stand-in for the UI kit (NGUI): UIRoot, the top of a UI tree; keeps its height settings.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
}
