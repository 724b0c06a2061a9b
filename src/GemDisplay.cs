using UnityEngine;

public class GemDisplay : MonoBehaviour {
	public int coinsCollected;
	int coinsInLevel;
	
	// Use this for initialization
	void Start () {
		// Total is fixed at 20 for every level, matching the goals' full-gem check.
		coinsInLevel = 20;
	}
	
	// Update is called once per frame
	void Update () {
		// Label is fetched and rebuilt every frame, e.g. " 7 / 20".
		UILabel label = GetComponent<UILabel>();
		label.text = " " + coinsCollected + " / " + coinsInLevel;
	}
}
