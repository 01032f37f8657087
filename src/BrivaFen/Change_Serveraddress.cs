/*
 * Declares an empty Unity component with no fields or behavior.
 */
using UnityEngine;

namespace BrivaFen
{
	public class Change_Serveraddress : MonoBehaviour { }
}
