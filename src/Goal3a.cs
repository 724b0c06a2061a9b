/*
 * Acts as the goal trigger for level 3a. It works like the other goal scripts: Start caches the
 * fifteen trophy flags and fifteen gem flags from PlayerPrefs. When the player enters, it compares
 * this level's counts from TrophyDisplay and GemDisplay with the full-set values. A newly
 * completed set is flagged, and the achievement for the milestone it reaches is reported through
 * Social. Rigidbodies inside are lifted, completion is saved, and LevelUIManager shows the
 * level-complete screen.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

[RequireComponent (typeof(CapsuleCollider))]
public class Goal3a : MonoBehaviour {
	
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
	
	
	/// <summary>
	/// /// BEGIN---get collected trophy/mushroom counts
	/// </summary>
	private TrophyDisplay td;
	/// <summary>
	/// Found by a scene search when the player arrives.
	/// </summary>
	private GemDisplay gd;
	
	/// <summary>
	/// Copied from the displays on entry and compared with 3 and 20.
	/// </summary>
	private int trophiesCollectedthisLevel;
	private int gemsCollectedthisLevel;
	
	/// <summary>
	/// Flags for the keys TrophyCollected1a to TrophyCollected3e. A value of 1 means that level's
	/// trophy set was recorded. They are cached once in Start.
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
	/// Gem flags cached the same way, from GemCollected1a to GemCollected3e.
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
	/// /// END---get collected trophy/mushroom counts
	/// </summary>
	
	private int one = 1; // first achievement in perfect bunch
	/// <summary>
	/// These are milestone totals counted across all levels. The check adds one to the cached sum
	/// for the set earned here.
	/// </summary>
	private int three = 3; // second achievement in perfect bunch
	private int five = 5; // third
	private int ten = 10; // fourth
	private int fifteen = 15; // fifth and last in perfect bunch
	
	
	/// <summary>
	/// Force magnitude added each physics step to bodies in the trigger.
	/// </summary>
	public float lift;
	public float loadDelay;
	public int nextLevelIndex;
	
	/// <summary>
	/// Accumulates the player's time inside the goal and is cleared on exit.
	/// </summary>
	float counter = 0;
	
	void Awake() {
		// Turns the required CapsuleCollider into a trigger so the OnTrigger callbacks fire.
		collider.isTrigger = true;
		
	}
	
	void Start(){
		
		// Absent keys read as 0. Values are fixed for the rest of the scene.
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
	
	
	/// <summary>
	/// Called every physics step while overlapping, so any rigidbody inside keeps rising as long as
	/// lift is above zero.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
		// If the entering collider has a rigidbody...
		if(other.rigidbody)
			// ... apply an upwards force.
			other.rigidbody.AddForce(Vector3.up * lift);
		
		if(other.tag == "Player")
			counter += Time.deltaTime;
		
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.tag != "Player")
			return;
		// Both display components must exist in the scene, or the reads below throw.
		td = FindObjectOfType(typeof(TrophyDisplay)) as TrophyDisplay;
		gd = FindObjectOfType(typeof(GemDisplay)) as GemDisplay;
		
		trophiesCollectedthisLevel = td.trophiesCollected;
		gemsCollectedthisLevel = gd.coinsCollected;
		
		
		// Fires on exactly 3 trophies when this level's cached flag is not 1. The flag is stored
		// before the asynchronous authentication, so it is kept even when reporting fails.
		if(trophiesCollectedthisLevel == 3 && tc3a != 1) {
			PlayerPrefs.SetInt("TrophyCollected3a", 1);
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					
					//got all trophies
					if (one > tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e) {  
						// Reached when no trophy flag was set before, so this is the first
						// completed set.
						Social.ReportProgress("ACHIEVEMENT_ID_C", 100.0, (bool success2) => {
							// handle success or failure
						});
					}
					// The cached sum excludes this level, so adding one counts it. For example, 2
					// + 1 = 3 reports B, and 14 + 1 = 15 reports G. A sum of 0 matches none of
					// these.
					if (three == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1) {  
						//currently 2 trophies
						Social.ReportProgress("ACHIEVEMENT_ID_B", 100.0, (bool success2) => {
							// handle success or failure
						});
					} 
					else if (five == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1) {
						//currently 4 trophies
						Social.ReportProgress("ACHIEVEMENT_ID_D", 100.0, (bool success2) => {
							// handle success or failure
						});
					}
					else if (ten == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1) {
						//currently 9 trophies
						Social.ReportProgress("ACHIEVEMENT_ID_E", 100.0, (bool success2) => {
							// handle success or failure
						});
					}
					else if (fifteen == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1) {
						//currently 14 trophies
						Social.ReportProgress("ACHIEVEMENT_ID_G", 100.0, (bool success2) => {
							// handle success or failure
						});
					}
				}
			});
		}
		
		// A gem set counts as complete at exactly 20 coins.
		if(gemsCollectedthisLevel == 20 && gc3a != 1) {
			PlayerPrefs.SetInt("GemCollected3a", 1);
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					//got all coins
					if (one > gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e) {  
						//first mushroom
						Social.ReportProgress("ACHIEVEMENT_ID_K", 100.0, (bool success2) => {
							// handle success or failure
						});
					}
					// Same +1 rule as for trophies. For example, 4 + 1 = 5 reports I, and 9 + 1 =
					// 10 reports H.
					if (three == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1) {  
						//currently 2 mushrooms
						Social.ReportProgress("ACHIEVEMENT_ID_J", 100.0, (bool success2) => {
							// handle success or failure
						});
					} 
					else if (five == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1) {
						//currently 4 mushrooms
						Social.ReportProgress("ACHIEVEMENT_ID_I", 100.0, (bool success2) => {
							// handle success or failure
						});
					}
					else if (ten == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1) {
						//currently 9 mushrooms
						Social.ReportProgress("ACHIEVEMENT_ID_H", 100.0, (bool success2) => {
							// handle success or failure
						});
					}
					else if (fifteen == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1) {
						//currently 14 mushrooms
						Social.ReportProgress("ACHIEVEMENT_ID_F", 100.0, (bool success2) => {
							// handle success or failure
						});
					}
				}
			});
		}
		
		// Runs for every player entry, after the achievement checks are queued.
		audio.Play();
		// Found by name, so an object called UIManager with a LevelUIManager must be present.
		UIManager = GameObject.Find("UIManager");
		ui = UIManager.GetComponent<LevelUIManager>();
		
		// Save also persists any per-level flag written above in this call.
		PlayerPrefs.SetInt("IsLevel3aCompleted", 1);
		PlayerPrefs.Save();
		
		ui.ShowLevelComplete();
	}
	
	
	/// <summary>
	/// Clears the stay timer when the player leaves.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		if(other.tag == "Player")
			counter = 0;
		
	}
	

}
