/*
 * Drives a level's NGUI screens by toggling scene objects found by name: the in-play HUD (buttons,
 * joystick, health, gem and trophy counters), a pause menu, a level-complete panel and a timed
 * trophy message. Update polls the virtual button "P" while unpaused and "R" while paused,
 * swapping the HUD for the menu and setting Time.timeScale to 0 or back to 1. Other scripts call
 * ShowLevelComplete and ShowTrophyCollected; the latter only sets a flag and timestamp that Update
 * turns into a timed display.
 */
using UnityEngine;


public class LevelUIManager : MonoBehaviour {

	private GameObject AButton;
	private GameObject BButton;
	private GameObject LevelComplete;
	private GameObject PauseBG;
	private GameObject PauseButton;
	private GameObject ResumeButton;
	private GameObject NextLevelButton;
	private GameObject ReloadLevelButton;
	private GameObject MainMenuButton;
	private GameObject Joystick;
	private GameObject HealthUI;
	private GameObject HealthLabel;
	private GameObject GemUI;
	private GameObject LCGemUI;
	private GameObject TrophyUI;
	private GameObject LCTrophyUI;
	private GameObject GemLabel;
	private GameObject LCGemLabel;
	private GameObject TrophyLabel;
	private GameObject LCTrophyLabel;
	private GameObject RateButton;
	private GameObject FBButton;
	private GameObject GoogleButton;
	private GameObject TrophyMessage;

	
	/// <summary>
	/// Seconds the trophy message stays visible, measured from timestamp.
	/// </summary>
	float trophyMessageDelay = 3f;
	float gemMessageDelay = 2f;

	/// <summary>
	/// Selects which virtual button Update polls: false checks for pause, true for resume.
	/// </summary>
	private bool isPaused;
	VCButtonBase rbtn;
	VCButtonBase pbtn;
	VCButtonBase xbtn;
	VCButtonBase fbtn;
	VCButtonBase gbtn;

	private bool isTrophyCollected;
	private bool isGemCollected;

	/// <summary>
	/// Time.timeSinceLevelLoad at the most recent trophy collection.
	/// </summary>
	float timestamp;
	// Use this for initialization
	void Awake ()
	{

		// GameObject.Find returns only active objects, so these panels are looked up here, before
		// Start deactivates them; once hidden they could no longer be found by name.
		LevelComplete = GameObject.Find("LevelComplete");
		PauseBG = GameObject.Find("PauseBG");
		NextLevelButton = GameObject.Find("NextLevelButton");
		ReloadLevelButton = GameObject.Find("ReloadLevelButton");
		MainMenuButton = GameObject.Find("MainMenuButton");
		ResumeButton = GameObject.Find("ResumeButton");
		RateButton = GameObject.Find("RateButton");
		FBButton = GameObject.Find("FBButton");
		GoogleButton = GameObject.Find("GoogleButton");
		TrophyMessage = GameObject.Find("TrophyCollectedMessage");
	}
	void Start() {
		isTrophyCollected = false;
		pbtn = VCButtonBase.GetInstance("P");
		rbtn = VCButtonBase.GetInstance("R");

		AButton = GameObject.Find("AButton");
		BButton = GameObject.Find("BButton");
		Joystick = GameObject.Find("AnalogJoystick");
		HealthUI = GameObject.Find("HealthUI");
		HealthLabel = GameObject.Find("HealthLabel");
		PauseButton = GameObject.Find("PauseButton");
		GemUI = GameObject.Find("GemUI");
		// The LC_ counters are found while still active and hidden at the end of Start; the pause
		// and level-complete screens show them in place of the HUD counters.
		LCGemUI = GameObject.Find("LC_GemUI"); 
		TrophyUI = GameObject.Find("TrophyUI");
		LCTrophyUI = GameObject.Find("LC_TrophyUI"); 
		GemLabel = GameObject.Find ("GemLabel");
		LCGemLabel = GameObject.Find("LC_GemLabel"); 
		TrophyLabel = GameObject.Find ("TrophyLabel");
		LCTrophyLabel = GameObject.Find("LC_TrophyLabel"); 
		
		NGUITools.SetActive(LevelComplete, false);
		NGUITools.SetActive(NextLevelButton, false);
		NGUITools.SetActive(ReloadLevelButton, false);
		NGUITools.SetActive(MainMenuButton, false);
		NGUITools.SetActive(PauseBG, false);
		NGUITools.SetActive(ResumeButton, false);
		NGUITools.SetActive(TrophyMessage, false);
		NGUITools.SetActive(FBButton, false);
		NGUITools.SetActive(GoogleButton, false);
		NGUITools.SetActive(RateButton, false);
		NGUITools.SetActive(LCGemUI, false);
		NGUITools.SetActive(LCGemLabel, false);
		NGUITools.SetActive(LCTrophyUI, false);
		NGUITools.SetActive(LCTrophyLabel, false);
		isPaused = false;
	}

	void Update ()
	{
		// The message is reactivated every frame while the flag is set. timeSinceLevelLoad follows
		// the scaled clock, so it stops while timeScale is 0; a trophy at 10 s hides the message
		// on the first frame past 13 s.
		if(isTrophyCollected) {
			NGUITools.SetActive(TrophyMessage, true);
			if(Time.timeSinceLevelLoad > (timestamp + trophyMessageDelay)) {
				NGUITools.SetActive(TrophyMessage, false);
				isTrophyCollected = false;
			}
		}

		Debug.Log (isPaused);
		if(!isPaused) {
			Debug.Log ("checkpausing");
			CheckforPause ();
		} 
		else {
			Debug.Log ("checkresuming");
			CheckforResume();
		}
	}

