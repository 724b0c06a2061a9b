/*
 * Works as a goal pad. Start caches saved trophy and gem flags from PlayerPrefs. While a rigidbody
 * stays inside the trigger, the pad pushes it upward. When the player enters, it reads this
 * level's trophy and gem counts from the scene displays and sets first-time flags. After sign-in
 * it reports achievements based on how many flags were already set. Finally it marks the level
 * completed, saves, and shows the level-complete UI.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Goal1 : MonoBehaviour
{
	public float lift;
	public float loadDelay;
	public int nextLevelIndex;
	/// <summary>
	/// Thresholds compared against the number of trophy or gem flags that are set, counting the one
	/// just earned.
	/// </summary>
	int one = 1;
	int three = 3;
	int five = 5;
	int ten = 10;
	int fifteen = 15;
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
	/// Each field holds the 0 or 1 flag loaded in Start. They are not refreshed after SetInt, so
	/// every sum below counts the flags as they were at scene start.
	/// </summary>
	int tc1a;
	int tc1b;
	int tc1c;
	int tc1d;
	int tc1e;
	int tc2a;
	int tc2b;
	int tc2c;
	int tc2d;
	int tc2e;
	int tc3a;
	int tc3b;
	int tc3c;
	int tc3d;
	int tc3e;
	int gc1a;
	int gc1b;
	int gc1c;
	int gc1d;
	int gc1e;
	int gc2a;
	int gc2b;
	int gc2c;
	int gc2d;
	int gc2e;
	int gc3a;
	int gc3b;
	int gc3c;
	int gc3d;
	int gc3e;

	/// <summary>
	/// Seconds the player has spent on the pad. It is reset on exit and not read anywhere in this
	/// class.
	/// </summary>
	float counter;

	void Awake ()
	{
		// Turns the required capsule into a trigger so the OnTrigger callbacks fire instead of a
		// solid collision.
		collider.isTrigger = true;
	}

	void Start ()
	{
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

	void OnTriggerStay (Collider other)
	{
		// If the object entering the trigger is a rigidbody then add an 
		// upward force to it.
		if (other.rigidbody)
			other.rigidbody.AddForce (Vector3.up * lift);

		// If the object is tagged as the player then count the seconds
		// it is on this pad.
		if (other.tag == "Player")
			counter += Time.deltaTime;
	}
	/// <summary>
	/// Runs for any collider that enters; only the player completes the level.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		// Other colliders still get lift in OnTriggerStay but never complete the level.
		if (other.tag != "Player")
			return;
		// Both displays must exist when the player enters; if either lookup returns null, the next
		// lines throw.
		td =  FindObjectOfType(typeof(TrophyDisplay)) as TrophyDisplay;
		gd = FindObjectOfType(typeof(GemDisplay)) as GemDisplay; 
		
		//assigns the value of trophiesCollected within TrophyDisplay to trophiesCollectedthisLevel inside Goal1
		trophiesCollectedthisLevel = td.trophiesCollected;
		gemsCollectedthisLevel = gd.coinsCollected;
		
		// Needs exactly 3 trophies, and only fires while the cached 1a flag is unset.
		if (trophiesCollectedthisLevel == 3 && tc1a != 1) 
		{
			PlayerPrefs.SetInt ("TrophyCollected1a", 1); //this changes the value of TrophyCollected1a to 1
			// Achievements are reported only if sign-in succeeds. The flag was already set above
			// either way, so a failed sign-in does not retry later.
			Social.localUser.Authenticate (success => {
				if (success) {
					// A sum of 0 means no trophy flag was set before, so this is the first one
					// ever.
					if (one > (tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e))
						Social.ReportProgress("ACHIEVEMENT_ID_02", 100.0, success2 => {});
					// The +1 counts the flag just earned. For example, two earlier flags give 2 +
					// 1 = 3 and report the 3 milestone. The else chain reports at most one of the
					// 3, 5, 10 or 15 milestones.
					if (three == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1){
						Social.ReportProgress("ACHIEVEMENT_ID_01", 100.0, success2 => {});
					} else 
						if (five == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1){
							Social.ReportProgress ("ACHIEVEMENT_ID_03", 100.0, success2 => {});
						} else 
							if (ten == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1){
								Social.ReportProgress ("ACHIEVEMENT_ID_04", 100.0, success2 => {});
							} else 
								if (fifteen == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1){
									Social.ReportProgress ("ACHIEVEMENT_ID_06", 100.0, success2 => {});
								}
				}
			});
		}
		
		
		// The same flow as the trophies, for exactly 20 gems and the gem flags.
		if (gemsCollectedthisLevel == 20 && gc1a != 1  ) 
		
		{
			PlayerPrefs.SetInt ("GemCollected1a", 1);
			Social.localUser.Authenticate (success => {
				if (success) {
					if (one > (gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e))
						Social.ReportProgress("ACHIEVEMENT_ID_10", 100.0, success2 => {});
					if (three == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e + 1)
				{	Social.ReportProgress("ACHIEVEMENT_ID_09", 100.0, success2 => {});} else
					if (five == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e + 1)
					{	Social.ReportProgress ("ACHIEVEMENT_ID_08", 100.0, success2 => {});} else 
						if (ten == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e + 1)
						{	Social.ReportProgress ("ACHIEVEMENT_ID_07", 100.0, success2 => {});} else 
							if (fifteen == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e + 1)
							{	Social.ReportProgress ("ACHIEVEMENT_ID_05", 100.0, success2 => {});} 
				}
			});
		}

		// Uses the AudioSource on this object; without one, this call throws.
		GetComponent<AudioSource>().Play();
		UIManager = GameObject.Find ("UIManager");
		ui = UIManager.GetComponent<LevelUIManager> ();
		
		// Set on every player entry, whatever the trophy and gem results were.
		PlayerPrefs.SetInt ("IsTestLevelOneCompleted", 1);
		
		// Writes all flags set above to storage before the UI appears.
		PlayerPrefs.Save ();
		ui.ShowLevelComplete ();
	}
	
	/// <summary>
	/// Leaving clears the time count, so a later entry starts again from zero.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		// If the player leaves the trigger zone then reset the counter to zero.
		if (other.tag == "Player")
			counter = 0f;
	}
}
