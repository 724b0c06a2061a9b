using UnityEngine;

public class Level8Click : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Opens the scene named "level8", which must be in the build.
	/// </summary>
	void OnClick(){
		Application.LoadLevel("level8");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
