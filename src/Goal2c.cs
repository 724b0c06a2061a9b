/*
 * Ends level 2c when the player touches the goal, and lifts every rigidbody that stays inside the
 * trigger. Start reads fifteen trophy flags and fifteen gem flags from PlayerPrefs once.
 * OnTriggerEnter then reads this level's counts from TrophyDisplay and GemDisplay, sets this
 * level's flags when the targets are met, and reports cumulative achievements from the cached
 * sums. It then plays the attached sound, saves the completion flag and asks LevelUIManager to
 * show the completion screen.
 */
using UnityEngine;

/// <summary>
/// Goal trigger for level 2c. The player entering it saves the trophy and gem flags for this
/// level, reports achievements and shows the level-complete screen. The component needs a
/// CapsuleCollider because Awake sets that collider as a trigger.
/// </summary>
[RequireComponent(typeof(CapsuleCollider))]
public class Goal2c : MonoBehaviour {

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
    /// Cached per-level trophy flags. They hold what Start read, and the SetInt calls in
    /// OnTriggerEnter do not change them.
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
    /// Each key not yet written reads as 0, so it counts as not collected. These values are read
    /// once per scene load, and OnTriggerEnter and its callbacks sum them later.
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
	/// Seconds the player has spent inside the trigger. OnTriggerStay adds to it and OnTriggerExit
	/// sets it back to zero.
	/// </summary>
	float counter = 0;

	//Lift every rigidbody inside the trigger.
	void OnTriggerStay(Collider other){
		// Colliders without a rigidbody are skipped. ForceMode.Force divides by mass, so with lift
		// 20 a 2 kg body gets 10 m/s² upward, just above the default gravity of 9.81.
		if(other.rigidbody)
			other.rigidbody.AddForce(Vector3.up * lift, ForceMode.Force);
		if(other.tag == "Player"){
			// Inside a physics callback, Time.deltaTime returns the fixed timestep, so each call
			// adds one physics step.
			counter += Time.deltaTime;
		}
	}

	/// <summary>
	/// Runs for the player only, and again on every re-entry. The saved
	/// flags keep an achievement block from running twice in one scene, because tc2c and gc2c are
	/// only set from Start.
	/// </summary>
	void OnTriggerEnter(Collider other){		
        if(other.tag != "Player")
            return;
        // Both displays must be in the scene. If either lookup returns null, the next lines throw,
        // and neither the save nor the completion screen runs.
        td = FindObjectOfType(typeof(TrophyDisplay)) as TrophyDisplay;
        gd = FindObjectOfType(typeof(GemDisplay)) as GemDisplay;
        trophiesCollectedthisLevel = td.trophiesCollected;
        gemsCollectedthisLevel = gd.coinsCollected;
        // The count must be exactly three, so 2 or 4 trophies skip the block. tc2c is the value
        // cached at scene start.
        if (trophiesCollectedthisLevel == 3 && tc2c != 1)
        {
            // This line only stages the flag in PlayerPrefs. The Save call further down writes it
            // to disk, whether or not authentication succeeds.
            PlayerPrefs.SetInt("TrophyCollected2c", 1);
            // The callback runs after authentication finishes and reads the cached fields at that
            // time.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    // A sum below one means no trophy flag was cached, so this is the first trophy
                    // level. With a sum of 0, the chain below sees 1 and matches none of its
                    // thresholds.
                    if (one > (tc1a + tc1b + tc1c + tc1d + tc1e + tc2a + tc2b + tc2c + tc2d + tc2e + tc3a + tc3b + tc3c + tc3d + tc3e))
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100.0f, (bool success2) =>
                        {
                        });
                    }
                    // The +1 counts the trophy just earned, which the cached sum leaves out. For
                    // example, two flagged levels give 2 + 1 = 3 and report this one. Only one
                    // branch can match, because the sum is a single value.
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
        // Gems use the same pattern with an exact target of 20, so 19 or 21 gems skip it.
        if (gemsCollectedthisLevel == 20 && gc2c != 1)
        {
            PlayerPrefs.SetInt("GemCollected2c", 1);
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    if (one > (gc1a + gc1b + gc1c + gc1d + gc1e + gc2a + gc2b + gc2c + gc2d + gc2e + gc3a + gc3b + gc3c + gc3d + gc3e))
                    {
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_10", 100.0f, (bool success2) =>
                        {
                        });
                    }
                    // The same +1 rule applies here: four flagged levels give 4 + 1 = 5, which
                    // skips this branch and reports the five branch.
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
        // This needs an AudioSource on this GameObject.
        audio.Play();
		
        // The lookup is by name and runs on every entry. If no active object has that name, Find
        // returns null and the next line throws.
        UIManager = GameObject.Find("UIManager");
        ui = UIManager.GetComponent<LevelUIManager>();

        // The completion flag is set after the achievement blocks. The single Save then writes it
        // to disk together with any flags set above.
        PlayerPrefs.SetInt("IsLevel2cCompleted", 1);
        PlayerPrefs.Save();

        // This runs last, so the completion state is already stored when the screen appears.
        ui.ShowLevelComplete();
	}

	void OnTriggerExit(Collider other){
		if(other.tag == "Player"){
			counter = 0;
		}
	}
}
