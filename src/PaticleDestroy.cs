using UnityEngine;

/// <summary>
/// Destroys its GameObject once DeleteTime seconds of scaled time have passed since Start.
/// </summary>
public class PaticleDestroy : MonoBehaviour 
{
	float 	StartTime;
	public float	DeleteTime;

	// Use this for initialization
	void Start () 
	{
		StartTime = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// This uses scaled time, so pausing with timeScale 0 also pauses the countdown.
		StartTime += Time.deltaTime;

		// 일정시간 지나면 파괴 시킨다.
		if(StartTime >= DeleteTime)
		{
			Destroy(this.gameObject);
		}
	}
}
