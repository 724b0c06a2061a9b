/*
 * Runs a level's HUD, pause and level-complete screens, its trophies, stage goals and exit pads on
 * a simulated clock. The tests then check the time scale, what is shown, the saved prefs, the
 * achievements reported to the Play Games platform and the level that was loaded. Stages come from
 * the host's builders. Tests that need a fresh start partway through call Clear and activate the
 * platform again themselves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : HostTest
{
	[Fact]
	public void PauseButtonFreezesTimeAndSwapsTheHudForThePauseMenuUntilResumed()
	{
		GameObject ui = BuildLevelUI().gameObject;
		Assert.True(Shown("AButton"));
		Assert.False(Shown("PauseBG"));

		// The pad's P button acts as the pause key. The manager reads it on its next Update and
		// releases it.
		VCButtonBase.GetInstance("P").Press();
		Frame(0.1f, ui);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(VCButtonBase.GetInstance("P").Pressed);
		Assert.False(Shown("AButton"));
		Assert.False(Shown("PauseButton"));
		Assert.True(Shown("PauseBG"));
		Assert.True(Shown("ResumeButton"));
		Assert.True(Shown("MainMenuButton"));
		Assert.False(Shown("NextLevelButton"));
		// On OnPress the resume button only logs; it is the R button that resumes.
		Assert.Contains("Mwahahahaha", Logged(() => GameObject.Find("ResumeButton").SendMessage("OnPress")));

		VCButtonBase.GetInstance("R").Press();
		Frame(0.1f, ui);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("AButton"));
		Assert.True(Shown("PauseButton"));
		Assert.False(Shown("PauseBG"));
		Assert.False(Shown("ResumeButton"));

		VCButtonBase.GetInstance("P").Press();
		Frame(0.1f, ui);
		// Leaving for the menu from pause sets time back to 1 before levelmenus loads.
		Tap("MainMenuButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("levelmenus", Application.loadedLevelName);
	}

	[Fact]
	public void LevelCompleteShowsTheNextLevelButtonAndReloadRestartsTheLevelWithTimeRunning()
	{
		// A named level is loaded first, so the reload has a name to return to.
		Application.LoadLevel("level2");
		LevelUIManager ui = BuildLevelUI();

		ui.ShowLevelComplete();

		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("LevelComplete"));
		Assert.True(Shown("NextLevelButton"));
		Assert.False(Shown("AButton"));
		Tap("ReloadLevelButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("level2", Application.loadedLevelName);
		// Reloading clears the scene, so the manager itself is gone too.
		Assert.False(Shown("UIManager"));
	}

	[Fact]
	public void TrophyMessageHidesOnceThreeSecondsOfLevelTimeHavePassed()
	{
		LevelUIManager ui = BuildLevelUI();
		// Ten seconds pass first, so the three-second timer counts from when the message was
		// shown, not from zero. At 2.9 s the message is still there, and at 3.1 s it is gone.
		Frame(10f, ui.gameObject);

		ui.ShowTrophyCollected();
		Frame(0.1f, ui.gameObject);
		Assert.True(Shown("TrophyCollectedMessage"));
		Frame(2.8f, ui.gameObject);
		Assert.True(Shown("TrophyCollectedMessage"));
		Frame(0.2f, ui.gameObject);
		Assert.False(Shown("TrophyCollectedMessage"));
	}

	/// <summary>A level with the player, its HUD and trophy counters and one trophy far from the player.</summary>
	static GameObject BuildTrophyLevel(bool withGUIManager, out Collider player)
	{
		// The player starts at x=20, outside the trophy's bounds radius of 7.
		player = Body("Player", "Player");
		player.transform.position = new Vector3(20, 0, 0);
		// The UI manager is built unstarted so that it starts last, after the labels and the
		// trophy, in the order of the loop below.
		BuildLevelUI(false);
		foreach (string label in new[] { "TrophyLabel", "LC_TrophyLabel" })
		{
			GameObject.Find(label).AddComponent<UILabel>();
			GameObject.Find(label).AddComponent<TrophyDisplay>();
		}
		GameObject.Find("GemLabel").AddComponent<UILabel>();
		GameObject.Find("GemLabel").AddComponent<GemDisplay>();
		if (withGUIManager)
			Make("GUI").AddComponent<GUIManager>();
		GameObject trophy = Make("Trophy");
		trophy.AddComponent<SphereCollider>();
		trophy.AddComponent<Trophy>();
		foreach (string name in new[] { "TrophyLabel", "LC_TrophyLabel", "GemLabel", "Trophy", "UIManager" })
			GameObject.Find(name).SendMessage("Start");
		return trophy;
	}

	[Fact]
	public void TrophySpinsFliesToThePlayerInItsRadiusAndCountsOnEveryDisplayOnContact()
	{
		Collider player;
		GameObject trophy = BuildTrophyLevel(true, out player);
		Transform bounds = trophy.transform.GetChild(0);
		Assert.Equal("Bounds", bounds.name);
		Assert.Equal(7f, bounds.GetComponent<SphereCollider>().radius);

		Frame(0.1f, trophy);
		Assert.NotEqual(Quaternion.identity, trophy.transform.rotation);
		Assert.Equal(0f, trophy.transform.position.x);

		bounds.gameObject.SendMessage("OnTriggerEnter", player);
		// Because the player is out of range, the bounds' trigger is sent by hand. The loop then
		// gives the trophy up to 50 frames, 5 s, to reach the player.
		for (int frame = 0; frame < 50 && trophy.transform.position.x < 20f; frame++)
			Frame(0.1f, trophy);
		Assert.Equal(20f, trophy.transform.position.x, 3);

		trophy.SendMessage("OnTriggerEnter", player);
		Assert.False(trophy);
		GameObject ui = GameObject.Find("UIManager");
		Frame(0.1f, ui, GameObject.Find("TrophyLabel"), GameObject.Find("GemLabel"));
		// The counts are shown against a total of 3 trophies and 20 gems.
		Assert.Equal(" 1 / 3", GameObject.Find("TrophyLabel").GetComponent<UILabel>().text);
		Assert.Equal(" 0 / 20", GameObject.Find("GemLabel").GetComponent<UILabel>().text);
		Assert.True(Shown("TrophyCollectedMessage"));
		Frame(3f, ui);
		Assert.False(Shown("TrophyCollectedMessage"));
		ui.GetComponent<LevelUIManager>().ShowLevelComplete();
		// A zero-length frame is enough for the level-complete label to pick up the count.
		Frame(0f, GameObject.Find("LC_TrophyLabel"));
		Assert.Equal(" 1 / 3", GameObject.Find("LC_TrophyLabel").GetComponent<UILabel>().text);
	}

	[Fact]
	public void TrophyInALevelWithoutGUIManagerIsTakenButCountsNothing()
	{
		Collider player;
		GameObject trophy = BuildTrophyLevel(false, out player);

		trophy.SendMessage("OnTriggerEnter", player);

		Assert.False(trophy);
		// Without a GUIManager, the pick-up still removes the trophy, but the count stays 0.
		Assert.Equal(0, GameObject.Find("TrophyLabel").GetComponent<TrophyDisplay>().trophiesCollected);
	}

	/// <summary>
	/// The fifteen stage goal scripts, which BuildStage adds by class name.
	/// </summary>
	static readonly string[] goals =
	{
		"Goal1", "Goal1b", "Goal1c", "Goal1d", "Goal1e", "Goal2a", "Goal2b", "Goal2c", "Goal2d", "Goal2e",
		"Goal3a", "Goal3b", "Goal3c", "Goal3d", "Goal3e",
	};

	/// <summary>
	/// Goal1 keeps its own key. Each other goal takes its suffix, so Goal2c gives
	/// IsLevel2cCompleted.
	/// </summary>
	static readonly string[] completionKeys = goals
		.Select(goal => goal == "Goal1" ? "IsTestLevelOneCompleted" : "IsLevel" + goal.Substring(4) + "Completed").ToArray();

	[Fact]
	public void ReachingTheGoalSavesProgressReportsAchievementsAndShowsLevelComplete()
	{
		// Starting this object makes the goal's reports reach the Play Games platform.
		Make("Platform").AddComponent<WakeGPSPlatform>();
		GameObject.Find("Platform").SendMessage("Start");
		GameObject goal = BuildStage("Goal1", 3, 20);

		goal.SendMessage("OnTriggerEnter", Body("Player", "Player"));

		// Goal1's flags carry the suffix 1a. A full set of 3 trophies and 20 gems reports both
		// first-set achievements.
		Assert.Equal(1, PlayerPrefs.GetInt("IsTestLevelOneCompleted", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("TrophyCollected1a", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("GemCollected1a", 0));
		Assert.Equal(new[] { "ACHIEVEMENT_ID_02", "ACHIEVEMENT_ID_10" },
			GooglePlayGames.PlayGamesPlatform.Instance.reportedProgress.Keys.OrderBy(id => id));
		Assert.True(goal.GetComponent<AudioSource>().isPlaying);
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void EveryStageGoalIsCompletedByThePlayerAloneAndSavesItsOwnCompletionKey()
	{
		for (int i = 0; i < goals.Length; i++)
		{
			// The constructor clears only once, so each goal clears and activates the platform
			// again.
			Clear();
			GooglePlayGames.PlayGamesPlatform.Activate();
			GameObject goal = BuildStage(goals[i], 3, 20);
			// An untagged body completes nothing, reports nothing and leaves the level running.
			goal.SendMessage("OnTriggerEnter", Body("Crate", "Untagged"));
			Assert.Empty(completionKeys.Where(key => PlayerPrefs.GetInt(key, 0) == 1));
			Assert.Empty(GooglePlayGames.PlayGamesPlatform.Instance.reportedProgress);
			Assert.False(Shown("LevelComplete"));

			goal.SendMessage("OnTriggerEnter", Body("Player", "Player"));
			// Only this goal's key is set, and none of the other fourteen.
			Assert.Equal(completionKeys[i], completionKeys.Single(key => PlayerPrefs.GetInt(key, 0) == 1));
		}
	}

	[Fact]
	public void TrophyAndGemFlagsNeedExactlyAFullSetAndAreSavedOnce()
	{
		// One count below the full set of 3 and 20, and one above; neither counts as a set.
		foreach (var counts in new[] { (2, 19), (4, 21) })
		{
			Clear();
			GooglePlayGames.PlayGamesPlatform.Activate();
			BuildStage("Goal1b", counts.Item1, counts.Item2).SendMessage("OnTriggerEnter", Body("Player", "Player"));
			Assert.Equal(0, PlayerPrefs.GetInt("TrophyCollected1b", 0));
			Assert.Equal(0, PlayerPrefs.GetInt("GemCollected1b", 0));
			Assert.Empty(GooglePlayGames.PlayGamesPlatform.Instance.reportedProgress);
		}

		Clear();
		GooglePlayGames.PlayGamesPlatform.Activate();
		// Flags saved earlier are not reported again, while completion is still saved.
		PlayerPrefs.SetInt("TrophyCollected1b", 1);
		PlayerPrefs.SetInt("GemCollected1b", 1);
		BuildStage("Goal1b", 3, 20).SendMessage("OnTriggerEnter", Body("Player", "Player"));
		Assert.Empty(GooglePlayGames.PlayGamesPlatform.Instance.reportedProgress);
		Assert.Equal(1, PlayerPrefs.GetInt("IsLevel1bCompleted", 0));
	}

	/// <summary>
	/// What each stage goal reports for the first trophy set, the third trophy set and the third gem
	/// set, and what it reports on every clear.
	/// </summary>
	static readonly (string goal, string firstTrophies, string thirdTrophies, string thirdGems, string everyClear)[] achievements =
	{
		("Goal1", "ACHIEVEMENT_ID_02", "ACHIEVEMENT_ID_01", "ACHIEVEMENT_ID_09", null),
		("Goal1b", "ACHIEVEMENT_ID_FIRST_TROPHY", "ACHIEVEMENT_ID_3_TROPHIES", "ACHIEVEMENT_ID_3_GEMS", null),
		("Goal1c", "ACHIEVEMENT_ID_FIRST_TROPHY", "ACHIEVEMENT_ID_3_TROPHIES", "ACHIEVEMENT_ID_3_GEMS", null),
		("Goal1d", "ACHIEVEMENT_ID_C", "ACHIEVEMENT_ID_B", "ACHIEVEMENT_ID_J", null),
		("Goal1e", "ACHIEVEMENT_ID_C", "ACHIEVEMENT_ID_B", "ACHIEVEMENT_ID_J", "ACHIEVEMENT_ID_L"),
		("Goal2a", "YOUR_ACHIEVEMENT_ID_C", "YOUR_ACHIEVEMENT_ID_B", "YOUR_ACHIEVEMENT_ID_J", null),
		("Goal2b", "YOUR_ACHIEVEMENT_ID_C", "YOUR_ACHIEVEMENT_ID_B", "YOUR_ACHIEVEMENT_ID_J", null),
		("Goal2c", "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_1", "YOUR_ACHIEVEMENT_ID_9", null),
		("Goal2d", "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_1", "YOUR_ACHIEVEMENT_ID_9", null),
		("Goal2e", "ACHIEVEMENT_ID_C", "ACHIEVEMENT_ID_B", "ACHIEVEMENT_ID_J", "ACHIEVEMENT_ID_M"),
		("Goal3a", "ACHIEVEMENT_ID_C", "ACHIEVEMENT_ID_B", "ACHIEVEMENT_ID_J", null),
		("Goal3b", "ACHIEVEMENT_ID_C", "ACHIEVEMENT_ID_B", "ACHIEVEMENT_ID_J", null),
		("Goal3c", "ACHIEVEMENT_ID_C", "ACHIEVEMENT_ID_B", "ACHIEVEMENT_ID_J", null),
		("Goal3d", "YOUR_ACHIEVEMENT_ID_C", "YOUR_ACHIEVEMENT_ID_B", "YOUR_ACHIEVEMENT_ID_J", null),
		("Goal3e", "YOUR_ACHIEVEMENT_ID_C", "YOUR_ACHIEVEMENT_ID_B", "YOUR_ACHIEVEMENT_ID_J", "YOUR_ACHIEVEMENT_ID_N"),
	};

	[Fact]
	public void FirstFullSetReportsTheFirstAchievementAndLaterOnesTheirMilestone()
	{
		GooglePlayGames.PlayGamesPlatform.Activate();
		// On fresh prefs, both first-set achievements are reported.
		BuildStage("Goal1b", 3, 20).SendMessage("OnTriggerEnter", Body("Player", "Player"));
		Assert.Equal(new[] { "ACHIEVEMENT_ID_FIRST_GEMS", "ACHIEVEMENT_ID_FIRST_TROPHY" },
			GooglePlayGames.PlayGamesPlatform.Instance.reportedProgress.Keys.OrderBy(id => id));

		foreach (var stage in achievements)
		{
			string own = stage.goal == "Goal1" ? "1a" : stage.goal.Substring(4);
			// This picks two of the stages 1a, 2c and 3e, skipping this one, so Goal2c gets 1a and
			// 3e.
			string[] earlier = new[] { "1a", "2c", "3e" }.Where(other => other != own).Take(2).ToArray();

			// A gem set from an earlier play leaves this trophy set the first.
			Clear();
			GooglePlayGames.PlayGamesPlatform.Activate();
			// With zero gems here, this stage saves no gem set, so only the trophy achievement is
			// expected, plus the every-clear one where the stage has it.
			PlayerPrefs.SetInt("GemCollected" + earlier[0], 1);
			BuildStage(stage.goal, 3, 0).SendMessage("OnTriggerEnter", Body("Player", "Player"));
			Assert.Equal(new[] { stage.firstTrophies, stage.everyClear }.Where(id => id != null).OrderBy(id => id),
				GooglePlayGames.PlayGamesPlatform.Instance.reportedProgress.Keys.OrderBy(id => id));

			// After two earlier trophy and gem sets, these are the third of each.
			Clear();
			GooglePlayGames.PlayGamesPlatform.Activate();
			foreach (string other in earlier)
			{
				PlayerPrefs.SetInt("TrophyCollected" + other, 1);
				PlayerPrefs.SetInt("GemCollected" + other, 1);
			}
			// After two earlier trophy and gem sets, the third of each is reported, plus the
			// every-clear achievement where there is one.
			BuildStage(stage.goal, 3, 20).SendMessage("OnTriggerEnter", Body("Player", "Player"));
			Assert.Equal(new[] { stage.thirdTrophies, stage.thirdGems, stage.everyClear }.Where(id => id != null).OrderBy(id => id),
				GooglePlayGames.PlayGamesPlatform.Instance.reportedProgress.Keys.OrderBy(id => id));
		}
	}

	[Fact]
	public void WithSignInFailingFlagsAreSavedNothingIsReportedAndLevelCompleteShows()
	{
		// No platform is activated, so Social.Active is the built-in no-platform object, whose
		// Authenticate answers false.
		GameObject goal = BuildStage("Goal1e", 3, 20);

		goal.SendMessage("OnTriggerEnter", Body("Player", "Player"));

		// The flags are saved even though nothing is reported.
		Assert.Equal(1, PlayerPrefs.GetInt("TrophyCollected1e", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("GemCollected1e", 0));
		Assert.Empty(GooglePlayGames.PlayGamesPlatform.Instance.reportedProgress);
		Assert.True(Shown("LevelComplete"));
	}

	/// <summary>The body stays inside the pad's trigger for that many frames of 0.1 s.</summary>
	static void Stay(GameObject pad, Collider body, int frames)
	{
		for (int frame = 0; frame < frames; frame++)
		{
			// The clock moves before each stay, so the pad sees 0.1 s pass per call.
			Time.Advance(0.1f);
			pad.SendMessage("OnTriggerStay", body);
		}
	}

	/// <summary>A plain goal that lifts by 10 and loads level 4 after the player stays 2 s.</summary>
	static GameObject PlainGoal()
	{
		GameObject pad = Make("Goal");
		Goal goal = pad.AddComponent<Goal>();
		goal.lift = 10;
		goal.loadDelay = 2;
		goal.nextLevelIndex = 4;
		return pad;
	}

	[Fact]
	public void PadsLiftBodiesAndExitsLoadTheirLevel()
	{
		GameObject pad = PlainGoal();
		// Adding Goal is expected to give the pad a trigger capsule.
		Assert.True(pad.GetComponent<CapsuleCollider>().isTrigger);
		Collider player = Body("Player", "Player");
		Rigidbody body = player.gameObject.AddComponent<Rigidbody>();
		Stay(pad, player, 19);
		// The lift adds 10 per second, so 19 frames of 0.1 s give 19 on y. At 1.9 s the 2 s delay
		// has not run out, so no level has loaded.
		Assert.Equal(19f, body.velocity.y, 3);
		Assert.Equal(-1, Application.loadedLevel);
		Stay(pad, player, 2);
		// Two more frames reach 2.1 s, and level 4 loads.
		Assert.Equal(4, Application.loadedLevel);

		var exits = new (string script, string level)[]
		{
			("Goal3", "Level11"), ("Goal4", "Level5"), ("Goal5", "Level6"), ("Goal6", "Level10"), ("Goal7", "Level8"),
		};
		foreach (var exit in exits)
		{
			// The level is reset to none, so each exit's load shows by name, and the crate must
			// leave the name empty.
			Application.LoadLevel("");
			pad = Make("Exit");
			pad.AddComponent(exit.script);
			pad.SendMessage("OnTriggerEnter", Body("Crate", "Untagged"));
			Assert.Equal("", Application.loadedLevelName);
			pad.SendMessage("OnTriggerEnter", Body("Player", "Player"));
			Assert.Equal(exit.level, Application.loadedLevelName);
		}
	}

	[Fact]
	public void LeavingThePlainGoalRestartsTheWait()
	{
		GameObject pad = PlainGoal();
		Collider player = Body("Player", "Player");

		// The body stays 15 frames, leaves, then stays 15 more: 3 s in all, but the wait
		// restarted, so nothing loads. Seven more frames reach 2.2 s since re-entry, and the level
		// loads.
		Stay(pad, player, 15);
		pad.SendMessage("OnTriggerExit", player);
		Stay(pad, player, 15);
		Assert.Equal(-1, Application.loadedLevel);
		Stay(pad, player, 7);
		Assert.Equal(4, Application.loadedLevel);
	}
}
