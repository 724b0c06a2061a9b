/*
 * Completes a level when the player enters this goal trigger. It credits trophy and gem flags in
 * PlayerPrefs, unlocks count-based achievements through Social and then shows the level-complete
 * screen. Start caches all thirty collection flags, and OnTriggerEnter uses that snapshot plus the
 * flag it just set to choose a milestone. OnTriggerStay lifts rigidbodies and times the player's
 * stay, and OnTriggerExit clears the timer.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The required collider is the one Awake switches to trigger mode.
/// </summary>
[RequireComponent(typeof(CapsuleCollider))]
public class Goal3c : MonoBehaviour {

	/// <summary>
	/// Upward force applied on every physics step while a rigidbody overlaps the trigger.
	/// </summary>
	public float lift;
	public float loadDelay;
	public int nextLevelIndex;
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
	/// Snapshot of stored flags taken in Start. Writes made during this scene do not update it.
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
	/// Thresholds for the achievement comparisons below.
	/// </summary>
	private int one =1;
	private int three =3;
	private int five =5;
	private int ten =10;
	private int fifteen =15;

	private float counter;


	void Awake () {
		// Ensure the goal object's collider is a trigger (no physical interactions)
		collider.isTrigger = true;
	}
	
	// Use this for initialization
	void Start () {
		// Missing keys default to 0, so a fresh install starts every sum at zero.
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

	void OnTriggerStay (Collider other) {
		// If the objects that remain inside the goal object's collider have rigidbodies, apply upward force to them
		if ( other.rigidbody ) { 
			other.rigidbody.AddForce(Vector3.up*lift);
		}
		// If the object that stays within the collider is the player...
		if ( other.tag == "Player" ) {
			// Accumulate the time that the player is staying in the goal
			counter += Time.deltaTime;
		}

	}
	
	void OnTriggerEnter(Collider other) {
		// Non-player colliders end here, so only the player triggers completion.
		if ( other.tag != "Player" )
			return;
		td = FindObjectOfType(typeof(TrophyDisplay)) as TrophyDisplay;
		gd = FindObjectOfType(typeof(GemDisplay)) as GemDisplay;
		// If TrophyDisplay or GemDisplay is missing from the scene, the lookup gives null and this
		// line throws.
		trophiesCollectedthisLevel = td.trophiesCollected;
		gemsCollectedthisLevel = gd.coinsCollected;
		
		// Credits this level's trophy flag only when all three trophies are held and the flag was
		// not already 1 at Start.
		if (trophiesCollectedthisLevel == 3 && tc3c != 1) {
			// Set before sign-in is attempted, so crediting does not depend on authentication.
			PlayerPrefs.SetInt ("TrophyCollected3c", 1);
			
			Social.localUser.Authenticate((bool success) => {
				if (success == true) {
					// Fires only when no trophy flag was stored before, so this trophy is the
					// first.
					if (one > tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e ) {
						Social.ReportProgress("ACHIEVEMENT_ID_C", 100.0f, (bool success2) => {});
					}
					// The sum excludes the flag set above because the fields are stale, and +1
					// adds it back. For example, 9 stored flags give 9+1 = 10, so the ten branch
					// reports. Only one milestone in this chain can match.
					if (three == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e +1) {
						Social.ReportProgress("ACHIEVEMENT_ID_B", 100.0f, (bool success2) => {});
					}
					
					else if (five == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e +1) {
						Social.ReportProgress("ACHIEVEMENT_ID_D", 100.0f, (bool success2) => {});
					}
					
					else if (ten == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e +1) {
						Social.ReportProgress("ACHIEVEMENT_ID_E", 100.0f, (bool success2) => {});
					}
					
					else if (fifteen == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e +1) {
						Social.ReportProgress("ACHIEVEMENT_ID_G", 100.0f, (bool success2) => {});
					}
				}    
			}); 
		}
		
		// The gem path requires exactly 20 gems and uses its own flags and achievement IDs.
		if (gemsCollectedthisLevel == 20 && gc3c != 1) {
			PlayerPrefs.SetInt ("GemCollected3c", 1);
			
			Social.localUser.Authenticate((bool success) => {
				if (success == true) {
					// No earlier gem flags means this is the first.
					if (one > gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e ) {
						Social.ReportProgress("ACHIEVEMENT_ID_K", 100.0f, (bool success2) => {});
					}
					// Example: 14 stored gem flags give 14+1 = 15, so only the fifteen branch
					// reports.
					if (three == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e +1) {
						Social.ReportProgress("ACHIEVEMENT_ID_J", 100.0f, (bool success2) => {});
					}
					
					else if (five == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e +1) {
						Social.ReportProgress("ACHIEVEMENT_ID_I", 100.0f, (bool success2) => {});
					}
					
					else if (ten == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e +1) {
						Social.ReportProgress("ACHIEVEMENT_ID_H", 100.0f, (bool success2) => {});
					}
					
					else if (fifteen == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e +1) {
						Social.ReportProgress("ACHIEVEMENT_ID_F", 100.0f, (bool success2) => {});
					}
				}    
			});   
		}

		// Needs an AudioSource on this object.
		audio.Play();
		
		// The UI object is located by name at the moment the goal is entered.
		UIManager = GameObject.Find("UIManager");
		ui = UIManager.GetComponent<LevelUIManager>();

		// Save commits this completion flag together with any trophy or gem flag written above.
		PlayerPrefs.SetInt("IsLevel3cCompleted", 1);
		PlayerPrefs.Save();
		
		ui.ShowLevelComplete();
	}
	
	void OnTriggerExit ( Collider other ) {
		// If the player exits the goal zone, reset the time counter.
		if ( other.tag == "Player" ) {
			counter = 0.0f;
		}
	}
}
