using UnityEngine;

public class SkipScene2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	/// <summary>
	/// NGUI click handler returning to the menu scene, which must be in the build.
	/// </summary>
	void OnClick()
	{	  
		Application.LoadLevel("mainmenu");
	}
}
