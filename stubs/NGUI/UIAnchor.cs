// Stand-in for the UI kit (NGUI): UIAnchor, pins an object to a side of the screen (kept in place).
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
}
