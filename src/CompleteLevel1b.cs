using UnityEngine;

/// <summary>
/// Empty behaviour with no fields, so attaching it changes nothing at runtime.
/// </summary>
public class CompleteLevel1b : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
