/*
 * Holds a scale value and a GameObject-scaling flag, with no behaviour of its own.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleScaler : MonoBehaviour
{
	public float particleScale = 1.0f;
	public bool  alsoScaleGameobject = true;
}
