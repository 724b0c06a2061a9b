using UnityEngine;

public class Level3Click : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Button 3 opens the scene "level3light", not "level3".
	/// </summary>
	void OnClick(){
		Application.LoadLevel("level3light");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
