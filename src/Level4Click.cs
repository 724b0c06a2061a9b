using UnityEngine;

public class Level4Click : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Button 4 opens the scene "level11", not "level4".
	/// </summary>
	void OnClick(){
		Application.LoadLevel("level11");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
