/*
 * Sets up the platform analytics components once and keeps them across scenes. Awake creates the
 * key object, then adds and initializes the common, adbrix and live-ops components on this object.
 * OnDestroy releases the key and clears every reference.
 */
using UnityEngine;

using ML.IGAW;

public class IGAW_Manager : MonoSingleton<IGAW_Manager> 
{
	//IGAW_Key
	public IGAW_Key					igaworksKey;

	//IGAW_Android_Common
	IGAW_Android_Common 			igawCommon;

	//IGAW_Android_Adbrix
	[HideInInspector]
	public IGAW_Adbrix_Base			adbrixBase;

	//IGAW_Android_LiveOps
	[HideInInspector]
	public IGAW_LiveOps_Base		liveOpsBase;

	// 로비 첫 진입 시 세션 시작
	public bool						bFirstInLobby;
	
	protected override void Awake()
	{
		base.Awake();
		
		igaworksKey = new IGAW_Key();
		igawCommon = gameObject.AddComponent<IGAW_Android_Common>();
		igawCommon.Init();
	
		adbrixBase = gameObject.AddComponent<IGAW_Android_Adbrix>();
		liveOpsBase = gameObject.AddComponent<IGAW_Android_LiveOps>();
		adbrixBase.Init();
		liveOpsBase.Init();
		
		DontDestroyOnLoad(this);
	}

	/// <summary>
	/// 사용자 로그아웃 시에는 IgawCommonEndSession 를 넘겨 준다
	/// </summary>
	public void IgawCommonEndSession()
	{
		// Depends on Awake having set igawCommon, so it must not be called after OnDestroy.
		igawCommon.EndSession();
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		igaworksKey.OnDestroy();
		igaworksKey = null;
		
		igawCommon = null;
		adbrixBase = null;
		liveOpsBase = null;
	}
}
