/*
 * Serves as the level 1c goal: bodies inside the trigger get an upward push, and the player's
 * arrival saves 1c as completed and opens the level complete UI. Saved trophy and gem flags for
 * all fifteen levels are cached in Start; on arrival, a full set from this level sets its own flag
 * and, after a successful sign-in, reports the first, 3, 5, 10 or 15 total achievement that the
 * new count reaches.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Goal1c : MonoBehaviour {
	public float 		 lift;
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
	
	private int one=1;
	private int three=3;
	private int five=5;
	private int ten=10;
	private int fifteen=15;
	
	/// <summary>
	/// Time accumulated while the player stays in the trigger; OnTriggerExit sets it back to zero.
	/// </summary>
	private float counter;
	// Use this for initialization
	void Awake () {
		// Turns the required CapsuleCollider into a trigger so entering objects raise the
		// OnTrigger events instead of colliding.
		collider.isTrigger = true;
	}
	
	void Start(){
		
		// Missing keys default to 0, so a fresh install counts no trophies or gems; these fields
		// are not refreshed after this.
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
	 if(other.rigidbody){
			// The force is applied on each physics step while a rigidbody overlaps, whatever its
			// tag.
			other.rigidbody.AddForce(Vector3.up * lift);
		}
		if (other.tag == "Player")
		{
			counter = counter + Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Runs for every entering collider; the player marks 1c complete each time.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		// Only the Player tag gets past this check; other colliders change nothing.
		if (other.tag != "Player")
			return;
		// Both displays are fetched fresh here and cast directly, so the level needs one of each
		// in the scene.
		td = (TrophyDisplay)FindObjectOfType(typeof(TrophyDisplay));
		gd = (GemDisplay)FindObjectOfType(typeof(GemDisplay));
		trophiesCollectedthisLevel = td.trophiesCollected;
		gemsCollectedthisLevel = gd.coinsCollected;
		
		// Three trophies is the full set for this level; the 1c flag from Start keeps the
		// achievement logic from running again once that flag was saved before.
		if (trophiesCollectedthisLevel == 3 && tc1c != 1)
		{
			PlayerPrefs.SetInt("TrophyCollected1c",1);
			// Progress is reported only inside this sign-in callback, and nothing is sent when
			// authentication fails.
			Social.localUser.Authenticate((bool success) => {
				// handle success or failure
				if (success == true)
				{
					// tc1c here still holds its Start value, so a total under one means no level
					// had earned a trophy before this one.
					if (one > tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e)
					{
				    	Social.ReportProgress("ACHIEVEMENT_ID_FIRST_TROPHY", 100.0d, (bool success2) => {
				     	});
					}
					// The +1 adds this level; with four earlier trophies, 4 + 1 = 5 selects the
					// five trophy branch, and the else-if chain reports at most one milestone.
					if (three == (tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1))
					   {
				         Social.ReportProgress("ACHIEVEMENT_ID_3_TROPHIES", 100.0d, (bool success2) => {
						});
						
					 	}
					
					else if (five == (tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1))
					{
				         Social.ReportProgress("ACHIEVEMENT_ID_5_TROPHIES", 100.0d, (bool success2) => {
						});
					}
					
					else if (ten == (tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1))
					{
				         Social.ReportProgress("ACHIEVEMENT_ID_10_TROPHIES", 100.0d, (bool success2) => {
						});
					}
					
					else if (fifteen == (tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1))
					{
				         Social.ReportProgress("ACHIEVEMENT_ID_15_TROPHIES", 100.0d, (bool success2) => {
						});
					}
				  }
			});
		}
		
		// Twenty gems equals the level count that GemDisplay uses, so a partial collection never
		// sets GemCollected1c.
		if (gemsCollectedthisLevel == 20 && gc1c != 1)
		{
			PlayerPrefs.SetInt("GemCollected1c",1);
		
			Social.localUser.Authenticate((bool success) => {
				// handle success or failure
				if (success == true)
				{
					if (one > gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e)
					{
				    	Social.ReportProgress("ACHIEVEMENT_ID_FIRST_GEMS", 100.0d, (bool success2) => {
				     	});
					}
					if (three == (gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1))
					   {
				         Social.ReportProgress("ACHIEVEMENT_ID_3_GEMS", 100.0d, (bool success2) => {
						});
						
					 	}
					
					else if (five == (gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1))
					{
				         Social.ReportProgress("ACHIEVEMENT_ID_5_GEMS", 100.0d, (bool success2) => {
						});
					}
					
					else if (ten == (gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1))
					{
				         Social.ReportProgress("ACHIEVEMENT_ID_10_GEMS", 100.0d, (bool success2) => {
						});
					}
					
					else if (fifteen == (gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1))
					{
				         Social.ReportProgress("ACHIEVEMENT_ID_15_GEMS", 100.0d, (bool success2) => {
						});
					}
				  }
			});
		}
		
		audio.Play ();
		
		
		
		
		
		
                       UIManager = GameObject.Find("UIManager");
		          ui = UIManager.GetComponent<LevelUIManager>();
		
		
		// The completion key is set whether or not the trophy and gem sets are complete.
		PlayerPrefs.SetInt("IsLevel1cCompleted", 1);
		// Persists every PlayerPrefs change made above in one write.
		PlayerPrefs.Save();
		ui.ShowLevelComplete();
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			// Exiting clears the stay time so it counts from zero on the next entry.
			counter = 0;
		}
		
	}
}
