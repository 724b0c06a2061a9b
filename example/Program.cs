using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Plays stage 1a as the engine would, for a new player: builds the stage's objects by the names
/// the scripts look up, runs frames on the clock, walks the player through the trophies' pickup
/// radii into the goal, delivering the triggers, and prints what the game's code made of it.
/// </summary>
static class Program
{
	static readonly HashSet<Collider> touching = new HashSet<Collider>();

	static void Main()
	{
		string logFile = Path.Combine(AppContext.BaseDirectory, "Player.log");
		using (StreamWriter log = new StreamWriter(logFile))
		{
			Console.SetError(log);
			PlayStage1a();
		}
		Console.WriteLine("Engine log: " + logFile);
	}

	static void PlayStage1a()
	{
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("level1");

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		Collider playerCollider = player.AddComponent<CapsuleCollider>();
		player.AddComponent<Rigidbody>();
		foreach (string name in new[] { "AButton", "BButton", "AnalogJoystick", "PauseButton", "PauseBG", "ResumeButton",
			"LevelComplete", "NextLevelButton", "ReloadLevelButton", "TrophyCollectedMessage" })
			new GameObject(name);
		new GameObject("MainMenuButton").AddComponent<MainMenuPop>();
		new GameObject("PadP").AddComponent<VCButtonBase>().buttonName = "P";
		new GameObject("PadR").AddComponent<VCButtonBase>().buttonName = "R";
		GameObject trophyLabel = new GameObject("TrophyLabel");
		trophyLabel.AddComponent<UILabel>();
		trophyLabel.AddComponent<TrophyDisplay>();
		GameObject gemLabel = new GameObject("GemLabel");
		gemLabel.AddComponent<UILabel>();
		gemLabel.AddComponent<GemDisplay>();
		new GameObject("GUI").AddComponent<GUIManager>();
		new GameObject("GooglePlay").AddComponent<WakeGPSPlatform>();
		new GameObject("UIManager").AddComponent<LevelUIManager>();
		foreach (float x in new[] { 10f, 20f, 30f })
		{
			GameObject trophy = new GameObject("Trophy");
			trophy.transform.position = new Vector3(x, 0, 0);
			trophy.AddComponent<SphereCollider>();
			trophy.AddComponent<Trophy>();
		}
		GameObject goal = new GameObject("Goal");
		goal.transform.position = new Vector3(60, 0, 0);
		goal.AddComponent<AudioSource>().clip = new AudioClip();
		goal.AddComponent<Goal1>();
		Each("Start");

		// The player walks 5 units a second until the level-complete screen freezes time.
		for (int frame = 0; frame < 300 && Time.timeScale > 0f; frame++)
		{
			Time.Advance(0.1f);
			player.transform.position += new Vector3(0.5f, 0, 0);
			DeliverTriggers(playerCollider);
			Each("Update");
		}

		Console.WriteLine("Trophy label:          \"" + trophyLabel.GetComponent<UILabel>().text + "\"");
		Console.WriteLine("Level complete shows:  " + (GameObject.Find("LevelComplete") != null));
		foreach (string key in new[] { "IsTestLevelOneCompleted", "TrophyCollected1a", "GemCollected1a" })
			Console.WriteLine("Saved " + key + ": " + PlayerPrefs.GetInt(key, 0));
		foreach (string id in PlayGamesPlatform.Instance.reportedProgress.Keys)
			Console.WriteLine("Achievement reported:  " + id);

		// As after the level: the main-menu button leads to the level menus, with stage 1b's lock.
		GameObject.Find("MainMenuButton").SendMessage("OnClick");
		new GameObject("Lock1b");
		new GameObject("LevelSelect").AddComponent<SelectLevel>();
		Each("Start");
		Console.WriteLine("Loaded " + Application.loadedLevelName + "; Lock1b lifted: " + (GameObject.Find("Lock1b") == null));
	}

	/// <summary>Sends the engine's call to every object with a script.</summary>
	static void Each(string message)
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Select(s => ((Component)s).gameObject).Distinct().ToArray())
			go.SendMessage(message);
	}

	/// <summary>The engine's physics: enter, stay and exit for each trigger the player's reach crosses.</summary>
	static void DeliverTriggers(Collider player)
	{
		foreach (Collider trigger in UnityEngine.Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.isTrigger).ToArray())
		{
			if (!trigger)
				continue;
			SphereCollider sphere = trigger as SphereCollider;
			float reach = sphere != null ? sphere.radius : 1f;
			bool inside = (trigger.transform.position - player.transform.position).magnitude <= reach;
			if (inside)
				trigger.gameObject.SendMessage(touching.Add(trigger) ? "OnTriggerEnter" : "OnTriggerStay", player);
			else if (touching.Remove(trigger))
				trigger.gameObject.SendMessage("OnTriggerExit", player);
		}
	}
}
