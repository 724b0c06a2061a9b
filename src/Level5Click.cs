using UnityEngine;

public class Level5Click : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Opens the scene named "level5", which must be in the build.
	/// </summary>
	void OnClick(){
		Application.LoadLevel("level5");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
