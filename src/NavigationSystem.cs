/*
 * Holds the shared state and lifecycle of step-by-step navigations; subclasses supply step
 * loading, playback and dialogs. CheckActiveNavagation scans every master navigation and queues
 * the eligible ones by PID. OnNavigation pops the lowest PID, sends completion early for
 * FIRST_NAVI, loads the steps and plays step 0. OffNavigation sends completion for LAST_NAVI.
 * ForcedOffNavi resets state, closes dialogs, unpauses, clears tag events and immediately starts
 * the next eligible navigation, so navigations run one after another.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class NavigationSystem{
	protected Info_NavigationData.NavigationMasterData currentNavi;
	protected List<Info_NavigationData.InGameNaviData> currentInGameStepData;
	protected List<Info_NavigationData.LobbyNaviData> currentLobbyStepData;
	/// <summary>
	/// Step numbers already played in the current navigation; cleared whenever navigation ends.
	/// </summary>
	protected List<int> lstCompleteStep;

	protected int iCurrentStep;
	protected int iPrevStep;

	/// <summary>
	/// Tags given picking or dialog events during the current navigation; ClearUsedTag clears their
	/// events and empties the list.
	/// </summary>
	protected List<MLTag> lstUsedTag = new List<MLTag>();

	/// <summary>
	/// True only when a navigation is set and the step list for this subclass's type is non-empty.
	/// </summary>
	public bool haveNaviData
	{
		get{
			bool bValid = true;
			return currentNavi != null && IsExistStepData() == bValid;
		}
	}

	public bool bHaveOnNavi
	{
		get{
			return onNaviQueue.Count > 0;
		}
	}

	/// <summary>
	/// Keyed by navigation PID, so the front is the lowest PID; each subclass constructor must
	/// create it before use.
	/// </summary>
	public SortedDictionary<int, Info_NavigationData.NavigationMasterData> onNaviQueue
	{ 
		get;
		protected set;
	}

	/// <summary>
	/// Logs and returns null for any type other than INGAME and LOBBY_NAVI.
	/// </summary>
	public static NavigationSystem CreateNaviystem(Info_NavigationData.ENAVIGATION_TYPE type)
	{
		switch(type)
		{
			case Info_NavigationData.ENAVIGATION_TYPE.INGAME:
			{
				InGameNaviSystem system = new InGameNaviSystem();
				return system;
			}
			case Info_NavigationData.ENAVIGATION_TYPE.LOBBY_NAVI:
			{
				LobbyNaviSystem system = new LobbyNaviSystem();
				return system;
			}
		}

		Debug.LogError(string.Format("Navigation System Error : create failed. type {0}", type));
		return null;
	}

	/// <summary>
	/// Unlike ForcedOffNavi, this also empties the queue and starts nothing afterwards.
	/// </summary>
	public void ClearNaviData()
	{
		currentNavi = null;
		iCurrentStep = 0;
		iPrevStep = 0;

		if(lstCompleteStep != null)
			lstCompleteStep.Clear();

		currentInGameStepData = null;
		currentLobbyStepData = null;

		ClearUsedTag();

		onNaviQueue.Clear();
	}

	public void Dispose()
	{
		ClearNaviData();
	}

	public void SetCurrentNavi(Info_NavigationData.NavigationMasterData navi)
	{
		currentNavi = navi;
		iCurrentStep = 0;
	}

	/// <summary>
	/// Adds each eligible navigation once. It returns true if any is eligible, including ones
	/// already queued.
	/// </summary>
	public bool CheckActiveNavagation()
	{
		Dictionary<int, Info_NavigationData.NavigationMasterData>.Enumerator itr = Info_Manager.instance.Navigation.GetNavigationData_Itr();

		bool bPlay = false;
		while(itr.MoveNext())
		{
			if(IsPlayNavigation(itr.Current.Value))
			{
				if(onNaviQueue.ContainsKey(itr.Current.Value._pid) == false)
				{
					onNaviQueue.Add(itr.Current.Value._pid, itr.Current.Value);
					Debug.Log(string.Format("Navigation System : pid {0} enqueue onNavi", itr.Current.Key));
				}

				bPlay = true;
			}
		}

		return bPlay;
	}

	/// <summary>
	/// Removes and returns the lowest-PID entry; an empty queue logs an error and returns null,
	/// which is why callers run CheckActiveNavagation first.
	/// </summary>
	Info_NavigationData.NavigationMasterData GetFrontNaviData()
	{
		if(onNaviQueue.Count > 0)
		{
			var itr = onNaviQueue.GetEnumerator();
			itr.MoveNext();

			Info_NavigationData.NavigationMasterData navi = itr.Current.Value;
			onNaviQueue.Remove(navi._pid);

			return navi;
		}
		else
		{
			Debug.LogError("NavigationSystem Error : do not have navidata queue.");
		}

		return null;
	}

	public void OnNavigation()
	{
		SetCurrentNavi(GetFrontNaviData());

		//Navigation 종료가 처음 시작했을 때라면, 바로 종료 패킷을 보낸다.
		if (currentNavi._EndTiming == Info_NavigationData.ENAVIGATION_END_TIMING.FIRST_NAVI)
		{
			Info_Manager.instance.Navigation.Send_Req_Navigation_Comp(currentNavi);
		}

		SetNavigationStepData();
		PlayStep();
	}

	protected void OffNavigation()
	{
		if (currentNavi._EndTiming == Info_NavigationData.ENAVIGATION_END_TIMING.LAST_NAVI)
		{
			Info_Manager.instance.Navigation.Send_Req_Navigation_Comp(currentNavi);
		}
		ForcedOffNavi();
	}

	/// <summary>
	/// Because it ends by queueing and calling OnNavigation, ending one navigation can start the
	/// next within this same call.
	/// </summary>
	public void ForcedOffNavi()
	{
		currentNavi = null;

		if(lstCompleteStep != null)
			lstCompleteStep.Clear();

		currentInGameStepData = null;
		currentLobbyStepData = null;

		DialogManager.instance.CloseDialog();

		if(EventSysManager.instance.mInGameStateSystem.bPause == true)
			EventSysManager.instance.mInGameStateSystem.OffPause();

		ClearUsedTag();

		if(CheckActiveNavagation())
		{
			OnNavigation();
		}
	}

	protected void ClearUsedTag()
	{
		var itr = lstUsedTag.GetEnumerator();
		while(itr.MoveNext())
		{
			if(itr.Current != null)
			{
				itr.Current.ClearEvent();
			}
		}

		Util.ListDeleteAll(lstUsedTag);
	}

	abstract protected void SetNavigationStepData();
	abstract protected void PlayStep();
	abstract public void NextStep();

	void ClearStepData()
	{
		currentInGameStepData = null;
		currentLobbyStepData = null;
	}

	abstract public bool IsPlayNavigation(Info_NavigationData.NavigationMasterData navi);

	/// <summary>
	/// Opens the dialog.
	/// </summary>
	/// <param name="step">Step.</param>
	/// <param name="tagObject">Tag object.</param>
	abstract protected void OpenDialog(Info_NavigationData.NaviData step, MLTag tagObject);

	/// <summary>
	/// Runs the navigation direction.
	/// </summary>
	abstract public void NaviDirection();

	bool IsExistStepData()
	{
		if(GetNaviType() == Info_NavigationData.ENAVIGATION_TYPE.INGAME)
		{
			return currentInGameStepData != null && currentInGameStepData.Count > 0;
		}
		else if(GetNaviType() == Info_NavigationData.ENAVIGATION_TYPE.LOBBY_NAVI)
		{
			return currentLobbyStepData != null && currentLobbyStepData.Count > 0;
		}

		return false;

	}

	abstract public Info_NavigationData.ENAVIGATION_TYPE GetNaviType();
}
