using UnityEngine;
public class Level7Click : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Button 7 opens the scene "level10", not "level7".
	/// </summary>
	void OnClick(){
		Application.LoadLevel("level10");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
