/*
 * Acts as the goal volume for level 2b and mirrors the level 2a goal, differing only in the keys
 * it writes. Rigidbodies inside the trigger are lifted. On player entry, the trophy and gem counts
 * from the scene's displays decide whether the 2b flags are persisted and which Social
 * achievements are reported. Those decisions compare against flag totals cached in Start, so they
 * reflect saved progress as of scene load. Completion audio, the IsLevel2bCompleted flag and the
 * LevelUIManager's completion screen then follow on every player entry.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Guarantees a CapsuleCollider exists for Awake to mark as a trigger.
/// </summary>
[RequireComponent(typeof(CapsuleCollider))]
public class Goal2b : MonoBehaviour {
	
	/// <summary>
	/// Force per physics step pushing overlapping rigidbodies upward; the default 0 applies no
	/// lift.
	/// </summary>
	public float lift;
	public float loadDelay = 0.0f;
	public int nextLevelIndex = 0;
	
	private GameObject AButton;
	private GameObject UIManager;
	private LevelUIManager ui;
	private GameObject BButton;
	private GameObject LevelComplete;
	private GameObject NextLevelButton;
	private GameObject Joystick;
	private GameObject HealthUI;
	private GameObject HealthLabel;
	private GameObject GemUI;
	private GameObject GemLabel;
	private TrophyDisplay td;
	private GemDisplay gd;
	private int trophiesCollectedthisLevel;
	private int gemsCollectedthisLevel;
	
	/// <summary>
	/// Trophy flags loaded at Start, defaulting to 0; only 1 is ever written by this class, so
	/// adding them counts flagged levels.
	/// </summary>
	private int tc1a;
	private int tc1b;
	private int tc1c;
	private int tc1d;
	private int tc1e;
	private int tc2a;
	private int tc2b;
	private int tc2c;
	private int tc2d;
	private int tc2e;
	private int tc3a;
	private int tc3b;
	private int tc3c;
	private int tc3d;
	private int tc3e;
	
	/// <summary>
	/// Gem flags loaded at Start and added up the same way for the gem thresholds.
	/// </summary>
	private int gc1a;
	private int gc1b;
	private int gc1c;
	private int gc1d;
	private int gc1e;
	private int gc2a;
	private int gc2b;
	private int gc2c;
	private int gc2d;
	private int gc2e;
	private int gc3a;
	private int gc3b;
	private int gc3c;
	private int gc3d;
	private int gc3e;
	
	/// <summary>
	/// Fixed values the flag totals are compared with when awarding achievements.
	/// </summary>
	private int one = 1;
	private int three = 3;
	private int five = 5;
	private int ten = 10;
	private int fifteen = 15;
	
	void Awake() {
		// Makes the collider report overlaps through the OnTrigger callbacks rather than block the
		// player.
		collider.isTrigger = true;
	}
	
	void Start() {
		
		// Snapshot taken once at scene load; OnTriggerEnter does not update these fields, so its
		// checks add 1 for the flag it has just written.
		tc1a = PlayerPrefs.GetInt ("TrophyCollected1a", 0);
		tc1b = PlayerPrefs.GetInt ("TrophyCollected1b", 0);
		tc1c = PlayerPrefs.GetInt ("TrophyCollected1c", 0);
		tc1d = PlayerPrefs.GetInt ("TrophyCollected1d", 0);
		tc1e = PlayerPrefs.GetInt ("TrophyCollected1e", 0);
		tc2a = PlayerPrefs.GetInt ("TrophyCollected2a", 0);
		tc2b = PlayerPrefs.GetInt ("TrophyCollected2b", 0);
		tc2c = PlayerPrefs.GetInt ("TrophyCollected2c", 0);
		tc2d = PlayerPrefs.GetInt ("TrophyCollected2d", 0);
		tc2e = PlayerPrefs.GetInt ("TrophyCollected2e", 0);
		tc3a = PlayerPrefs.GetInt ("TrophyCollected3a", 0);
		tc3b = PlayerPrefs.GetInt ("TrophyCollected3b", 0);
		tc3c = PlayerPrefs.GetInt ("TrophyCollected3c", 0);
		tc3d = PlayerPrefs.GetInt ("TrophyCollected3d", 0);
		tc3e = PlayerPrefs.GetInt ("TrophyCollected3e", 0);
		
		gc1a = PlayerPrefs.GetInt ("GemCollected1a", 0);
		gc1b = PlayerPrefs.GetInt ("GemCollected1b", 0);
		gc1c = PlayerPrefs.GetInt ("GemCollected1c", 0);
		gc1d = PlayerPrefs.GetInt ("GemCollected1d", 0);
		gc1e = PlayerPrefs.GetInt ("GemCollected1e", 0);
		gc2a = PlayerPrefs.GetInt ("GemCollected2a", 0);
		gc2b = PlayerPrefs.GetInt ("GemCollected2b", 0);
		gc2c = PlayerPrefs.GetInt ("GemCollected2c", 0);
		gc2d = PlayerPrefs.GetInt ("GemCollected2d", 0);
		gc2e = PlayerPrefs.GetInt ("GemCollected2e", 0);
		gc3a = PlayerPrefs.GetInt ("GemCollected3a", 0);
		gc3b = PlayerPrefs.GetInt ("GemCollected3b", 0);
		gc3c = PlayerPrefs.GetInt ("GemCollected3c", 0);
		gc3d = PlayerPrefs.GetInt ("GemCollected3d", 0);
		gc3e = PlayerPrefs.GetInt ("GemCollected3e", 0);
		
	}
	
	/// <summary>
	/// Time in seconds the player has remained in the trigger, zeroed when the player leaves.
	/// </summary>
	private float counter;
	void OnTriggerStay(Collider other){
		if (other.rigidbody) {
			// Every overlapping rigidbody is pushed, not only the player.
			other.rigidbody.AddForce(Vector3.up * this.lift);
		}
		if (other.tag == "Player") {
			counter += Time.deltaTime;
		}
	}
	void OnTriggerEnter(Collider other) {
		if (other.tag != "Player")
			return;
		// Assumes both displays exist in the scene; their counts are taken the moment the player
		// enters.
		td = (TrophyDisplay) GameObject.FindObjectOfType (typeof(TrophyDisplay));
		gd = (GemDisplay) GameObject.FindObjectOfType (typeof(GemDisplay));
		
		trophiesCollectedthisLevel = td.trophiesCollected;
		gemsCollectedthisLevel = gd.coinsCollected;
		
		// Requires exactly three trophies on entry and a 2b flag that was not 1 at load; the flag
		// is saved before authentication, so a failed sign-in still leaves it set.
		if (trophiesCollectedthisLevel == 3 && tc2b != 1) {
			PlayerPrefs.SetInt ("TrophyCollected2b", 1);
			// Reporting waits for the asynchronous sign-in and happens only if it succeeds.
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					
					
					// Proceeds only if the trophy flags read at Start sum to below one.
					if (one > (tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e)) {
						
						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_C", 100.0f, (bool success2) => {
						});
					}
					
					// The cached total plus 1 includes the 2b flag just written. For example, nine
					// flags at load give 10 and report E, while a total of 0 gives 1 and matches
					// no threshold.
					if (three == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1) {
						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_B", 100.0f, (bool success2) => {
						});
					} else if (five == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1) {
						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_D", 100.0f, (bool success2) => {
						});
					} else if (ten == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1) {
						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_E", 100.0f, (bool success2) => {
						});
					} else if (fifteen == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1) {
						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_G", 100.0f, (bool success2) => {
						});
					}
				}
				
			});
		}
		
		// Gem path: exactly 20 gems and an unset cached 2b gem flag trigger the save and the
		// reports.
		if (gemsCollectedthisLevel == 20 && gc2b != 1) {
			PlayerPrefs.SetInt ("GemCollected2b", 1);
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					
					
					// Holds only when the gem flags loaded at Start add up to zero, so 2b is the
					// first one.
					if (one > (gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e)) {
						
						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_K", 100.0f, (bool success2) => {
						});
					}
					
					// Uses the same +1 tally; for example, fourteen gem flags at load give 15 and
					// report F.
					if (three == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1) {
						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_J", 100.0f, (bool success2) => {
						});
					} else if (five == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1) {
						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_I", 100.0f, (bool success2) => {
						});
					} else if (ten == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1) {
						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_H", 100.0f, (bool success2) => {
						});
					} else if (fifteen == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1) {
						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_F", 100.0f, (bool success2) => {
						});
					}
				}
				
			});
		}
		
		// These completion steps run for the player, whatever the counts.
		audio.Play ();
		// Needs an active object named UIManager holding a LevelUIManager component.
		UIManager = GameObject.Find ("UIManager");
		ui = UIManager.GetComponent<LevelUIManager> ();
		// Saving here also persists any trophy or gem flag written earlier in this method.
		PlayerPrefs.SetInt ("IsLevel2bCompleted", 1);
		PlayerPrefs.Save ();
		ui.ShowLevelComplete ();
	}
	
	void OnTriggerExit(Collider other){
		if (other.tag == "Player") {
			// Leaving the volume zeroes the timer, so each visit is timed from scratch.
			counter = 0;
		}
	}
}
