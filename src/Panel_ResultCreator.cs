/*
 * Picks the result panel type for the current mode, loads its prefab in the constructor, and
 * instantiates it on demand. Create checks tutorial, arena and raid in that order and falls back
 * to the default panel.
 */
using UnityEngine;

public abstract class Panel_ResultCreator
{
	private GameObject _prefabResult;

	protected abstract Panel_Result getResultPanel(GameObject goPanel);

	public Panel_ResultCreator(string filename)
	{
		string path = $"Prefab/UI/InGame/Panel/{filename}";
		_prefabResult = (SR_Global.Resource_Load(path, true) as GameObject);
	}

	public static Panel_ResultCreator Create()
	{
		if (Info_NavigationData.IsTutorialStage)
		{
			return new Panel_ResultCreatorT<Panel_TutorialResult>("Panel_TutorialResult");
		}
		if (MonoSingleton<Info_Manager>.instance.Map.Check_ArenaMode(bCheckInGame: false))
		{
			return new Panel_ResultCreatorT<Panel_ArenaResult>("Panel_ArenaResult");
		}
		if (MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.RAID, true))
		{
			return new Panel_ResultCreatorT<Panel_RaidResult>("Panel_RaidResult");
		}
		return new Panel_ResultCreatorT<Panel_DefaultResult>("Panel_DefaultResult");
	}

	public virtual void CleanUp()
	{
		_prefabResult = null;
	}

	public Panel_Result CreateResultPanel(GameObject goParent)
	{
		Panel_Result panel_Result = null;
		// Returns null when the prefab failed to load.
		if (null != _prefabResult)
		{
			GameObject gameObject = NGUITools.AddChild(goParent, _prefabResult);
			panel_Result = getResultPanel(gameObject);
			// Depth and sort order are adjusted only when the parent has a UIPanel.
			UIPanel component = goParent.GetComponent<UIPanel>();
			if (null != component)
			{
				Util.AdjustPanelDepthAndSortOrderBaseOnRootPanel(gameObject, component);
			}
			// The panel is created hidden; Panel_Result.Open shows it.
			gameObject.SetActive(false);
		}
		return panel_Result;
	}
}
