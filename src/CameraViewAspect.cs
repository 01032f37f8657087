/*
 * Forces the assigned camera's aspect ratio to 16:9 (1280/720) on Awake.
 */
using UnityEngine;

public class CameraViewAspect : MonoBehaviour 
{
	public Camera              m_Aspect;
	
	void Awake()
	{
		this.m_Aspect.aspect = 1280.0f / 720.0f;
	}	
}
