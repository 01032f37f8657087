/*
 * Loads a table of scenarios keyed by PID and plays each one as a chain of in-game dialogs. Each
 * Scenario_Data holds numbered Scenario_Step entries, and each step pairs a dialog template with
 * an in-game condition. Scenario_Player takes a scenario's step enumerator in SetScenario, and
 * then AddScenarioEvent and ScenarioEvent call each other in turn. A step is registered with
 * EventSysManager under its condition byte, its dialog opens when that event fires, and closing
 * the dialog queues the next step. Steps that share a condition with the step before them play
 * back to back while the game stays paused.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class Info_Scenario : InfoType
{
    public class Scenario_Player
    {
        Scenario_Data scenarioData;
        /// <summary>
        /// Kept in a field because the dictionary enumerator is a struct. MoveNext in
        /// AddScenarioEvent advances this copy, and ScenarioEvent later reads Current from it, so
        /// both must see the same position.
        /// </summary>
        Dictionary<int, Scenario_Step>.Enumerator itr_Step;
        public Scenario_Player()
        {

        }

        public void Dispose()
        {
            scenarioData = null;
        }

        /// <summary>
        /// Returns false for a cleared stage. Otherwise it returns true only when the stage names a
        /// nonzero scenario PID that the table holds.
        /// </summary>
        public bool CheckScenario(Info_Map.Master_Stage stage)
        {
            if(MonoSingleton<Info_Manager>.instance.Map.IsClearStage(stage.GameMode, stage.iPID))
                return false;

            return stage.iScenario_PID != 0 && MonoSingleton<Info_Manager>.instance.Scenario.ExistScenario(stage.iScenario_PID);
        }

        /// <summary>
        /// If the PID is missing, nothing starts and the failed lookup leaves scenarioData null.
        /// Otherwise a fresh enumerator, positioned before the first step, is taken and the first
        /// step is queued.
        /// </summary>
        public void SetScenario(int iScenarioPID)
        {
            if (!MonoSingleton<Info_Manager>.instance.Scenario.TryGetScenarioData(iScenarioPID, out scenarioData))
                return;

            itr_Step = scenarioData.itr_Step;

            AddScenarioEvent();
        }


        /// <summary>
        /// The step argument is not read. ScenarioEvent takes its step from itr_Step when it fires,
        /// so the enumerator must not move before then.
        /// </summary>
        EventSysManager.EventData MakeScenarioEvent(Info_Scenario.Scenario_Step step)
        {
            EventSysManager.EventData eventData = new EventSysManager.EventData(ScenarioEvent);

            return eventData;
        }

        /// <summary>
        /// Runs for the step at itr_Step.Current. It is called either as the registered event
        /// callback or directly with null from AddScenarioEvent, and eventData is not read.
        /// </summary>
        void ScenarioEvent(EventSysManager.EventData eventData)
        {
            MonoSingleton<DialogManager>.instance.CloseDialog();

            Debug.LogFormat("Scenario Log : On scenario {0}, condition {1}", itr_Step.Current.Key, itr_Step.Current.Value.eCondition);

            MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OnPause();

            Info_Dialog.DialogTemplateData dialogData = itr_Step.Current.Value.dialogData;

            switch (dialogData._type)
            {
                case Info_Dialog.EDIALOG_TYPE.NORMAL:
                    MonoSingleton<DialogManager>.instance.OpenNormalDialog(dialogData, () =>
                    {
                        // Example: steps 0 and 1 share condition A, and step 2 has condition B.
                        // Closing step 0's dialog finds the same condition, so the pause stays and
                        // step 1 plays at once. Closing step 1's dialog finds B, so the game
                        // resumes and step 2 waits for its event.
                        Info_Scenario.Scenario_Step nextStep = null;
                        if (scenarioData.TryGetNextStep(itr_Step.Current.Value.iStep, out nextStep))
                        {
                            if (nextStep.eCondition != itr_Step.Current.Value.eCondition)
                            {
                                MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OffPause();
                                MonoSingleton<DialogManager>.instance.CloseDialog();
                            }
                        }

                        AddScenarioEvent();
                    });
                    break;
                // Only NORMAL dialogs are played. Any other type logs an error and queues no
                // further step.
                default:
                    Debug.LogError("Scenario Play Error : 현재 시나리오는 NORMAL타입의 다이얼로그만 사용합니다.");
                    break;
            }

        }

        /// <summary>
        /// Advances the shared enumerator by one step. A step other than 0 whose previous step has
        /// the same condition plays at once. When the enumerator runs out, the scenario ends: the
        /// data is dropped, the game resumes and the dialog closes.
        /// </summary>
        void AddScenarioEvent()
        {
            if (itr_Step.MoveNext())
            {

                Scenario_Step nextStep = itr_Step.Current.Value;

                if (nextStep.iStep != 0)
                {
                    Scenario_Step prevStep = null;
                    scenarioData.TryGetPrevStep(nextStep.iStep, out prevStep);
                    if (prevStep != null && prevStep.eCondition == nextStep.eCondition)
                    {
                        ScenarioEvent(null);
                        return;
                    }
                }

                Debug.LogFormat("Scenario Log : Add scenario Event {0}, condition {1}", itr_Step.Current.Key, itr_Step.Current.Value.eCondition);

                MonoSingleton<EventSysManager>.instance.inGameEvent.AddEventData((byte)nextStep.eCondition, MakeScenarioEvent(nextStep));
            }
            else
            {
                scenarioData = null;

                MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OffPause();
                MonoSingleton<DialogManager>.instance.CloseDialog();
            }
        }
    }


    const string c_ScenarioTableName = "Scenario_Table";

    /// <summary>
    /// Maps each scenario PID to its data. It is filled by Data_Init and must be loaded before any
    /// lookup.
    /// </summary>
    Dictionary<int, Scenario_Data> dicScenarioData;

    public Info_Scenario()
    {

    }

    public override void Data_Init()
    {
        Load_Scenario_Table();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicScenarioData);
    }


    void Load_Scenario_Table()
    {
        string strFileName = c_ScenarioTableName;

        dicScenarioData = LoadFile<Dictionary<int, Scenario_Data>>(strFileName);

        Debug.Log("Scenario_Table Load Complete");
    }


    /// <summary>
    /// For a missing PID, this logs an error and leaves data null.
    /// </summary>
    public bool TryGetScenarioData(int iPID, out Scenario_Data data)
    {
        if(!dicScenarioData.TryGetValue(iPID, out data))
        {
            Debug.LogError(string.Format("Info_Scenario Error : Failed get scenario data. pid {0}", iPID) );
            return false;
        }

        return true;
    }

    public bool ExistScenario(int iScenrioPID)
    {
        return dicScenarioData.ContainsKey(iScenrioPID);
    }

    [System.Serializable]
    public class Scenario_Data
    {
        public readonly int iPID;

        Dictionary<int, Scenario_Step> dicStep;

        /// <summary>
        /// -1 means not computed yet. LastStep keeps the last key reached in enumeration order. For
        /// an empty dictionary it stays -1, so the scan repeats on every read.
        /// </summary>
        int cachingLastStep = -1;
        public int LastStep
        {
            get
            {
                if (cachingLastStep == -1)
                {
                    Dictionary<int, Scenario_Step>.Enumerator itr = dicStep.GetEnumerator();
                    while (itr.MoveNext())
                    {
                        cachingLastStep = itr.Current.Key;
                    }
                }

                return cachingLastStep;
            }
        }

        /// <summary>
        /// Each read returns a new enumerator, positioned before the first step.
        /// </summary>
        public Dictionary<int, Scenario_Step>.Enumerator itr_Step
        {
            get { return dicStep.GetEnumerator(); }
        }

        public Scenario_Data(int pid)
        {
            iPID = pid;
            dicStep = new Dictionary<int, Scenario_Step>();
        }


        /// <summary>
        /// A repeated step number is logged, and the first entry is kept.
        /// </summary>
        public void AddStep(int step, int dialogPID, byte byCondition)
        {
            if (dicStep != null)
            {
                Scenario_Step tempStep = new Scenario_Step(step, dialogPID, byCondition);

                if (!dicStep.ContainsKey(step))
                {
                    dicStep.Add(tempStep.iStep, tempStep);
                }
                else
                {
                    Debug.LogError(string.Format("Info_Scenario Error : Contained Step!!. scenario_pid {0}, step {1}", iPID, step));
                }
            }
        }

        public bool TryGetStep(int iStep, out Scenario_Step step)
        {
            return dicStep.TryGetValue(iStep, out step);
        }

        public bool TryGetStepDialog(int iStep, ref Info_Dialog.DialogTemplateData dialog)
        {
            if (dicStep.ContainsKey(iStep))
            {
                dialog = dicStep[iStep].dialogData;
                return true;
            }

            return false;
        }

        public Info_NavigationData.ECONDITION_INGAME_TYPE GetStepCondition(int iStep)
        {
            if (dicStep.ContainsKey(iStep))
            {
                return dicStep[iStep].eCondition;
            }

            return Info_NavigationData.ECONDITION_INGAME_TYPE.NONE;
        }


        /// <summary>
        /// Looks up exactly iStep + 1, so a gap in the numbering ends the chain. With steps 3 and
        /// 5, step 3 has no next step.
        /// </summary>
        public bool TryGetNextStep(int iStep, out Scenario_Step step)
        {
            if (dicStep.ContainsKey(iStep + 1))
                return dicStep.TryGetValue(iStep + 1, out step);

            step = null;

            return false;
        }

        public bool TryGetPrevStep(int iStep, out Scenario_Step step)
        {
            if (dicStep.ContainsKey(iStep - 1))
                return dicStep.TryGetValue(iStep - 1, out step);

            step = null;

            return false;
        }
    }

    [System.Serializable]
    public class Scenario_Step
    {
        readonly int iDialogTemplatePID;

        public readonly int iStep;
        public readonly Info_NavigationData.ECONDITION_INGAME_TYPE eCondition;

        Info_Dialog.DialogTemplateData cachingDialogData;

        public Scenario_Step(int step, int dialogPID, byte byCondition)
        {
            iStep = step;
            iDialogTemplatePID = dialogPID;

            // The table stores the condition as a byte, which is cast straight to the enum;
            // AddScenarioEvent casts it back to register the event.
            eCondition = (Info_NavigationData.ECONDITION_INGAME_TYPE)byCondition;
        }


        /// <summary>
        /// The dialog data is fetched on first read and cached. If the lookup leaves it null, each
        /// later read tries again.
        /// </summary>
        public Info_Dialog.DialogTemplateData dialogData
        {
            get
            {
                if(cachingDialogData == null)
                    MonoSingleton<Info_Manager>.instance.Dialog.GetDialogTemplateData(iDialogTemplatePID, ref cachingDialogData);

                return cachingDialogData;
            }
        }
    }
}
