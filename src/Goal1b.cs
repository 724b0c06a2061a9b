/*
 * Acts as a level goal trigger that lifts rigidbodies inside it and, when the player enters,
 * records level 1b as completed. Start loads thirty saved flags, fifteen for trophies and fifteen
 * for gems, which OnTriggerEnter sums to decide which achievements to report once this level's
 * full trophy or gem set is newly earned. Achievement reports wait on an authentication callback,
 * while the completion flag is saved and the level complete UI is shown straight away.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Goal1b : MonoBehaviour {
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
	/// Seconds the player has spent inside the trigger, growing in OnTriggerStay and reset to zero
	/// in OnTriggerExit.
	/// </summary>
	private float counter;
	// Use this for initialization
	void Awake () {
		// Making the required capsule a trigger lets bodies pass through it and routes contacts to
		// the OnTrigger callbacks below.
		collider.isTrigger = true;
	}
	
	void Start(){
		
		// Each key holds 1 once that level's set is earned and reads as 0 until then; these fields
		// are snapshots taken once at scene start.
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
			// The lift is applied on every physics step a body stays inside, so any rigidbody, not
			// only the player, is pushed upward.
			other.rigidbody.AddForce(Vector3.up * lift);
		}
		if (other.tag == "Player")
		{
			counter = counter + Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Fires for any collider entering; the player completes the level each time.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		// Colliders without the Player tag leave here, so only the player triggers completion.
		if (other.tag != "Player")
			return;

		// Reads the first TrophyDisplay and GemDisplay found in the scene, so both must be present
		// when the player arrives.
		td = (TrophyDisplay)FindObjectOfType(typeof(TrophyDisplay));
		gd = (GemDisplay)FindObjectOfType(typeof(GemDisplay));
		trophiesCollectedthisLevel = td.trophiesCollected;
		gemsCollectedthisLevel = gd.coinsCollected;
		
		// Requires all three trophies of this level and that the Start snapshot did not already
		// mark 1b as earned.
		if (trophiesCollectedthisLevel == 3 && tc1b != 1)
		{
			PlayerPrefs.SetInt("TrophyCollected1b",1);
			// Reporting waits for the sign-in result and is skipped if sign-in fails.
			Social.localUser.Authenticate((bool success) => {
				// handle success or failure
				if (success == true)
				{
					// The cached sum leaves out the flag just set, since only PlayerPrefs was
					// updated; a sum below one means this is the first trophy across all levels.
					if (one > tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e)
					{
				    	Social.ReportProgress("ACHIEVEMENT_ID_FIRST_TROPHY", 100.0d, (bool success2) => {
				     	});
					}
					// Adding one counts this level; for example, two earlier levels give 2 + 1 = 3
					// and report the three trophy goal, and only one of the 3, 5, 10 or 15
					// branches can fire.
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
		
		// Twenty matches the coinsInLevel total that GemDisplay shows, so only a full gem set
		// passes.
		if (gemsCollectedthisLevel == 20 && gc1b != 1)
		{
			PlayerPrefs.SetInt("GemCollected1b",1);
		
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
		
		
		PlayerPrefs.SetInt("IsLevel1bCompleted", 1);
		// Writes the trophy, gem and completion flags set above to storage before the UI changes.
		PlayerPrefs.Save();
		ui.ShowLevelComplete();
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			// Leaving the trigger restarts the stay timer for the next visit.
			counter = 0;
		}
		
	}
}
