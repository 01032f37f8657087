/*
 * Runs step-by-step navigation during a match. A master entry taken from the base-class queue is
 * expanded into its in-game step rows. Each step either opens its dialog at once (the game has
 * ended and the step waits for TURN_END) or registers a callback with the in-game event system,
 * keyed by the step's condition type. When that event fires, play is paused, the target tag is
 * resolved from the event's object, the dialog opens, and the tag and step are recorded. Dialog
 * clicks or tag events call ClearUsedTag and NextStep, which unpauses and plays the next step
 * number.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGameNaviSystem : NavigationSystem {

	public InGameNaviSystem() : base()
	{
		// Keyed by navigation PID, so the base class's front-of-queue pop always takes the lowest
		// PID.
		onNaviQueue = new SortedDictionary<int, Info_NavigationData.NavigationMasterData>();
	}

	/// <summary>
	/// Called by OnNavigation after currentNavi is set; it resets the completed-step list and loads
	/// the rows for currentNavi._pid.
	/// </summary>
	protected override void SetNavigationStepData()
	{
		currentInGameStepData = new List<Info_NavigationData.InGameNaviData>();
		lstCompleteStep = new List<int>();

		Info_Manager.instance.Navigation.GetInGameNaviData(currentNavi._pid, out currentInGameStepData);
	}

	/// <summary>
	/// Used by CheckActiveNavagation to decide what to queue: the navigation must be uncleared,
	/// match the current scene and pass its condition, and the first failing check returns false.
	/// </summary>
	public override bool IsPlayNavigation(Info_NavigationData.NavigationMasterData navi)
	{
		Info_NavigationData infoNavi = Info_Manager.instance.Navigation;

		if(infoNavi.IsClearedNavi(navi._pid))
		{
			return false;
		}

		if(infoNavi.CheckNavigationScene(navi) == false)
		{
			return false;
		}

		if (infoNavi.CheckNaviCondition(navi) == false)
		{
			return false;
		}

		return true;
	}

	protected override void PlayStep()
	{
		// Rows are matched by their _step value, not by list position. If the steps are 0, 1 and
		// 3, reaching 2 finds index -1 and ends the navigation.
		int iIndex = currentInGameStepData.FindIndex(item => item._step == iCurrentStep);

		if(iIndex == -1)
		{
			OffNavigation();
		}
		else
		{
			// Closes the previous step's dialog before this step shows or waits.
			DialogManager.instance.CloseDialog();

			// With the game ended and the step waiting on TURN_END, the dialog opens immediately
			// with no event object rather than through a registered event.
			if(StageManager.instance.isGameEnd 
				&& currentInGameStepData[iIndex]._condition_Type == Info_NavigationData.ECONDITION_INGAME_TYPE.TURN_END)
			{
				MLTag mTag = GetObjectTag(currentInGameStepData[iIndex], null);
				OpenDialog(currentInGameStepData[iIndex], mTag);
				lstUsedTag.Add(mTag);
				lstCompleteStep.Add(iCurrentStep);
			}
			else
			{
				// The delegate captures iIndex and runs only when an in-game event of this
				// condition type fires; it pauses play before resolving the target from
				// data.objectTag.
				EventSysManager.EventData eventData = new EventSysManager.EventData(delegate (EventSysManager.EventData data)
				{
					EventSysManager.instance.mInGameStateSystem.OnPause();

					MLTag mTag = GetObjectTag(currentInGameStepData[iIndex], data.objectTag);
					OpenDialog(currentInGameStepData[iIndex], mTag);
					lstUsedTag.Add(mTag);
					// iCurrentStep is read when the event fires, not when the callback is
					// registered.
					lstCompleteStep.Add(iCurrentStep);
				});

				EventSysManager.instance.inGameEvent.AddEventData((byte)currentInGameStepData[iIndex]._condition_Type, eventData);
			}
		}
	}

	/// <summary>
	/// Reached from dialog or tag callbacks. It lifts the pause set by the event callback and plays
	/// the following step number, so a missing next row ends the whole navigation.
	/// </summary>
	public override void NextStep()
	{
		DialogManager.instance.CloseDialog();

		if(EventSysManager.instance.mInGameStateSystem.bPause)
			EventSysManager.instance.mInGameStateSystem.OffPause();

		iPrevStep = iCurrentStep;
		iCurrentStep ++;
		PlayStep();
	}

	/// <summary>
	/// The template is looked up by _dialogTemplatePID; if the lookup fails nothing opens and
	/// navigation stays on this step. Every open failure calls OffNavigation, which also sends
	/// completion when the end timing is LAST_NAVI.
	/// </summary>
	protected override void OpenDialog(Info_NavigationData.NaviData step, MLTag tagObject)
	{
		Info_Dialog.DialogTemplateData tempData = new Info_Dialog.DialogTemplateData();
		if(Info_Manager.instance.Dialog.GetDialogTemplateData(step._dialogTemplatePID, ref tempData))
		{
			switch(tempData._type)
			{
			case Info_Dialog.EDIALOG_TYPE.NORMAL:
				
				DialogManager.onClickDialog func = null;
				// NORMAL, BUBBLE_CLICK and EXPLAIN advance through their click callback.
				// BUBBLE_BUTTON and EFFECT_ONLY advance through the tag event attached in
				// GetObjectTag.
				func = delegate() {
					ClearUsedTag();
					NextStep();
				};
				
				if(DialogManager.instance.OpenNormalDialog(tempData, func) == false)
				{
					OffNavigation();
				}
				break;
			case Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON:
				// GetObjectTag can return null; here and for BUBBLE_CLICK and EFFECT_ONLY a missing
				// target ends the navigation like a failed open.
				if(tagObject == null || DialogManager.instance.OpenBubbleDialog_Button(tempData, tagObject.transform, tagObject.GetSize()) == false)
				{
					OffNavigation();
				}
				break;
				
			case Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK:
				
				DialogManager.onClickDialog func_2 = null;
				func_2 = delegate() {
					ClearUsedTag();
					NextStep();
				};
				
				if(tagObject == null || DialogManager.instance.OpenBubbleDialog_Click(tempData, tagObject.transform, tagObject.GetSize(),func_2) == false)
				{
					OffNavigation();
				}
				break;
				
			case Info_Dialog.EDIALOG_TYPE.EFFECT_ONLY:
				if(tagObject == null || DialogManager.instance.OnEffectOnly(tempData, tagObject.transform) == false)
				{
					OffNavigation();
				}
				break;
			case Info_Dialog.EDIALOG_TYPE.EXPLAIN:
				
				DialogManager.onClickDialog func_3 = null;
				func_3 = delegate() {
					ClearUsedTag();
					NextStep();
				};
				
				
				// EXPLAIN needs no target; without one it is placed at Vector3.zero.
				if(tagObject == null)
				{
					if(DialogManager.instance.OpenExplainDialog(tempData, Vector3.zero, func_3) == false)
					{
						OffNavigation();
					}
				}
				else
				{
					if(DialogManager.instance.OpenExplainDialog(tempData, tagObject.GetWorldPosition(), func_3) == false)
					{
						OffNavigation();
					}
				}
				break;
			}
		}
	}

	public override void NaviDirection()
	{
	}

	/// <summary>
	/// Resolves the on-screen target by template type. NORMAL needs none. BUBBLE_BUTTON and
	/// EFFECT_ONLY mark the tag as picked and attach the NextStep event. EXPLAIN and BUBBLE_CLICK
	/// only locate it, with PID 0 meaning no target. A ROOT tag is narrowed to the child whose
	/// index equals the event object's sibling index: an event from the third child selects index
	/// 2. Returns null on any failure.
	/// </summary>
	MLTag GetObjectTag(Info_NavigationData.NaviData step, GameObject gEventObject)
	{
		Info_Dialog.DialogTemplateData tempData = new Info_Dialog.DialogTemplateData();
		if(Info_Manager.instance.Dialog.GetDialogTemplateData(step._dialogTemplatePID, ref tempData))
		{
			switch(tempData._type){
			case Info_Dialog.EDIALOG_TYPE.NORMAL:
				break;
			case Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON:
			case Info_Dialog.EDIALOG_TYPE.EFFECT_ONLY:
				MLTag.delEvent eventNaviNextStep = delegate(MLTag eventObject) {
					ClearUsedTag();
					NextStep();
				};
				
				MLObjectTag tag = null;
				MLObjectTagManager.instance.GetObjectTag(step._pickingObjectPID, ref tag);

				if(tag == null)
				{
					// A missing tag is logged for every step except step number 3.
					if(step._step != 3)
						Debug.LogError(string.Format("EventSysManager NavigationSystem Error : can't find MLObjectTag. objectPID {0}", step._pickingObjectPID));
				}
				else
				{
					if(tag.GetObjectType() == MLObjectTag.ETAG_OBJECT_TYPE.BUTTON)
					{
						tag.OnPicking();
						tag.AddDialogEvent(tempData._BubbleEvent, eventNaviNextStep);
						
						return tag;
					}
					else if(tag.GetObjectType() == MLObjectTag.ETAG_OBJECT_TYPE.ROOT)
					{
						MLRootTag mlRoot = (MLRootTag)tag;
						
						// Without an event object, as on the TURN_END path, no child can be
						// chosen, so the error below logs index -1.
						MLTempTag mlTemp = gEventObject == null ? null : mlRoot.GetLowObject(gEventObject.transform.GetSiblingIndex());
						int iIndex = gEventObject == null ? -1 : gEventObject.transform.GetSiblingIndex();
						if(mlTemp == null)
						{
							Debug.LogError(string.Format("Navigation Error : MLRootTag do not have that child index. index {0}",iIndex));
						}
						else
						{
							mlTemp.OnPicking();
							mlTemp.AddDialogEvent(tempData._BubbleEvent, eventNaviNextStep);
							
							return mlTemp;
						}
					}
				}
				
				break;
			case Info_Dialog.EDIALOG_TYPE.EXPLAIN:
			case Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK:
				MLObjectTag tag_2 = null;
				
				if(step._pickingObjectPID == 0)
					return null;
				
				MLObjectTagManager.instance.GetObjectTag(step._pickingObjectPID, ref tag_2);
				
				if(tag_2 == null)
				{
					Debug.LogError(string.Format("EventSysManager NavigationSystem Error : can't find MLObjectTag. objectPID {0}", step._pickingObjectPID));
				}
				else
				{
					// No OnPicking or dialog event is attached here, because the click or explain
					// dialog's own callback advances the step.
					if(tag_2.GetObjectType() == MLObjectTag.ETAG_OBJECT_TYPE.BUTTON)
					{
						return tag_2;
					}
					else if(tag_2.GetObjectType() == MLObjectTag.ETAG_OBJECT_TYPE.ROOT)
					{
						MLRootTag mlRoot = (MLRootTag)tag_2;
						
						MLTempTag mlTemp = mlRoot.GetLowObject(gEventObject.transform.GetSiblingIndex());
						int iIndex = gEventObject.transform.GetSiblingIndex();
						if(mlTemp == null)
						{
							Debug.LogError(string.Format("Navigation Error : MLRootTag do not have that child index. index {0}",iIndex));
						}
						else
						{
							return mlTemp;
						}
					}
				}
				
				break;
			}
		}

		return null;
	}

	/// <summary>
	/// Lets the base class choose the in-game step list in IsExistStepData.
	/// </summary>
	public override Info_NavigationData.ENAVIGATION_TYPE GetNaviType()
	{
		return Info_NavigationData.ENAVIGATION_TYPE.INGAME;
	}
}
