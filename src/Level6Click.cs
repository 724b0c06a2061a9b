using UnityEngine;

public class Level6Click : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Opens the scene named "level6", which must be in the build.
	/// </summary>
	void OnClick(){
		Application.LoadLevel("level6");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
