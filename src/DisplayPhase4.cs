using UnityEngine;

/// <summary>
/// Phase 4 button; unlike phases 2 and 3 it checks no unlock flag.
/// </summary>
public class DisplayPhase4 : MonoBehaviour {
	private SelectLevel sl;
	
	// Use this for initialization
	void Start () {
		sl = FindObjectOfType(typeof(SelectLevel)) as SelectLevel;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick ()
	{
		// Relies on Start having found a SelectLevel.
		sl.ShowPhase4();
	}
}
