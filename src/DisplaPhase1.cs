using UnityEngine;

/// <summary>
/// Phase 1 button with no unlock check.
/// </summary>
public class DisplaPhase1 : MonoBehaviour {
	private SelectLevel sl;
	
	// Use this for initialization
	void Start () {
		// Needs a SelectLevel in the scene before any click, or OnClick throws.
		sl = FindObjectOfType(typeof(SelectLevel)) as SelectLevel;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick ()
	{
		sl.ShowPhase1();
	}
}
