using UnityEngine;

public class SwitchToLevel4 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Loads the scene named levelstart, which must be in the build.
	/// </summary>
	void OnCollisionEnter()
	{
		Application.LoadLevel("levelstart");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
