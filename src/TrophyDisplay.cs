using UnityEngine;

public class TrophyDisplay : MonoBehaviour {

	public int trophiesCollected;
	bool check;
	int trophiesInLevel;
	// Use this for initialization
	void Start () {
		 check = false;

		trophiesInLevel = 3;

	}
	
	// Update is called once per frame
	void Update () {

		UILabel myLabel = GetComponent<UILabel> ();

		// Shows e.g. " 2 / 3", with the total fixed at 3 in Start. Needs a UILabel on this object.
		myLabel.text = " " + trophiesCollected.ToString () + " / "+trophiesInLevel.ToString();

	}
}
