using UnityEngine;

/// <summary>
/// A 2D frame animation on an effect object. EffectAnimWatcher polls it to know when the effect is done.
/// </summary>
public class Effect2D_Animation : MonoBehaviour
{
	public bool loop;
	public float duration;

	private bool _bDestroyOnEnd = true;
	private float _fElapsed;

	public bool isPlaying { get { return loop || _fElapsed < duration; } }

	public bool IsLoopAnimation() { return loop; }

	/// <summary>
	/// Keeps the object at the end of the animation so that it can be played again.
	/// </summary>
	public void MakeResusable() { _bDestroyOnEnd = false; }

	void OnEnable() { _fElapsed = 0f; }

	void Update()
	{
		_fElapsed += Time.deltaTime;
		if (!loop && _bDestroyOnEnd && _fElapsed >= duration)
			Destroy(gameObject);
	}
}
