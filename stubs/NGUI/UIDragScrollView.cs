// Stand-in for the UI kit (NGUI): UIDragScrollView, names the scroll view a drag on its object moves.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
