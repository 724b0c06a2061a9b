/*
 * Serves as the goal volume that ends level 2a. While bodies sit inside it, it pushes them upward.
 * When the player enters, it samples the current trophy and gem counts, persists this level's
 * trophy and gem flags, and reports achievement progress through Unity's Social API. It then plays
 * the attached audio, saves the level-completed flag and asks the LevelUIManager to show the
 * completion screen. Start has to run before the player arrives, because every threshold check
 * uses the thirty flags cached there rather than fresh PlayerPrefs reads.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The attribute makes Unity add a CapsuleCollider when none is present, so Awake always finds a
/// collider to switch into trigger mode.
/// </summary>
[RequireComponent(typeof(CapsuleCollider))]
public class Goal2a : MonoBehaviour {
	
	/// <summary>
	/// Upward force applied on each physics step to every rigidbody overlapping the volume; zero
	/// leaves bodies unaffected.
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
	/// Trophy flags cached from the TrophyCollected keys, 0 when a key is unset; this class writes
	/// them only as 1, so their sum counts levels whose trophy flag is set.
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
	/// Gem flags cached from the GemCollected keys and summed the same way for the gem
	/// achievements.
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
	/// Thresholds compared against the flag sums in OnTriggerEnter.
	/// </summary>
	private int one = 1;
	private int three = 3;
	private int five = 5;
	private int ten = 10;
	private int fifteen = 15;

	void Awake() {
		// Trigger mode lets the player pass into the volume and makes Unity call the OnTrigger
		// methods instead of resolving a collision.
		collider.isTrigger = true;
	}

	void Start() {

		// Read once per scene load; writes made later in OnTriggerEnter do not refresh these
		// fields, which is why the threshold checks add 1 for the flag just set.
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
	/// Seconds the player has spent inside the volume, grown in OnTriggerStay and reset on exit.
	/// </summary>
	private float counter;
	void OnTriggerStay(Collider other){
		if (other.rigidbody) {
			// Applies to every rigidbody in the trigger, the player included, for as long as it
			// overlaps.
			other.rigidbody.AddForce(Vector3.up * this.lift);
		}
		if (other.tag == "Player") {
			counter += Time.deltaTime;
		}
	}
	void OnTriggerEnter(Collider other) {
		if (other.tag != "Player")
			return;
		// A TrophyDisplay and a GemDisplay are expected in the scene; their counts are sampled the
		// moment the player enters.
		td = (TrophyDisplay) GameObject.FindObjectOfType (typeof(TrophyDisplay));
		gd = (GemDisplay) GameObject.FindObjectOfType (typeof(GemDisplay));

		trophiesCollectedthisLevel = td.trophiesCollected;
		gemsCollectedthisLevel = gd.coinsCollected;

		// Sets this level's trophy flag only when exactly three trophies are held on entry and the
		// flag cached at Start is not 1; the flag is written before sign-in, so it stays set even
		// if authentication fails.
		if (trophiesCollectedthisLevel == 3 && tc2a != 1) {
			PlayerPrefs.SetInt ("TrophyCollected2a", 1);
			// Authentication is asynchronous, so the reports below run later in the callback and
			// only on a successful sign-in.
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					

					// Runs only when the trophy flags read at Start sum to less than one.
					if (one > (tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e)) {

						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_C", 100.0f, (bool success2) => {
						});
					}

					// The cached sum plus 1 counts the flag just set. Example: with 1a and 1b set
					// at load, 2 + 1 = 3 reports B; with nothing set, 0 + 1 = 1 matches no branch,
					// and only the report above fires.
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

		// Gem counterpart: it requires exactly 20 gems and an unset cached gem flag, then persists
		// the flag before authenticating.
		if (gemsCollectedthisLevel == 20 && gc2a != 1) {
			PlayerPrefs.SetInt ("GemCollected2a", 1);
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					
					
					// True only when no gem flag was set at load, which makes this the first one.
					if (one > (gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e)) {
						
						Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_K", 100.0f, (bool success2) => {
						});
					}
					
					// Same +1 tally as the trophy branch. For example, four gem flags at load give
					// 5, which reports I; at most one threshold can match per entry.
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

		// The completion steps run for the player, whatever the counts.
		audio.Play ();
		// Expects an active object named UIManager that carries a LevelUIManager component.
		UIManager = GameObject.Find ("UIManager");
		ui = UIManager.GetComponent<LevelUIManager> ();
		// The Save below flushes this completion flag together with any trophy or gem flag set
		// above.
		PlayerPrefs.SetInt ("IsLevel2aCompleted", 1);
		PlayerPrefs.Save ();
		ui.ShowLevelComplete ();
	}

	void OnTriggerExit(Collider other){
		if (other.tag == "Player") {
			// Resetting here makes the time count start over on each new entry.
			counter = 0;
		}
	}
}
