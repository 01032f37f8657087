using UnityEngine;


public class PlaySkillCut_DelayTime : MonoBehaviour 
{
	/// <summary>
	/// Only holds a delay value; this class itself does nothing with it.
	/// </summary>
	public float		fDelayTime = 0;

	// Use this for initialization
	void Start () 
	{	
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
