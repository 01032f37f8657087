using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The lines, and the errors and exceptions, logged on the test's thread while it runs (the engine logs lifecycle faults
// rather than throwing them).
sealed class CaughtLogs : IDisposable
{
	public readonly List<string> errors = new List<string>();
	public readonly List<string> lines = new List<string>();
	readonly int thread = Environment.CurrentManagedThreadId;

	public CaughtLogs()
	{
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (Environment.CurrentManagedThreadId != thread)
		{
			return;
		}
		lines.Add(condition);
		if (type == LogType.Error || type == LogType.Exception)
		{
			errors.Add(condition);
		}
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
	}
}

// The effect and skill editor scene and the editor tools, each on the GameObject its scene gives it.
[Collection("Engine")]
public class ToolsJobTests : EngineTests
{
	// The editor scene, started as the host's --scene starts it: its manager loads the data and sets up every battle
	// manager from Awake (the scene leaves its in-game UI unassigned), and its inspector finds the "EffectEdit" object.
	[Fact]
	public void EffectEditSceneSetsUpTheManagers()
	{
		UnityEngine.Engine.Reset();
		using (CaughtLogs logs = new CaughtLogs())
		{
			Boot.Start("EffectEdit");
			UnityEngine.Engine.Step();
			Assert.Equal(new string[0], logs.errors);
			Assert.NotNull(MonoSingleton<SkillTableInspectorProcess>.instance.EffectEdit);
			Assert.False(MonoSingleton<WeaponManager>.instance.enabled);
			Assert.NotEqual("Login1", MonoSingleton<Info_Manager>.instance.String.GetString("Login1"));
		}
	}

	// The inspector finds the "EffectEdit" object; chain data loaded from its source registers with it, and starting the
	// skill attaches the editor component the chain type asks for.
	[Fact]
	public void SkillInspectorLoadsChainDataAndAttachesTheChainSkill()
	{
		UnityEngine.Engine.Reset();
		using (CaughtLogs logs = new CaughtLogs())
		{
			SkillTable_Data edit = UnityEngine.Engine.NewPlaceholder("EffectEdit").AddComponent<SkillTable_Data>();
			SkillTableInspectorProcess inspector = UnityEngine.Engine.NewPlaceholder("SkillTableInspectorProcess").AddComponent<SkillTableInspectorProcess>();
			inspector.EffectEditChangeCreateType(SkillTable_Data.eSKILL_CREATE_TYPE.RANGE);
			edit._eRangeType_ = Info_Skill.eSKILL_RANGE_TYPE.CHAIN;

			ChainTableData source = new GameObject("ChainSource").AddComponent<ChainTableData>();
			source.eChainType = Info_Skill.eSkill_Chain_Type.CHAIN_MOVE_COUNT;
			source.iHitCount = 3;
			ChainTableData chain = new GameObject("Chain").AddComponent<ChainTableData>();
			chain.goLoadChainTableData = source.gameObject;
			chain.LoadChainTableData();
			edit.EE_Start_FromEffectEditor();

			Assert.Empty(logs.errors);
			Assert.Equal(SkillTable_Data.eSKILL_CREATE_TYPE.RANGE, edit.eSkillCreateType);
			Assert.Same(chain.gameObject, edit._goChainTableData_);
			Assert.Equal(3, chain.iHitCount);
			Assert.IsType<EE_SkillChainCount>(edit._skillBase_);
			Assert.Equal(typeof(EE_Weapon_Chain), edit.GetSkillType());
		}
	}

