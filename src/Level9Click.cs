using UnityEngine;

public class Level9Click : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Opens the scene named "level9", which must be in the build.
	/// </summary>
	void OnClick(){
		Application.LoadLevel("level9");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
