/*
 * Steps the particle system by unscaled frame time whenever the time scale is at most 1.
 */
using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour
{
	public UnscaledTimeParticle ()
	{
	}

	void Update ()
	{
		if (Time.timeScale <= 1) {
			GetComponent<ParticleSystem>().Simulate (Time.unscaledDeltaTime, true, false);
		}
	}
}
