/*
 * Handles the goal of level 2d. Bodies inside the trigger are lifted every physics step, and the
 * player's entry completes the level. Flags for all fifteen levels are cached in Start. On entry,
 * the counts from TrophyDisplay and GemDisplay decide whether to set this level's flags and report
 * achievements from the cached sums. The sound, the completion save and the LevelUIManager screen
 * follow.
 */
using UnityEngine;

/// <summary>
/// Awake turns this collider into a trigger, so the attribute makes sure the collider exists.
/// </summary>
[RequireComponent(typeof(CapsuleCollider))]
public class Goal2d : MonoBehaviour {
	//Rigidbodies inside this trigger are pushed into the air by this force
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
    int one = 1;
    int three = 3;
    int five = 5;
    int ten = 10;
    int fifteen = 15;
    /// <summary>
    /// Trophy flags as they stood when Start ran. Entering the goal later does not refresh them.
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
	
	void Awake() {
		//Ensure that this trigger is always set up correctly
		collider.isTrigger = true;
    }

    /// <summary>
    /// Missing keys default to 0. Every achievement decision below is based on this one read per
    /// scene.
    /// </summary>
    void Start()
    {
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
	/// Time the player has spent in the trigger. Only the player's exit resets it.
	/// </summary>
	float counter = 0;
	
	//Lift every rigidbody inside the trigger.
	void OnTriggerStay(Collider other){
		// Heavier bodies rise more slowly, because the force is divided by mass. For example, lift
		// 30 on a 3 kg body gives 10 m/s² upward against gravity.
		if(other.rigidbody)
			other.rigidbody.AddForce(Vector3.up * lift, ForceMode.Force);
		if(other.tag == "Player"){
			// In physics callbacks, deltaTime equals the fixed timestep.
			counter += Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Only the player entering completes the level. Entering again
	/// replays the sound, the save and the screen.
	/// </summary>
	void OnTriggerEnter(Collider other){			
        if(other.tag != "Player")
            return;
        // The next two lines dereference these results, so a scene without either display throws
        // here before anything is saved.
        td = FindObjectOfType(typeof(TrophyDisplay)) as TrophyDisplay;
        gd = FindObjectOfType(typeof(GemDisplay)) as GemDisplay;
        trophiesCollectedthisLevel = td.trophiesCollected;
        gemsCollectedthisLevel = gd.coinsCollected;
        // Only a count of exactly three qualifies. tc2d is checked as it was cached at scene
        // start.
        if (trophiesCollectedthisLevel == 3 && tc2d != 1)
        {
            // This flag is committed to disk by the Save near the end, independently of the
            // authentication result.
            PlayerPrefs.SetInt("TrophyCollected2d", 1);
            // The lambda runs once authentication finishes. A failed attempt reports nothing, but
            // the flag stays set.
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    // A sum of 0 marks the first trophy level overall. That sum plus one equals 1,
                    // so no branch of the chain below fires with it.
                    if (one > (tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e))
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100.0f, (bool success2) =>
                        {
                        });
                    }
                    // Sum plus one includes this level's new trophy. For example, 9 cached flags
                    // give 10, which passes the three and five branches and reports the ten
                    // branch.
                    if (three == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1)
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100.0f, (bool success2) =>
                        {
                        });
                    }
                    else if (five == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1)
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100.0f, (bool success2) =>
                        {
                        });
                    }
                    else if (ten == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1)
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100.0f, (bool success2) =>
                        {
                        });
                    }
                    else if (fifteen == tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e + 1)
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_6", 100.0f, (bool success2) =>
                        {
                        });
                    }
                }
            });
        }
        // Same rule for gems, with an exact count of 20 this level.
        if (gemsCollectedthisLevel == 20 && gc2d != 1)
        {
            PlayerPrefs.SetInt("GemCollected2d", 1);
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    // True only when every cached gem flag sums to 0.
                    if (one > (gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e))
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_10", 100.0f, (bool success2) =>
                        {
                        });
                    }
                    // For example, 14 cached gem flags give 15, which falls through to the last
                    // branch.
                    if (three == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1)
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_9", 100.0f, (bool success2) =>
                        {
                        });
                    }
                    else if (five == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1)
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_8", 100.0f, (bool success2) =>
                        {
                        });
                    }
                    else if (ten == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1)
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_7", 100.0f, (bool success2) =>
                        {
                        });
                    }
                    else if (fifteen == gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e + 1)
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100.0f, (bool success2) =>
                        {
                        });
                    }
                }
            });
        }
        // This uses the AudioSource component on this same object.
        audio.Play();
		
        // The manager must be an active object with this exact name for Find to return it.
        UIManager = GameObject.Find("UIManager");
        ui = UIManager.GetComponent<LevelUIManager>();
		
        // The completion flag is set and then saved together with any trophy or gem flag set
        // above.
        PlayerPrefs.SetInt("IsLevel2dCompleted", 1);
        PlayerPrefs.Save();

        ui.ShowLevelComplete();
	}
	
	/// <summary>
	/// Exits of other bodies leave the timer untouched.
	/// </summary>
	void OnTriggerExit(Collider other){
		if(other.tag == "Player"){
			counter = 0;
		}
	}
}
