/*
 * Runs lobby navigation, where each step waits until its panel is current, no semi panel is open
 * and its condition has been reported. Other lobby code reports conditions through OnCondition,
 * which stores a per-type object index in dicCondition and then retries the current step or starts
 * a queued navigation; CheckLocation does the same retry after location changes. A played step
 * consumes its condition, resolves its target (a button tag, a root tag's child picked by index,
 * or a directly supplied object) and opens its dialog. The dialog's click or the tag's event then
 * calls NextStep.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LobbyNaviSystem : NavigationSystem {

	Info_NavigationData infoNavi;
	/// <summary>
	/// Maps each reported condition type to the object index reported with it. PlayStep removes an
	/// entry when its step plays, and GetObjectTag reads it to choose a root tag's child.
	/// </summary>
	Dictionary<Info_NavigationData.ECONDITION_LOBBY_TYPE, int> dicCondition;

	public LobbyNaviSystem()
	{
		// Cached at construction, so Info_Manager must exist before this system is created.
		infoNavi = Info_Manager.instance.Navigation;
		onNaviQueue = new SortedDictionary<int, Info_NavigationData.NavigationMasterData>();
		dicCondition = new Dictionary<Info_NavigationData.ECONDITION_LOBBY_TYPE, int>();
	}

	/// <summary>
	/// Casts whatever navigation EventSysManager holds, so this works only while the lobby system
	/// is the active one; otherwise the cast throws InvalidCastException.
	/// </summary>
	public static LobbyNaviSystem current
	{
		get
		{
			return (LobbyNaviSystem)EventSysManager.instance.mNavigation;
		}
	}

	/// <summary>
	/// Drops every pending condition, so a waiting step needs a fresh OnCondition.
	/// </summary>
	public void ClearConditionData()
	{
		dicCondition.Clear();
	}

	protected override void SetNavigationStepData()
	{
		currentLobbyStepData = new List<Info_NavigationData.LobbyNaviData>();
		infoNavi.GetLobbyNaviData(currentNavi._pid, out currentLobbyStepData);
		lstCompleteStep = new List<int>();
	}

	/// <summary>
	/// On top of the shared checks, step 0's location must match. If step 0's condition is not
	/// NOTHING, it must already be reported. A navigation whose first step waits on an unreported
	/// condition is not queued until OnCondition adds it.
	/// </summary>
	public override bool IsPlayNavigation(Info_NavigationData.NavigationMasterData navi)
	{
		if(infoNavi.IsClearedNavi(navi._pid))
		{
			Debug.Log(string.Format("Navagation Sysyem : PlayCheck. This navi is cleared. pid {0}", navi._pid));
			return false;
		}

		if(infoNavi.CheckNavigationScene(navi) == false)
		{
			Debug.Log(string.Format("Navagation Sysyem : PlayCheck. This navi is different Scene. pid {0}", navi._pid));
			return false;
		}

		if (infoNavi.CheckNaviCondition(navi) == false)
		{
			Debug.Log(string.Format("Navagation Sysyem : PlayCheck. This navi not match condition. pid {0}", navi._pid));
			return false;
		}

		if (infoNavi.CheckNavigationLobbyLocation(navi, 0) == false)
		{
			Debug.Log(string.Format("Navagation Sysyem : PlayCheck. This navi not match location. pid {0}", navi._pid));
			return false;
		}

		Info_NavigationData.LobbyNaviData data = null;
		infoNavi.GetLobbyNaviData_At(navi._pid, 0, out data);

		if(data._Condition != Info_NavigationData.ECONDITION_LOBBY_TYPE.NOTHING)
		{
			if(dicCondition.ContainsKey(data._Condition) == false)
				return false;
		}

		return true;
	}

	protected override void PlayStep()
	{
		// Rows are matched by _step value; a step number with no row ends the navigation.
		int step = currentLobbyStepData.FindIndex(item => item._step == iCurrentStep);

		if(step == -1)
		{
			Debug.Log(string.Format("Navigation System : Off navi PID {0}", currentNavi._pid));
			OffNavigation();
		}
		else
		{
			// A location mismatch returns without ending navigation; CheckLocation or OnCondition
			// retries the step later.
			if(infoNavi.CheckNavigationLobbyLocation(currentNavi, iCurrentStep) == false)
			{
				Debug.Log(string.Format("Navigation System : Waiting navi PID {0}, Step {1}. because panel diffrent", currentNavi._pid, iCurrentStep));
				return ;
			}

			var data = currentLobbyStepData[step];

			if(data._Location == PanelManager.instance.GetNowPanel()
				&& PanelManager.instance.IsActiveSemiPanel() == false)
			{
				// OPEN_HELP steps only run their direction and then end the navigation, without a
				// dialog.
				if(currentLobbyStepData[step]._Direct == Info_NavigationData.ELOBBY_DIRECT_TYPE.OPEN_HELP)
				{
					NaviDirection();
					OffNavigation();

					return;
				}
				
				if(CheckCondition(data._Condition))
				{
					NaviDirection();
					
					// The tag is resolved before the dialog because the bubble and effect dialogs
					// need its transform. Recording it lets ClearUsedTag clear its events when
					// navigation ends.
					MLTag mTag = GetObjectTag(data);
					lstUsedTag.Add(mTag);
					OpenDialog(currentLobbyStepData[step], mTag);
					
					// Consuming the condition means a later step needing the same type waits for a
					// new report.
					dicCondition.Remove(data._Condition);
					// Marking the step complete stops OnCondition from replaying it while its
					// dialog is open.
					lstCompleteStep.Add(iCurrentStep);
					
					Debug.Log(string.Format("Navigation System : Play navi PID {0}, Step {1}", data._pid, data._step));
				}
				else
				{
					Debug.Log(string.Format("Navigation System : Waiting navi PID {0}, Step {1}. because not on condition", currentNavi._pid, iCurrentStep));
				}
			}
			else
			{
				Debug.Log(string.Format("Navigation System : Waiting navi PID {0}, Step {1}. because active other popup.", currentNavi._pid, iCurrentStep));
			}
		}
	}

	/// <summary>
	/// Unlike the in-game version, there is no pause to lift and used tags are not cleared here;
	/// they stay listed until navigation ends.
	/// </summary>
	public override void NextStep()
	{
		DialogManager.instance.CloseDialog();

		Debug.Log(string.Format("Navigation System : On Next step. current step {0}, next step {1}", iCurrentStep, iCurrentStep + 1));

		iPrevStep = iCurrentStep;
		iCurrentStep ++;
		PlayStep();
	}

	/// <summary>
	/// Open failures call ForcedOffNavi directly, so this path sends no LAST_NAVI completion. A
	/// null tag for bubble or effect types logs a warning and returns without opening anything or
	/// ending navigation.
	/// </summary>
	protected override void OpenDialog(Info_NavigationData.NaviData step, MLTag tagObject)
	{
		Info_Dialog.DialogTemplateData tempData = new Info_Dialog.DialogTemplateData();
		if(Info_Manager.instance.Dialog.GetDialogTemplateData(step._dialogTemplatePID, ref tempData))
		{
			switch(tempData._type){
			case Info_Dialog.EDIALOG_TYPE.NORMAL:

				DialogManager.onClickDialog func = null;
				func = new DialogManager.onClickDialog(delegate() {
					NextStep();
				});

				if(DialogManager.instance.OpenNormalDialog(tempData, func) == false)
				{
					ForcedOffNavi();
				}
				break;
			case Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON:
				
				if(tagObject == null)
				{
					Debug.LogWarning("Tag Error!!");
					return ;
				}

				if(DialogManager.instance.OpenBubbleDialog_Button(tempData, tagObject.transform, tagObject.GetSize()) == false)
				{
					ForcedOffNavi();
				}
				break;
				
			case Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK:
				
				DialogManager.onClickDialog func_2 = null;
				func_2 = new DialogManager.onClickDialog(delegate() {
					NextStep();
				});
				
				if(tagObject == null)
				{
					Debug.LogWarning("Tag Error!!");
					return ;
				}

				if(DialogManager.instance.OpenBubbleDialog_Click(tempData, tagObject.transform,tagObject.GetSize(), func_2) == false)
				{
					ForcedOffNavi();
				}
				break;
				
			case Info_Dialog.EDIALOG_TYPE.EFFECT_ONLY:
				
				if(tagObject == null)
				{
					Debug.LogWarning("Tag Error!!");
					return ;
				}

				if(DialogManager.instance.OnEffectOnly(tempData, tagObject.transform) == false)
				{
					ForcedOffNavi();
				}
				break;
			case Info_Dialog.EDIALOG_TYPE.EXPLAIN:
				
				DialogManager.onClickDialog func_3 = null;
				func_3 = new DialogManager.onClickDialog(delegate() {
					NextStep();
				});

				if(tagObject == null)
				{
					if(DialogManager.instance.OpenExplainDialog(tempData, Vector3.zero, func_3) == false)
					{
						ForcedOffNavi();
					}
				}
				else
				{
					if(DialogManager.instance.OpenExplainDialog(tempData, tagObject.GetWorldPosition(), func_3) == false)
					{
						ForcedOffNavi();
					}
				}
				break;
			}
		}
	}

	public override void NaviDirection()
	{
		// Reads the row at list position iCurrentStep. A target is resolved only for
		// MOVE_HOMEPANEL with a picking PID other than -1, and its world position (else zero) goes
		// to OnLobbyNaviDirect along with the row by ref.
		var data = currentLobbyStepData[iCurrentStep];
		
		MLTag tag = null;
		if(data._pickingObjectPID != -1 && data._Direct == Info_NavigationData.ELOBBY_DIRECT_TYPE.MOVE_HOMEPANEL)
		{
			tag = GetObjectTag(data);
		}
		Vector3 vDir = Vector3.zero;
		if(tag != null)
		{
			vDir = tag.GetWorldPosition();
		}
		infoNavi.OnLobbyNaviDirect(ref data, vDir);
	}

	/// <summary>
	/// Retries the current step if a navigation is loaded; otherwise queues eligible navigations
	/// and starts the lowest-PID one.
	/// </summary>
	public void CheckLocation()
	{
		if(haveNaviData)
		{
			PlayStep();
		}
		else
		{
			if(CheckActiveNavagation())
			{
				OnNavigation();
			}
		}
	}

	/// <summary>
	/// Adds or overwrites the index for the type: OnCondition(X, 4) followed by OnCondition(X, 7)
	/// leaves 7. It then replays the current step unless that step is already complete, or, with no
	/// navigation loaded, tries to start one.
	/// </summary>
	public void OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE type, int objectIndex)
	{
		Debug.Log(string.Format("Navigation System : On condition {0}. current step {1}, prev step {2}", type, iCurrentStep, iPrevStep));

		if(dicCondition.ContainsKey(type) == false)
		{
			dicCondition.Add(type,objectIndex);
		}
		else
		{
			dicCondition[type] = objectIndex;
		}

		if(haveNaviData)
		{
			if(lstCompleteStep.Contains(iCurrentStep) == false)
			{
				Debug.Log(string.Format("Navigation System : On condition. play navi step.", type, iCurrentStep, iPrevStep));

				PlayStep();
			}
			else
			{
				Debug.Log(string.Format("Navigation System : On condition. But this step is contains complete ", type, iCurrentStep, iPrevStep));
			}
		}
		else
		{
			Debug.Log(string.Format("Navigation System : On condition. do not have play navigation data", type, iCurrentStep, iPrevStep));

			if(CheckActiveNavagation())
			{
				OnNavigation();
			}
		}
	}

	public bool CheckCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE type)
	{
		// NOTHING means the step has no condition and may always play.
		if(type == Info_NavigationData.ECONDITION_LOBBY_TYPE.NOTHING)
			return true;

		return dicCondition.ContainsKey(type);
	}

	/// <summary>
	/// Scans from list position iCurrentStep to the end, so it reports whether the current or any
	/// later row waits on this type.
	/// </summary>
	public bool CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE type)
	{
		if(currentLobbyStepData != null)
		{
			for(int i = iCurrentStep; i < currentLobbyStepData.Count; ++i)
			{
				if(currentLobbyStepData[i]._Condition == type)
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// PID -1 takes the direct object from Info_NavigationData and wraps it in a temp tag.
	/// Otherwise a BUTTON tag is used as is, and a ROOT tag yields the child at
	/// _PickingObjectIndex, or, when that is -1, at the index stored for the step's condition. A
	/// condition reported with index 2 selects child 2. NORMAL and any failure return null.
	/// </summary>
	MLTag GetObjectTag(Info_NavigationData.LobbyNaviData step)
	{
		Info_Dialog.DialogTemplateData tempData = new Info_Dialog.DialogTemplateData();
		MLTag newMlTag = null;
		if(Info_Manager.instance.Dialog.GetDialogTemplateData(step._dialogTemplatePID, ref tempData))
		{
			switch(tempData._type){
			case Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON:
			case Info_Dialog.EDIALOG_TYPE.EFFECT_ONLY:
			case Info_Dialog.EDIALOG_TYPE.EXPLAIN:
			case Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK:
				
				MLTag.delEvent eventNaviNextStep = delegate(MLTag eventObject) {
					NextStep();
				};
				
				if(step._pickingObjectPID == -1)
				{
					GameObject gTarget = null;
					if(Info_Manager.instance.Navigation.TryGetDirectObject(out gTarget))
					{
						MLTempTag tempTag = MLTempTag.AddTempTag(gTarget);
						
						newMlTag = tempTag;
					}
					else
					{
						Debug.LogWarning(string.Format("Info_NavigationData Error : Can't find direct object. naviPID {0}, step {1}", step._pid, step._step));
						return null;
					}
				}
				else
				{
					MLObjectTag tag = null;
					MLObjectTagManager.instance.GetObjectTag(step._pickingObjectPID, ref tag);
					
					if(tag == null)
					{
						Debug.LogError(string.Format("NavigationSystem Error : Not have _pickingObjectPID {0}.", step._pickingObjectPID));
						return null;
					}
					else
					{
						// Tag types other than BUTTON and ROOT leave newMlTag null.
						switch(tag.GetObjectType())
						{
						case MLObjectTag.ETAG_OBJECT_TYPE.BUTTON:
							{
								newMlTag = tag;
								break;
							}
						case MLObjectTag.ETAG_OBJECT_TYPE.ROOT:
							{
								int iChildIndex = step._PickingObjectIndex;
								if(iChildIndex == -1)
								{
									if(dicCondition.ContainsKey(step._Condition) == false)
									{
										Debug.LogError(string.Format("NavigationSystem Error : Not have _pickingObjectPID {0}.", step._pickingObjectPID));
										return null;
									}
									iChildIndex = dicCondition[step._Condition];
								}

								MLRootTag mlRoot = (MLRootTag)tag;
								
								newMlTag = mlRoot.GetLowObject(iChildIndex);
								if(newMlTag == null)
								{
									Debug.LogError(string.Format("Navigation Error : MLRootTag do not have that child index. index {0}",step._PickingObjectIndex));
									return null;
								}
								
								break;
							}
						}
					}

				}


				// EXPLAIN and BUBBLE_CLICK advance through their dialog callbacks, so only the
				// button and effect types are picked and wired to NextStep through the bubble
				// event.
				if(tempData._type != Info_Dialog.EDIALOG_TYPE.EXPLAIN 
	               && tempData._type != Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK)
				{
					newMlTag.OnPicking();
					newMlTag.AddDialogEvent(tempData._BubbleEvent, eventNaviNextStep);
				}
				
				
			
				break;
			}
		}

		return newMlTag;
	}

	public override Info_NavigationData.ENAVIGATION_TYPE GetNaviType()
	{
		return Info_NavigationData.ENAVIGATION_TYPE.LOBBY_NAVI;
	}
}
