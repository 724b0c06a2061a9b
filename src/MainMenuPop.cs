using UnityEngine;

public class MainMenuPop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//resumes time and loads the level menu scene
	void OnClick() {
		// A paused or completed level leaves timeScale at 0, so restore it first.
		Time.timeScale = 1f;
		Application.LoadLevel("levelmenus");
	}
}
