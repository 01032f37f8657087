/*
 * A singleton whose static InitManager fetches the instance through ObvaTro's MonoSingleton and
 * calls Initialize; both steps only write log messages.
 */
using System.Diagnostics;
using UnityEngine;

using ObvaTro;

public class TestSystemManager : ObvaTro.MonoSingleton<TestSystemManager>
{
	// init
    public static void	InitManager() 
	{
        UnityEngine.Debug.Log("[TestSystemManager] InitManager.");
		ObvaTro.MonoSingleton<TestSystemManager>.Instance.Initialize();
    }
   
    public void Initialize() 
    {
        UnityEngine.Debug.Log("[TestSystemManager] Initialize.");
    }
 
    protected override void OnQuit()
    {
    }
}
