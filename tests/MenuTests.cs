/*
 * Tests drive the menu scripts through the HostTest helpers and check which scene loads, which URL
 * opens, and which locks, titles and stage buttons stay shown. The level-select tests share
 * BuildLevelSelect, which makes every object the screen names and then sends Start by hand.
 * Progress comes only from PlayerPrefs completion flags set before that call, or from clearing a
 * stage first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void MenuAndSkipButtonsLoadTheirScene()
	{
		// Each pair names a button script and the scene its tap must load; every entry reuses the
		// name "Button", so each script gets its own fresh object.
		var buttons = new (string script, string scene)[]
		{
			("StartGame", "levelmenus"), ("SkipScene2", "mainmenu"), ("SkipKidsDialogue", "stonedlightexp"),
			("SkipGranPlopDialogue", "stonedlevel8"), ("OpenLevel3test", "stonedLevel7"),
			("Level1Click", "level1"), ("Level2Click", "level2"), ("Level3Click", "level3light"),
			("Level4Click", "level11"), ("Level5Click", "level5"), ("Level6Click", "level6"),
			("Level7Click", "level10"), ("Level8Click", "level8"), ("Level9Click", "level9"),
		};
		foreach (var button in buttons)
		{
			Make("Button").AddComponent(button.script);
			Tap("Button");
			Assert.Equal(button.scene, Application.loadedLevelName);
			Assert.False(Shown("Button"));
		}
	}

	[Fact]
	public void ACollisionWithTheLevelSwitchLoadsLevelStart()
	{
		GameObject levelSwitch = Make("Switch");
		levelSwitch.AddComponent<SwitchToLevel4>();

		levelSwitch.SendMessage("OnCollisionEnter");

		Assert.Equal("levelstart", Application.loadedLevelName);
	}

	[Fact]
	public void RateButtonOpensTheStorePage()
	{
		Make("RateButton").AddComponent<Rate>();

		Tap("RateButton");

		Assert.Equal("market://details?id=com.example.plopplatformeradventure", Application.openedURLs.Single());
	}

	static readonly string[] worlds = { "1", "2", "3", "4" };
	static readonly string[] stages = { "a", "b", "c", "d", "e" };

	/// <summary>
	/// Four worlds times stages b to e give Lock1b to Lock4e, sixteen names, plus Lock2 to Lock4,
	/// nineteen in all.
	/// </summary>
	static readonly string[] locks = worlds.SelectMany(w => stages.Skip(1).Select(s => "Lock" + w + s))
		.Concat(new[] { "Lock2", "Lock3", "Lock4" }).ToArray();

	/// <summary>The level-select screen as the menu scene holds it.</summary>
	static void BuildLevelSelect()
	{
		foreach (string world in new[] { "1", "2", "3" })
			Make("Worldtitle" + world);
		foreach (string world in worlds)
		{
			foreach (string stage in stages)
				Make("Button" + world + stage);
		}
		foreach (string name in locks)
			Make(name);
		Make("Scroll View");
		Make("World1").AddComponent<DisplaPhase1>();
		Make("World2").AddComponent<DisplayPhase2>();
		Make("World3").AddComponent<DisplayPhase3>();
		Make("World4").AddComponent<DisplayPhase4>();
		GameObject.Find("Button3e").AddComponent<OpenLevel3e>();
		GameObject menu = Make("LevelSelect");
		menu.AddComponent<SelectLevel>();
		// Start is sent only after every named object exists, with LevelSelect last.
		foreach (string name in new[] { "World1", "World2", "World3", "World4", "Button3e", "LevelSelect" })
			GameObject.Find(name).SendMessage("Start");
	}

	static string[] StageButtonsShown(string world)
	{
		// Keeps the shown buttons a to e of one world, so a count of 5 means the whole world is
		// open.
		return stages.Select(s => "Button" + world + s).Where(Shown).ToArray();
	}

	[Fact]
	public void SavedProgressLiftsLocksAndWorldButtonsShowTheirStages()
	{
		PlayerPrefs.SetInt("IsTestLevelOneCompleted", 1);
		BuildLevelSelect();

		// The first-stage flag hides Lock1b alone, and world 1's stage buttons stay hidden until
		// its world button is tapped.
		Assert.Equal(locks.Where(name => name != "Lock1b"), locks.Where(Shown));
		Assert.Empty(StageButtonsShown("1"));

		Tap("World1");
		Assert.False(Shown("Scroll View"));
		Assert.True(Shown("Worldtitle1"));
		Assert.Equal(5, StageButtonsShown("1").Length);

		Tap("World2");
		Assert.Empty(StageButtonsShown("2"));

		Tap("World4");
		Assert.Equal(5, StageButtonsShown("4").Length);
	}

	[Fact]
	public void ClearingStage2aLiftsTheLockOfStage2b()
	{
		// Reaching Goal2a with a body tagged Player records the clear; no flag is set by hand.
		BuildStage("Goal2a", 0, 0).SendMessage("OnTriggerEnter", Body("Player", "Player"));
		Application.LoadLevel("levelselection");

		BuildLevelSelect();

		Assert.False(Shown("Lock2b"));
		Assert.True(Shown("Lock2c"));
	}

	[Fact]
	public void EachCompletionFlagOfOneLiftsOnlyTheNextLock()
	{
		var chain = new (string key, string unlocks)[]
		{
			("IsTestLevelOneCompleted", "Lock1b"), ("IsLevel1bCompleted", "Lock1c"), ("IsLevel1cCompleted", "Lock1d"),
			("IsLevel1dCompleted", "Lock1e"), ("IsLevel1eCompleted", "Lock2"), ("IsLevel2aCompleted", "Lock2b"),
			("IsLevel2bCompleted", "Lock2c"), ("IsLevel2cCompleted", "Lock2d"), ("IsLevel2dCompleted", "Lock2e"),
			("IsLevel2eCompleted", "Lock3"), ("IsLevel3aCompleted", "Lock3b"), ("IsLevel3bCompleted", "Lock3c"),
			("IsLevel3cCompleted", "Lock3d"), ("IsLevel3dCompleted", "Lock3e"), ("IsLevel3eCompleted", "Lock4"),
		};
		foreach (var link in chain)
		{
			foreach (int value in new[] { 0, 1, 2 })
			{
				Clear();
				PlayerPrefs.SetInt(link.key, value);
				BuildLevelSelect();
				string[] lifted = locks.Where(name => !Shown(name)).ToArray();
				// Only the value 1 counts: 0 and 2 lift nothing, while 1 lifts exactly the paired
				// lock, so IsLevel2bCompleted set to 1 lifts only Lock2c.
				Assert.Equal(value == 1 ? new[] { link.unlocks } : new string[0], lifted);
			}
		}
	}

	[Fact]
	public void LaterWorldsAndStage3eOpenOnlyOnceThePreviousStageIsDone()
	{
		BuildLevelSelect();
		Tap("World2");
		Tap("World3");
		Assert.Empty(StageButtonsShown("2"));
		Assert.Empty(StageButtonsShown("3"));

		Clear();
		PlayerPrefs.SetInt("IsLevel1eCompleted", 1);
		PlayerPrefs.SetInt("IsLevel2eCompleted", 1);
		BuildLevelSelect();
		Tap("World2");
		Tap("World3");
		Assert.Equal(5, StageButtonsShown("2").Length);
		Assert.Equal(5, StageButtonsShown("3").Length);
		Tap("Button3e");
		// With 1e and 2e done but not 3d, tapping Button3e loads nothing, so the loaded name stays
		// empty.
		Assert.Equal("", Application.loadedLevelName);

		Clear();
		PlayerPrefs.SetInt("IsLevel2eCompleted", 1);
		PlayerPrefs.SetInt("IsLevel3dCompleted", 1);
		BuildLevelSelect();
		Tap("World3");
		Tap("Button3e");
		Assert.Equal("stonedlevel15", Application.loadedLevelName);
	}
}
