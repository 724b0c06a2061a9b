/*
 * Turns this object's capsule collider into a trigger at the end of level 3d. Bodies inside it are
 * pushed upward, and each entry by the player marks the level as complete and opens the completion
 * UI. Start copies fifteen trophy flags and fifteen gem flags from PlayerPrefs into fields.
 * OnTriggerEnter compares the scene's TrophyDisplay and GemDisplay counts against full totals,
 * sets this level's flags, and, after an asynchronous sign-in, reports achievements chosen by how
 * many flags were already set. The copied flags are not refreshed during the scene, so the sums
 * leave out the flag just written and add one for it.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;


[RequireComponent(typeof(CapsuleCollider))]
public class Goal3d : MonoBehaviour {

	/// <summary>
	/// Applied with ForceMode.Force on every physics step to each rigidbody inside the trigger, so
	/// lighter bodies rise faster.
	/// </summary>
	public float lift;
	public float loadDelay;
	public int nextLevelIndex; 
	GameObject AButton; 
	GameObject UIManager;
	LevelUIManager ui;
	GameObject BButton; 
	GameObject LevelComplete; 
	GameObject NextLevelButton;
	GameObject Joystick;
	GameObject HealthUI; 
	GameObject HealthLabel;
	GameObject GemUI; 
	GameObject GemLabel; 
	TrophyDisplay td;
	GemDisplay gd;
	int trophiesCollectedthisLevel;
	int gemsCollectedthisLevel;
	/// <summary>
	/// Trophy flags as read in Start. These goal scripts write each flag as 1, so the achievement
	/// rules add them up to count how many flags are set.
	/// </summary>
	int tc1a; int tc1b;	int tc1c;	int tc1d;	int tc1e;	int tc2a;	int tc2b;	int tc2c;	int tc2d;	int tc2e;	int tc3a;	int tc3b;	int tc3c;	int tc3d;	int tc3e;
	/// <summary>
	/// Gem flags, with the same layout and use as the trophy flags above.
	/// </summary>
	int gc1a; int gc1b;	int gc1c;	int gc1d;	int gc1e;	int gc2a;	int gc2b;	int gc2c;	int gc2d;	int gc2e;	int gc3a;	int gc3b;	int gc3c;	int gc3d;	int gc3e;
	/// <summary>
	/// Thresholds that the Authenticate callbacks compare against the flag sums.
	/// </summary>
	int one = 1;
	int three = 3;
	int five = 5;
	int ten = 10;
	int fifteen = 15;
	float counter;

	void Awake() {
		// Because the collider is forced to be a trigger here, it never blocks bodies and only
		// raises the trigger callbacks below.
		GetComponent<Collider>().isTrigger = true;
	}

	void Start() {
		// Runs once per scene load, and a missing key reads as 0. OnTriggerEnter depends on these
		// values staying as they were at load.
		tc1a = PlayerPrefs.GetInt("TrophyCollected1a", 0);
		tc1b = PlayerPrefs.GetInt("TrophyCollected1b", 0);
		tc1c = PlayerPrefs.GetInt("TrophyCollected1c", 0);
		tc1d = PlayerPrefs.GetInt("TrophyCollected1d", 0);
		tc1e = PlayerPrefs.GetInt("TrophyCollected1e", 0);
		tc2a = PlayerPrefs.GetInt("TrophyCollected2a", 0);
		tc2b = PlayerPrefs.GetInt("TrophyCollected2b", 0);
		tc2c = PlayerPrefs.GetInt("TrophyCollected2c", 0);
		tc2d = PlayerPrefs.GetInt("TrophyCollected2d", 0);
		tc2e = PlayerPrefs.GetInt("TrophyCollected2e", 0);
		tc3a = PlayerPrefs.GetInt("TrophyCollected3a", 0);
		tc3b = PlayerPrefs.GetInt("TrophyCollected3b", 0);
		tc3c = PlayerPrefs.GetInt("TrophyCollected3c", 0);
		tc3d = PlayerPrefs.GetInt("TrophyCollected3d", 0);
		tc3e = PlayerPrefs.GetInt("TrophyCollected3e", 0);
		gc1a = PlayerPrefs.GetInt("GemCollected1a", 0);
		gc1b = PlayerPrefs.GetInt("GemCollected1b", 0);
		gc1c = PlayerPrefs.GetInt("GemCollected1c", 0);
		gc1d = PlayerPrefs.GetInt("GemCollected1d", 0);
		gc1e = PlayerPrefs.GetInt("GemCollected1e", 0);
		gc2a = PlayerPrefs.GetInt("GemCollected2a", 0);
		gc2b = PlayerPrefs.GetInt("GemCollected2b", 0);
		gc2c = PlayerPrefs.GetInt("GemCollected2c", 0);
		gc2d = PlayerPrefs.GetInt("GemCollected2d", 0);
		gc2e = PlayerPrefs.GetInt("GemCollected2e", 0);
		gc3a = PlayerPrefs.GetInt("GemCollected3a", 0);
		gc3b = PlayerPrefs.GetInt("GemCollected3b", 0);
		gc3c = PlayerPrefs.GetInt("GemCollected3c", 0);
		gc3d = PlayerPrefs.GetInt("GemCollected3d", 0);
		gc3e = PlayerPrefs.GetInt("GemCollected3e", 0);
	}

	void OnTriggerStay(Collider other) {
		// A body without a rigidbody gets no lift, but a Player-tagged collider still adds to
		// counter.
		if (other.rigidbody) {
			other.rigidbody.AddForce(Vector3.up * lift, ForceMode.Force);
		}
		if (other.tag == "Player") {	
			counter = counter + Time.deltaTime;
		}
	}

	/// <summary>
	/// Only the player entering completes the level. A TrophyDisplay and a GemDisplay
	/// must be in the scene.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.tag != "Player")
			return;
		// FindObjectOfType gives null when no instance exists, and the reads below would then
		// throw before any flag or completion is saved.
		td = FindObjectOfType(typeof(TrophyDisplay)) as TrophyDisplay;
		gd = FindObjectOfType(typeof(GemDisplay)) as GemDisplay;
		trophiesCollectedthisLevel = td.trophiesCollected;
		gemsCollectedthisLevel = gd.coinsCollected;
		// Three trophies counts as the full set for this level. The guard reads the value copied
		// in Start, and the SetInt below does not change that field.
		if (trophiesCollectedthisLevel == 3 && tc3d != 1) {
			PlayerPrefs.SetInt("TrophyCollected3d", 1);
			Social.localUser.Authenticate((bool success) => {
				// Authenticate answers later, and the callback reads the fields as they are then.
				if (success == true) {
					// The trophy sum stays below one only while every trophy flag read in Start is 0.
					if (one > tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e)
						Social.ReportProgress("YOUR_ACHIEVEMENT_ID_C", 100.0f, (bool success2) => {});
					// The +1 counts the flag just set. For example, two other trophy flags set at
					// load give 2 + 1 = 3, so ID_B is reported; four give 5, so ID_D. At most one
					// branch of this chain matches.
					if (three == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1) {
						Social.ReportProgress("YOUR_ACHIEVEMENT_ID_B", 100.0f, (bool success2) => {});
					}
					else if (five == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1) {
						Social.ReportProgress("YOUR_ACHIEVEMENT_ID_D", 100.0f, (bool success2) => {});
					}
					else if (ten == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1) {
						Social.ReportProgress("YOUR_ACHIEVEMENT_ID_E", 100.0f, (bool success2) => {});
					}
					else if (fifteen == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1) {
						Social.ReportProgress("YOUR_ACHIEVEMENT_ID_G", 100.0f, (bool success2) => {});
					}
				}
			});
		}
		// Twenty gems is the full count for this level. The gem path mirrors the trophy path, with
		// its own flag and achievements.
		if (gemsCollectedthisLevel == 20 && gc3d != 1) {
			PlayerPrefs.SetInt("GemCollected3d", 1);
			Social.localUser.Authenticate((bool success) => {
				if (success == true) {
					// A sum of 0 makes this the first gem flag; since 0 + 1 matches none of the
					// thresholds below, only ID_K is reported.
					if (one > gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e)
						Social.ReportProgress("YOUR_ACHIEVEMENT_ID_K", 100.0f, (bool success2) => {});
					if (three == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1) {
						Social.ReportProgress("YOUR_ACHIEVEMENT_ID_J", 100.0f, (bool success2) => {});
					}
					else if (five == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1) {
						Social.ReportProgress("YOUR_ACHIEVEMENT_ID_I", 100.0f, (bool success2) => {});
					}
					else if (ten == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1) {
						Social.ReportProgress("YOUR_ACHIEVEMENT_ID_H", 100.0f, (bool success2) => {});
					}
					else if (fifteen == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1) {
						Social.ReportProgress("YOUR_ACHIEVEMENT_ID_F", 100.0f, (bool success2) => {});
					}
				}
			});
		}
		// Runs whether or not either branch above matched, and does not wait for the Authenticate
		// callbacks.
		audio.Play();
		UIManager = GameObject.Find("UIManager"); 
		ui = UIManager.GetComponent<LevelUIManager>();
		// Save writes this flag to disk together with any trophy or gem flag set above, before the
		// completion UI opens.
		PlayerPrefs.SetInt("IsLevel3dCompleted", 1);
		PlayerPrefs.Save();
		ui.ShowLevelComplete();
	}
	
	/// <summary>
	/// Leaving the trigger resets the time that OnTriggerStay has built up while the player was
	/// inside.
	/// </summary>
	void OnTriggerExit(Collider other) {
		if (other.tag == "Player") {	
			counter = 0;
		}
	}
}
