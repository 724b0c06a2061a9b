/*
 * Runs a level's goal zone: a trigger volume that pushes rigidbodies inside it upward and, when
 * the player enters, checks this level's trophy and gem counts, records first-time full sets in
 * PlayerPrefs, reports milestone achievements for the signed-in social user and shows the
 * level-complete screen. Start takes a snapshot of every stored per-stage flag, and OnTriggerEnter
 * later sums that snapshot to decide which milestone this entry reaches. OnTriggerStay and
 * OnTriggerExit together track how long the player has stayed inside.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

[RequireComponent(typeof(CapsuleCollider))]

public class Goal1d : MonoBehaviour
{
	/// <summary>
	/// Upward force added to each rigidbody in the trigger on every physics step it stays there;
	/// zero gives no push.
	/// </summary>
	public float lift;
	public float loadDelay;
	public int nextLevelIndex;
	GameObject AButton;
	GameObject UIManager;
	private LevelUIManager ui;
	GameObject BButton;
	GameObject LevelComplete;
	GameObject NextLevelButton;
	GameObject Joystick;
	GameObject HealthUI;
	GameObject HealthLabel;
	GameObject GemUI;
	GameObject GemLabel;
	private TrophyDisplay td;
	private GemDisplay gd;
	/// <summary>
	/// This and the next field are copied from the scene's TrophyDisplay and GemDisplay when the
	/// player enters, then compared with 3 and 20.
	/// </summary>
	private int trophiesCollectedthisLevel;
	private int gemsCollectedthisLevel;
	/// <summary>
	/// Milestone totals compared with the summed stage flags; one is a strict upper bound, the rest
	/// are matched exactly.
	/// </summary>
	int one = 1;
	int three = 3;
	int five = 5;
	int ten = 10;
	int fifteen = 15;
	/// <summary>
	/// Per-stage trophy flags, 1 once a stage's full trophy set was recorded and 0 by default.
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
	/// Per-stage gem flags, loaded the same way.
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
	/// Seconds the player has spent inside the trigger during the current stay.
	/// </summary>
	float counter;

	void Awake ()
	{
		// Makes the required CapsuleCollider report overlaps instead of blocking, so the OnTrigger
		// callbacks run.
		GetComponent<Collider>().isTrigger = true;
	}

	void Start()
	{
		// A snapshot: the SetInt calls in OnTriggerEnter write PlayerPrefs but never update these
		// fields.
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

	void OnTriggerStay(Collider other)
	{
		// Colliders with no attached rigidbody are not pushed; a player collider is still timed
		// below.
		if (other.rigidbody)
		{
			other.rigidbody.AddForce(Vector3.up * lift);
		}
		
		if (other.tag == "Player") {
			// Inside a physics callback Time.deltaTime is the fixed step, so this sums the seconds
			// of the stay.
			counter += Time.deltaTime;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag != "Player")
			return;
		// Assumes one TrophyDisplay and one GemDisplay exist in the scene; the counts are taken as
		// they stand at the moment of entry.
		td = FindObjectOfType(typeof(TrophyDisplay)) as TrophyDisplay;
		gd = FindObjectOfType(typeof(GemDisplay)) as GemDisplay;

		trophiesCollectedthisLevel = td.trophiesCollected;
		gemsCollectedthisLevel = gd.coinsCollected;

		// Only a full set of 3 trophies on a stage not yet flagged qualifies; the flag is written
		// before sign-in is attempted, so it is set whether or not authentication succeeds.
		if ((trophiesCollectedthisLevel == 3) && (tc1d != 1))
		{
			PlayerPrefs.SetInt("TrophyCollected1d", 1);
			Social.localUser.Authenticate((bool success) => {
				if (success)
				{
					// The trophy flags are all 0 or 1, so this holds only while no trophy flag is set on
					// any stage, as read in Start.
					if(one > tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_C", 100.0f, (bool success2) => {
						});
					}

					// The +1 counts the stage just flagged, since the fields still hold the Start
					// snapshot; for example, two flagged stages give 2+1 = 3 and report
					// ACHIEVEMENT_ID_B. The else-if chain reports at most one of these milestones
					// per entry.
					if(three == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_B", 100.0f, (bool success2) => {
						});
					}
					else if(five == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_D", 100.0f, (bool success2) => {
						});
					}
					else if(ten == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_E", 100.0f, (bool success2) => {
						});
					}
					else if(fifteen == tc1a+tc1b+tc1c+tc1d+tc1e+tc2a+tc2b+tc2c+tc2d+tc2e+tc3a+tc3b+tc3c+tc3d+tc3e+1)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_G", 100.0f, (bool success2) => {
						});
					}
				}
			});
		}

		// Same scheme for gems: exactly 20 collected on a stage not yet flagged, with its own set
		// of achievements.
		if ((gemsCollectedthisLevel == 20) && (gc1d != 1))
		{
			PlayerPrefs.SetInt("GemCollected1d", 1);
			Social.localUser.Authenticate((bool success) => {
				if (success)
				{
					if(one > gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_K", 100.0f, (bool success2) => {
						});
					}

					if(three == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_J", 100.0f, (bool success2) => {
						});
					}
					else if(five == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_I", 100.0f, (bool success2) => {
						});
					}
					else if(ten == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_H", 100.0f, (bool success2) => {
						});
					}
					else if(fifteen == gc1a+gc1b+gc1c+gc1d+gc1e+gc2a+gc2b+gc2c+gc2d+gc2e+gc3a+gc3b+gc3c+gc3d+gc3e+1)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_F", 100.0f, (bool success2) => {
						});
					}
				}
			});
		}

		// Plays the AudioSource on this object.
		audio.Play();

		UIManager = GameObject.Find("UIManager");
		ui = UIManager.GetComponent<LevelUIManager>();

		// PlayerPrefs.Save writes every pending change, so the trophy and gem flags set above are
		// persisted along with this completion flag.
		PlayerPrefs.SetInt("IsLevel1dCompleted", 1);
		PlayerPrefs.Save();

		ui.ShowLevelComplete();
	}
	
	void OnTriggerExit(Collider other)
	{
		// Resets the stay timer so the next entry starts from zero.
		if (other.tag == "Player")
			counter = 0;
	}
}
