using UnityEngine;

public class Resume : MonoBehaviour {
	
	private LevelUIManager ui;
	private GameObject uiManager;
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Called on press; writes one log message and changes no game state.
	/// </summary>
	void OnPress() {
		Debug.Log("Mwahahahaha");
	}
	
}
