using System;
using System.IO;
using Chartboost;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The tests share the engine's static state: the scene, the clock, the prefs and the platforms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part for the tests: each starts from a cleared scene, cleared prefs and no
/// platform, builds its objects by the names the scripts look up, and runs frames on the clock.
/// </summary>
public abstract class HostTest
{
	protected HostTest()
	{
		Clear();
	}

	protected static void Clear()
	{
		foreach (Transform kept in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			UnityEngine.Object.Destroy(kept.root.gameObject);
		Application.LoadLevel("");
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Time.Advance(0f);
		Social.Active = null;
		PlayGamesPlatform.Instance.reportedProgress.Clear();
		PlayGamesPlatform.Instance.achievementsUIShown = 0;
		CBBinding.destroy();
		CBBinding.shownInterstitials.Clear();
		Application.openedURLs.Clear();
		UIItemSlot.carriedItem = null;
	}

	protected static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>An object with a collider, as the physics would hand it to a trigger.</summary>
	protected static Collider Body(string name, string tag)
	{
		GameObject go = Make(name);
		go.tag = tag;
		return go.AddComponent<CapsuleCollider>();
	}

	/// <summary>One frame of that many seconds: the clock moves, then each object gets Update.</summary>
	protected static void Frame(float seconds, params GameObject[] objects)
	{
		Time.Advance(seconds);
		foreach (GameObject go in objects)
			go.SendMessage("Update");
	}

	protected static void Tap(string name)
	{
		GameObject.Find(name).SendMessage("OnClick");
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	/// <summary>What the engine logged while the action ran.</summary>
	protected static string Logged(Action action)
	{
		TextWriter console = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetError(console);
		}
		return log.ToString();
	}

	static readonly string[] levelUINames =
	{
		"AButton", "BButton", "AnalogJoystick", "HealthUI", "HealthLabel", "PauseButton", "GemUI",
		"GemLabel", "TrophyUI", "TrophyLabel", "LC_GemUI", "LC_GemLabel", "LC_TrophyUI", "LC_TrophyLabel",
		"LevelComplete", "PauseBG", "NextLevelButton", "ReloadLevelButton", "MainMenuButton",
		"ResumeButton", "RateButton", "FBButton", "GoogleButton", "TrophyCollectedMessage",
	};

	/// <summary>
	/// A level's HUD, pause menu and level-complete screen, with the pad's P and R buttons; started
	/// unless the level's other objects are to wake first.
	/// </summary>
	protected static LevelUIManager BuildLevelUI(bool start = true)
	{
		foreach (string name in levelUINames)
			Make(name);
		Make("PadP").AddComponent<VCButtonBase>().buttonName = "P";
		Make("PadR").AddComponent<VCButtonBase>().buttonName = "R";
		GameObject.Find("ResumeButton").AddComponent<Resume>();
		GameObject.Find("ReloadLevelButton").AddComponent<ReloadLevel>();
		GameObject.Find("MainMenuButton").AddComponent<MainMenuPop>();
		GameObject manager = Make("UIManager");
		LevelUIManager ui = manager.AddComponent<LevelUIManager>();
		if (start)
			manager.SendMessage("Start");
		return ui;
	}

	/// <summary>A stage with its HUD, the trophy and gem counts taken so far and its goal.</summary>
	protected static GameObject BuildStage(string goalClass, int trophies, int gems)
	{
		BuildLevelUI();
		Make("TrophyCount").AddComponent<TrophyDisplay>().trophiesCollected = trophies;
		Make("GemCount").AddComponent<GemDisplay>().coinsCollected = gems;
		GameObject goal = Make("Goal");
		goal.AddComponent<AudioSource>();
		goal.AddComponent(goalClass);
		goal.SendMessage("Start");
		return goal;
	}
}
