/*
 * Plays the intro and dialogue scripts, either on a simulated clock or by taps, and checks which
 * cameras, renderers and panels are active at each step and which level loads at the end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CutsceneTests : HostTest
{
	[Fact]
	public void IntroHandsOverToTheNextCameraEveryFiveSecondsThenLoadsTheMainMenu()
	{
		string[] cameras = { "Cam1", "Cam2", "Cam3", "Cam4", "Cam5", "Cam6" };
		foreach (string name in cameras)
			Make(name).AddComponent<Camera>();
		Animation cam5Shot = GameObject.Find("Cam5").AddComponent<Animation>();
		Animation playerAnimation = Make("Armature").AddComponent<Animation>();
		Renderer question = Make("question").AddComponent<Renderer>();
		GameObject director = Make("Director");
		director.AddComponent<SwitchCam>();
		director.SendMessage("Start");

		// Each check falls midway between the five-second switches. At 2.5 s Cam1 shows, every 5 s
		// up to 27.5 s the next camera from Cam2 to Cam6 shows, and at 32.5 s the main menu loads.
		Frame(2.5f, director);
		Assert.Equal("Cam1", cameras.Single(name => GameObject.Find(name).camera.enabled));
		Assert.False(question.enabled);
		for (int shot = 2; shot <= 6; shot++)
		{
			Frame(5f, director);
			Assert.Equal("Cam" + shot, cameras.Single(name => GameObject.Find(name).camera.enabled));
			// The player animation plays from Cam3 on and Cam5's own animation from Cam5 on, while
			// the question mark shows only on the last shot.
			Assert.Equal(shot >= 3, playerAnimation.isPlaying);
			Assert.Equal(shot >= 5, cam5Shot.isPlaying);
			Assert.Equal(shot == 6, question.enabled);
		}
		Assert.Equal("", Application.loadedLevelName);

		Frame(5f, director);
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void StartButtonBringsTheDialogueWhoseSevenTapsStepThroughTheBubblesThenLoadLevelSelection()
	{
		string[] bubbles = { "dialogueplop1", "dialogueelder1", "dialogueelder2", "dialogueelder3", "dialogueplop2", "dialogueplop3" };
		foreach (string name in bubbles)
			Make(name).AddComponent<Renderer>();
		foreach (string name in new[] { "MainCam", "Cam1", "Cam2" })
			Make(name).AddComponent<Camera>();
		GameObject startButton = Make("StartButton");
		startButton.AddComponent<FirstButton>();
		GameObject dialogueButton = Make("DialogueButton");
		dialogueButton.AddComponent<Startscene>();
		// Both buttons are started by hand. Afterwards every bubble is hidden and the dialogue
		// button waits inactive.
		dialogueButton.SendMessage("Start");
		startButton.SendMessage("Start");
		// The cameras are held by reference so their activeSelf can still be read after the taps
		// switch them off.
		GameObject cam1 = GameObject.Find("Cam1");
		GameObject cam2 = GameObject.Find("Cam2");
		Assert.All(bubbles, name => Assert.False(GameObject.Find(name).renderer.enabled));
		Assert.False(dialogueButton.activeSelf);

		Tap("StartButton");
		Assert.False(Shown("MainCam"));
		Assert.False(startButton.activeSelf);
		Assert.True(dialogueButton.activeSelf);

		for (int tap = 1; tap <= 6; tap++)
		{
			Tap("DialogueButton");
			Assert.Equal(bubbles[tap - 1], bubbles.Single(name => GameObject.Find(name).renderer.enabled));
			// Cam1 stays on for taps 1 to 4. Cam2 is on at tap 1, off for taps 2 to 4 and on again
			// for taps 5 and 6.
			Assert.Equal(tap <= 4, cam1.activeSelf);
			Assert.Equal(tap < 2 || tap > 4, cam2.activeSelf);
		}
		Assert.Equal("", Application.loadedLevelName);

		// The seventh tap, after the last bubble, loads the level selection.
		Tap("DialogueButton");
		Assert.Equal("levelselection", Application.loadedLevelName);
	}

	[Fact]
	public void DialoguePanelsAppearAndGiveWayOnAThreeSecondClock()
	{
		string[] panels = { "d1", "d2", "d3", "d4", "bg1", "bg2" };
		foreach (string name in panels)
			Make(name);
		GameObject dialogue = Make("Dialogue");
		dialogue.AddComponent<SwitchDialog>();
		dialogue.SendMessage("Start");
		string Showing() => string.Join(" ", panels.Where(Shown));

		// Start hides every panel. With checks 1.5 s off the 3 s ticks, each dialogue panel stays
		// for two ticks beside the next one, and a background stays once it has been shown.
		Frame(1.5f, dialogue);
		Assert.Equal("", Showing());
		Frame(3f, dialogue);
		Assert.Equal("d1 bg1", Showing());
		Frame(3f, dialogue);
		Assert.Equal("d1 d2 bg1 bg2", Showing());
		Frame(3f, dialogue);
		Assert.Equal("d2 d3 bg1 bg2", Showing());
		Frame(3f, dialogue);
		Assert.Equal("d3 d4 bg1 bg2", Showing());
	}

	[Fact]
	public void GranPlopPanelsShowOneAtATimeInTheirOrder()
	{
		// The panels appear in this order, not by their numbers, one at a time, and both
		// backgrounds end up shown.
		string[] order = { "d2", "d6", "d7", "d8", "d9", "d10", "d4", "d5", "d13", "d11", "d14", "d12", "d15" };
		foreach (string name in order.Concat(new[] { "bg1", "bg2" }))
			Make(name);
		GameObject dialogue = Make("Dialogue");
		dialogue.AddComponent<SwitchGranPlop>();
		dialogue.SendMessage("Start");

		Frame(1.5f, dialogue);
		Assert.DoesNotContain(order, Shown);
		foreach (string panel in order)
		{
			Frame(3f, dialogue);
			Assert.Equal(panel, order.Single(Shown));
		}
		Assert.True(Shown("bg2"));
		Assert.True(Shown("bg1"));
	}
}
