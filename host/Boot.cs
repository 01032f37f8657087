// The engine's part of the start: the first scene's objects, each scene's root script on load, and the frame loop.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Boot
{
	// The scenes in build order: a scene's buildIndex is its place here (GameManager.eScene_Type; EmptyScene last).
	public static readonly string[] Scenes = { "SR_Start", "SR_Title", "SR_Login", "SR_Prologue", "SR_SummonerSelect", "SR_Lobby", "SR_Loading", "SR_Game", "EmptyScene" };

	// The names of the scenes loaded so far, in order.
	public static readonly List<string> Loaded = new List<string>();

	// The script at the root of each scene (SR_Game has none: GameManager.OnLevelWasLoaded sets the battle up; the
	// prologue's comes with its view, Resources/Scenes/SR_Prologue).
	static readonly Dictionary<string, Type> RootScripts = new Dictionary<string, Type>
	{
		{ "SR_Title", typeof(Scene_Title) },
		{ "SR_Login", typeof(Scene_Login) },
		{ "SR_SummonerSelect", typeof(UI_SummonerSelect) },
		{ "SR_Loading", typeof(Scene_Loading) },
		{ "SR_Lobby", typeof(Scene_Lobby) }
	};

	// Asks for the first scene (or another one of the scenes, or the effect editor's "EffectEdit"); it is loaded, and its
	// objects built, on the first frame.
	public static void Start(string first = "SR_Start")
	{
		Loaded.Clear();
		SceneManager.buildScenes.Clear();
		SceneManager.buildScenes.AddRange(Scenes);
		SceneManager.sceneLoaded -= OnSceneLoaded;
		SceneManager.sceneLoaded += OnSceneLoaded;
		SceneManager.LoadScene(first);
	}

	// Steps at most maxFrames frames (maxFrames < 0: no bound) until Application.Quit or until holds; with realTime
	// each frame lasts its delta time on the clock, as on a device. Returns the number of frames stepped.
	public static int Run(int maxFrames, Func<bool> until = null, bool realTime = false)
	{
		Stopwatch clock = Stopwatch.StartNew();
		int frames = 0;
		while ((maxFrames < 0 || frames < maxFrames) && !Application.isQuitting && (until == null || !until()))
		{
			Engine.Step();
			frames++;
			int ahead = (int)(frames * Engine.defaultDeltaTime * 1000f - clock.ElapsedMilliseconds);
			if (realTime && ahead > 0)
			{
				Thread.Sleep(ahead);
			}
		}
		return frames;
	}

	// What the scene file would hold: the root objects and their scripts.
	static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		Loaded.Add(scene.name);
		UnityEngine.Debug.Log("[Host] scene loaded: " + scene.name);
		if (scene.name == "SR_Start")
		{
			GameObject manager = new GameObject("Manager");
			// The battle's managers wait on InGameManager, which GameManager switches on for a battle.
			GameObject inGame = new GameObject("InGameManager");
			inGame.transform.SetParent(manager.transform, false);
			foreach (Type t in new[] { typeof(CharManager), typeof(StageManager), typeof(EffectManager), typeof(WeaponManager), typeof(SkillManager), typeof(ObjectSkillManager), typeof(EventSysManager), typeof(TriggerManager), typeof(SkillObjectPauseManager), typeof(SkillStaticManager), typeof(SummonStaticManager) })
			{
				inGame.AddComponent(t);
			}
			// TimeUtil sets Time.timeScale for the battle (fast play, the ending slow, pause); it wakes before
			// GameManager, whose DevModeDisplay links to it on waking.
			manager.AddComponent<TimeUtil>();
			manager.AddComponent<GameManager>();
			// The network clients sit on the kept Manager: each sets its client up in Start, before the login uses it.
			foreach (Type net in new[] { typeof(BrivaFen.NetAS), typeof(BrivaFen.NetCHS), typeof(BrivaFen.NetLS), typeof(BrivaFen.NetGS), typeof(BrivaFen.NetCS) })
			{
				manager.AddComponent(net);
			}
			// A talk of the guides is tapped on to go on: each dialog's click calls DialogManager.OnClickDialog.
			Component dialogs = Spawn(typeof(DialogManager));
			foreach (string dialog in new[] { "default_Dialog", "bubble_Dialog", "explain_Dialog" })
			{
				dialogs.transform.Find(dialog).GetComponent<UIButton>().onClick.Add(new EventDelegate((MonoBehaviour)dialogs, "OnClickDialog"));
			}
			new GameObject("Scene_Start").AddComponent<Scene_Start>();
			return;
		}
		if (scene.name == "EmptyScene")
		{
			return;
		}
		if (scene.name == "EffectEdit")
		{
			// The effect editor's scene: the object its inspector looks for (with the effect children its data asks
			// for), then the manager that sets the battle's managers up from Awake.
			GameObject edit = Engine.NewPlaceholder("EffectEdit");
			edit.AddComponent<SkillTable_Data>();
			edit.AddComponent<SkillTableInspectorProcess>();
			new GameObject("EffectEditManager").AddComponent<EffectEditManager>();
			return;
		}
		// Every other scene has the UI kit's root: the event camera (tagged "UICamera") and the anchor panels go under.
		GameObject camera = new GameObject("Camera", typeof(Camera), typeof(UICamera), typeof(AudioListener));
		camera.tag = "UICamera";
		camera.transform.SetParent(new GameObject("UI Root", typeof(UIRoot)).transform, false);
		new GameObject("Anchor", typeof(UIAnchor)).transform.SetParent(camera.transform, false);
		if (scene.name == "SR_Login")
		{
			// The object the device's answer to the permission request goes to (NativePermissionManager's "GlobalManager").
			new GameObject("GlobalManager").AddComponent<NativePermissionManager>();
		}
		Type rootScript;
		if (RootScripts.TryGetValue(scene.name, out rootScript))
		{
			Component script = Spawn(rootScript);
			if (script is Scene_Login)
			{
				// The scene's intro panel plays an animation, which Scene_Login watches to go on.
				script.transform.Find("Panel_Intro").gameObject.AddComponent<Animation>();
			}
		}
		if (scene.name == "SR_Prologue")
		{
			// The prologue's objects are a view: its clip on the root, which Scene_Prologue watches from Awake, and its skip.
			UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scenes/SR_Prologue"));
		}
		if (scene.name == "SR_Lobby")
		{
			FillPanelList();
		}
		if (scene.name == "SR_Game")
		{
			// The battle scene's game camera (a tk2d camera, which CameraEffector works through), and the battle-cry zone
			// effects (a radius mark, one aiming and one done effect per buff type).
			GameObject game = new GameObject("Main Camera", typeof(Camera), typeof(tk2dCamera));
			game.tag = "MainCamera";
			game.AddComponent<CameraEffector>();
			GameObject cry = new GameObject("BattleCry_Effect");
			new GameObject("Radius").transform.SetParent(cry.transform, false);
			GameObject zone = new GameObject("Zone");
			zone.transform.SetParent(cry.transform, false);
			for (int i = 0; i < 6; i++)
			{
				new GameObject("Zone" + i).transform.SetParent(zone.transform, false);
			}
			cry.AddComponent<BattleCryEfxMgr>();
		}
	}

	// The lobby's PanelManager gets its panel list (the sheet the original imported) from Resources/Panels.txt.
	static void FillPanelList()
	{
		foreach (string line in Resources.Load<TextAsset>("Panels").text.Split('\n'))
		{
			string[] f = line.Split(',');
			if (f.Length == 3 && !line.StartsWith("#"))
			{
				MonoSingleton<PanelManager>.instance.AddPanelString(Enum.Parse<PanelManager.EPANEL>(f[0].Trim()), Enum.Parse<PanelBase.EPANEL_TYPE>(f[1].Trim()), f[2].Trim());
			}
		}
	}

	// The scene's root object with its script, built inactive (as a scene file is read before anything wakes): its
	// serialized fields (panels, cameras...) get blank placeholders, but a field of its type below it points back at it.
	static Component Spawn(Type type)
	{
		GameObject go = Engine.NewPlaceholder(type.Name);
		go.SetActive(false);
		for (int i = 0; type == typeof(UI_SummonerSelect) && i < 10; i++)
		{
			// The two summoner cards each show up to five evolution stars, which IconUtil.SetEvolution finds by name.
			go.transform.Find(string.Format("Summoner_List/Summoner_{0}/Evolution/Evolution{1}", i / 5, i % 5 + 1)).gameObject.AddComponent<UISprite>();
		}
		Component script = go.AddComponent(type);
		if (script is Scene_Login)
		{
			// The terms popup (a first start in Korean) is an object of the scene, from its view; its login is the script.
			FieldInfo term = type.GetField("_termPopup", BindingFlags.Instance | BindingFlags.NonPublic);
			UnityEngine.Object.DestroyImmediate(((Component)term.GetValue(script)).gameObject);
			GameObject popup = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefab/UI/Login/Popup/UI_Term_Popup"), go.transform);
			popup.name = "UI_Term_Popup";
			term.SetValue(script, popup.GetComponent<UI_Term_Popup>());
		}
		if (script is UI_SummonerSelect)
		{
			// The nickname input shows its text on its label, and its OK button makes the summoner.
			Transform nickName = go.transform.Find("Input_NickName");
			nickName.GetComponent<UIInput>().label = nickName.Find("Label_NickName").GetComponent<UILabel>();
			nickName.Find("Button_Ok").GetComponent<UIButton>().onClick.Add(new EventDelegate(script as MonoBehaviour, "OnClickCreate"));
		}
		foreach (Component c in go.GetComponentsInChildren<Component>(true))
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				Component blank = f.FieldType == type && (object)c != script ? (Component)f.GetValue(c) : null;
				if (blank != null && (object)blank != script)
				{
					f.SetValue(c, script);
					UnityEngine.Object.DestroyImmediate(blank.gameObject);
				}
			}
		}
		go.SetActive(true);
		return script;
	}
}