	// Tags saved to the CSV load back; a refresh rewrites one row and a removal drops one. A tag woken from its scene
	// registers under its PID, and its click handler fires once.
	[Fact]
	public void ObjectTagsRoundTripTheCsvAndRegisterByPid()
	{
		UnityEngine.Engine.Reset();
		string dir = Application.dataPath + "/00_Resource_RawData/Resource/Tables/";
		Directory.CreateDirectory(dir);
		try
		{
			Dictionary<int, MLObjectTag.ObjectData> dic = new Dictionary<int, MLObjectTag.ObjectData>();
			for (int pid = 1; pid <= 2; pid++)
			{
				MLObjectTag.ObjectData d = new MLObjectTag.ObjectData();
				d.SetObjectData(pid, MLObjectTag.ETAG_OBJECT_TYPE.BUTTON, "tag" + pid, "Button" + pid, "2017-01-01", "desc", new Vector2(100, 40));
				dic.Add(pid, d);
			}
			MLObjectTag.SaveData(ref dic);
			MLObjectTag.ObjectData changed = new MLObjectTag.ObjectData();
			changed.SetObjectData(2, MLObjectTag.ETAG_OBJECT_TYPE.ROOT, "root", "Root", "2017-01-02", "changed", new Vector2(50, 60));
			MLObjectTag.RefreshData(changed);
			MLObjectTag.RemoveThisObjectData(1);

			Dictionary<int, MLObjectTag.ObjectData> loaded = null;
			Assert.True(MLObjectTag.LoadData(ref loaded));
			Assert.Equal(new[] { 2 }, loaded.Keys);
			Assert.Equal("root", loaded[2].strLabel);
			Assert.Equal(MLObjectTag.ETAG_OBJECT_TYPE.ROOT, loaded[2].objectType);
			Assert.Equal(new Vector2(50, 60), loaded[2].rectSize);

			GameObject go = UnityEngine.Engine.NewPlaceholder("Root");
			go.SetActive(false);
			MLObjectTag.AddObjectTag(go, loaded[2]);
			go.SetActive(true);
			MLObjectTag found = null;
			Assert.True(MonoSingleton<MLObjectTagManager>.instance.GetObjectTag(2, ref found));
			Assert.IsType<MLRootTag>(found);

			int clicks = 0;
			found.AddClickEvent(tag => clicks++);
			go.SendMessage("OnClick");
			go.SendMessage("OnClick");
			Assert.Equal(1, clicks);
			Assert.Equal(8, go.layer);
		}
		finally
		{
			Directory.Delete(Application.dataPath + "/00_Resource_RawData", true);
		}
	}

	// Sprites whose atlas is gone, or lacks their sprite, are found under the prefab and relinked to an atlas that has it.
	[Fact]
	public void MissingAtlasSpritesAreRelinked()
	{
		UnityEngine.Engine.Reset();
		UIAtlas atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
		atlas.spriteList.Add(new UISpriteData { name = "icon" });
		GameObject prefab = new GameObject("Prefab");
		UISprite lost = new GameObject("Lost").AddComponent<UISprite>();
		lost.transform.parent = prefab.transform;
		lost.spriteName = "icon";
		UISprite unknown = new GameObject("Unknown").AddComponent<UISprite>();
		unknown.transform.parent = prefab.transform;
		unknown.spriteName = "nowhere";

		FindAtlasMissingUISprite.FindMissingAtlasUISprite finder = new FindAtlasMissingUISprite.FindMissingAtlasUISprite();
		finder.AddCheckAtlas(atlas);
		finder.AddTransform(prefab.transform);
		finder.FindMissingAtlasObject();
		finder.FillUISpriteAtlas();

		Assert.Equal(2, finder.GetMissingAtlasObjectCount());
		Assert.Equal(1, finder.GetLastFillResultCount());
		Assert.Same(atlas, lost.atlas);
		Assert.Null(unknown.atlas);
	}

	// The sample script encrypts a text on Start and logs it decrypted back.
	[Fact]
	public void ScriptSampleRoundTripsItsTextOnStart()
	{
		UnityEngine.Engine.Reset();
		using (CaughtLogs logs = new CaughtLogs())
		{
			UnityEngine.Engine.NewPlaceholder("ScriptSample").AddComponent<ObvaTro.ScriptSample>();
			UnityEngine.Engine.Step();
			Assert.Empty(logs.errors);
			Assert.Contains("decText = I love you... ", logs.lines);
		}
	}
}
