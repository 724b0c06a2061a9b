using UnityEngine;

public class Level2Click : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Opens the scene named "level2", which must be in the build.
	/// </summary>
	void OnClick(){
		Application.LoadLevel("level2");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