	void LateUpdate ()
	{
	}

		
	//checks for pause and shows the pause menu
	public void CheckforPause() {
		pbtn = VCButtonBase.GetInstance("P");
		// Time is frozen first, and isPaused is set last so the next Update polls the resume
		// button instead.
		if(pbtn.Pressed) {
			Time.timeScale = 0f;
			pbtn.ForceRelease();
			NGUITools.SetActive(PauseButton, false);
			Debug.Log ("ping");
			NGUITools.SetActive(AButton, false);
			NGUITools.SetActive(BButton, false);
			NGUITools.SetActive(Joystick, false);
			NGUITools.SetActive(HealthUI, false);
			NGUITools.SetActive(HealthLabel, false);
			NGUITools.SetActive(GemUI, false);
			NGUITools.SetActive(GemLabel, false);
			NGUITools.SetActive(TrophyUI, false);
			NGUITools.SetActive(TrophyLabel, false);


			// The end-of-level gem and trophy counters replace the hidden HUD ones on the pause
			// screen.
			NGUITools.SetActive(LCGemUI, true);
			NGUITools.SetActive(LCGemLabel, true);
			NGUITools.SetActive(LCTrophyUI, true);
			NGUITools.SetActive(LCTrophyLabel, true);

			NGUITools.SetActive(PauseBG, true);
			NGUITools.SetActive(FBButton, true);
			NGUITools.SetActive(GoogleButton, true);
			NGUITools.SetActive(RateButton, true);
			NGUITools.SetActive(ReloadLevelButton, true);
			NGUITools.SetActive(ResumeButton, true);
			NGUITools.SetActive(MainMenuButton, true);
			isPaused = true;
		}
	}

	public void CheckforResume() {
		rbtn = VCButtonBase.GetInstance("R");
		// Undoes CheckforPause's changes; NextLevelButton and LevelComplete are left alone because
		// pausing never shows them. Time.timeScale is restored only after the menu is hidden and
		// isPaused cleared.
		if(rbtn.Pressed) {
			rbtn.ForceRelease();
			NGUITools.SetActive(ResumeButton, false);
			Debug.Log ("resuming");
			NGUITools.SetActive (AButton, true);
			NGUITools.SetActive (BButton, true);
			NGUITools.SetActive (Joystick, true);
			NGUITools.SetActive (HealthUI, true);
			NGUITools.SetActive (HealthLabel, true);
			NGUITools.SetActive(GemUI, true);
			NGUITools.SetActive(GemLabel, true);
			NGUITools.SetActive(TrophyUI, true);
			NGUITools.SetActive(TrophyLabel, true);

			NGUITools.SetActive (FBButton, false);
			NGUITools.SetActive (GoogleButton, false);
			NGUITools.SetActive (RateButton, false);

			NGUITools.SetActive(LCGemUI, false);
			NGUITools.SetActive(LCGemLabel, false);
			NGUITools.SetActive(LCTrophyUI, false);
			NGUITools.SetActive(LCTrophyLabel, false);
			NGUITools.SetActive(ReloadLevelButton, false);
			NGUITools.SetActive(MainMenuButton, false);
			NGUITools.SetActive(PauseBG, false);
			NGUITools.SetActive(PauseButton, true);
			isPaused = false;
			Time.timeScale = 1f;
		}	
	}
	
	public void ShowLevelComplete ()
	{
		// Freezes time and shows the end screen, which unlike the pause menu includes
		// LevelComplete and NextLevelButton and hides PauseBG and ResumeButton. isPaused stays
		// false, so Update keeps calling CheckforPause each frame.
		Time.timeScale = 0f;
		NGUITools.SetActive(PauseButton, false);
		
		NGUITools.SetActive(AButton, false);
		NGUITools.SetActive(BButton, false);
		NGUITools.SetActive(Joystick, false);
		NGUITools.SetActive(HealthUI, false);
		NGUITools.SetActive(HealthLabel, false);
		NGUITools.SetActive(GemUI, false);
		NGUITools.SetActive(GemLabel, false);
		NGUITools.SetActive(TrophyUI, false);
		NGUITools.SetActive(TrophyLabel, false);
		NGUITools.SetActive(PauseBG, false);
		NGUITools.SetActive(ResumeButton, false);
		
		NGUITools.SetActive(LCGemUI, true);
		NGUITools.SetActive(LCGemLabel, true);
		NGUITools.SetActive(LCTrophyUI, true);
		NGUITools.SetActive(LCTrophyLabel, true);
		
		NGUITools.SetActive (FBButton, true);
		NGUITools.SetActive (GoogleButton, true);
		NGUITools.SetActive (RateButton, true);
		NGUITools.SetActive (LevelComplete, true);
		NGUITools.SetActive (ReloadLevelButton, true);
		NGUITools.SetActive (NextLevelButton, true);
		NGUITools.SetActive (MainMenuButton, true);
	}

	/// <summary>
	/// Calling again while the message is visible restarts its three-second window from the new
	/// timestamp.
	/// </summary>
	public void ShowTrophyCollected() {
		isTrophyCollected = true;
		timestamp = Time.timeSinceLevelLoad;
	}


}
