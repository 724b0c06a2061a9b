using UnityEngine;

public class DisplayPhase3 : MonoBehaviour {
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
		// Phase 3 opens only when is2e equals exactly 1.
		if (sl.is2e == 1)
		{
			sl.ShowPhase3();
		}
	}
}
