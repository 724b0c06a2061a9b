using UnityEngine;

public class SkipGranPlopDialogue : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	/// <summary>
	/// NGUI click handler. The scene name must be listed in the build settings.
	/// </summary>
	void OnClick()
	{	       
		Application.LoadLevel("stonedlevel8");
	}
}
