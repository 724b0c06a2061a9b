using UnityEngine;

public class StartGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	/// <summary>
	/// NGUI click handler. The scene name must match a scene in the build.
	/// </summary>
	void OnClick()
	{	       
		Application.LoadLevel("levelmenus");
	}
}
