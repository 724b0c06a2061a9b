using UnityEngine;

public class SkipKidsDialogue : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	/// <summary>
	/// NGUI click handler. This scene must be included in the build settings.
	/// </summary>
	void OnClick()
	{	       
		Application.LoadLevel("stonedlightexp");
	}
}
