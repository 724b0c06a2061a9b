using UnityEngine;

public class ReloadLevel : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		// Time scale persists across loads, so a paused game would restart frozen.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
