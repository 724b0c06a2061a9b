using UnityEngine;

public class Level1Click : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Opens the scene named "level1", which must be in the build.
	/// </summary>
	void OnClick(){
		Application.LoadLevel("level1");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
