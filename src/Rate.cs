using UnityEngine;

public class Rate : MonoBehaviour {

	
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick() {
		// The market scheme opens the Android store page for this app id.
		Application.OpenURL("market://details?id=com.example.plopplatformeradventure");
	}
}
