// Stand-in for the UI kit (NGUI): UIFont, a bitmap font asset (holds nothing).
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
