/*
 * Singleton that runs base setup and then SetActive(false) on Awake; its two public methods pass
 * true or false to SetActive.
 */
using UnityEngine;

public class EffectScaleCamera : MonoSingleton<EffectScaleCamera>
{
	protected override void Awake()
	{
		base.Awake();
		SetActive(false);
	}

	public void OnEffectScaleCamera()
	{
		SetActive(true);
	}

	public void OffEffectScaleCamera()
	{
		SetActive(false);
	}
}
