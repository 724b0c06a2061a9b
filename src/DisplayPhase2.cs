using UnityEngine;

public class DisplayPhase2 : MonoBehaviour {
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
		// Phase 2 opens only when is1e equals exactly 1.
		if (sl.is1e == 1)
		{
			sl.ShowPhase2();
		}
	}
}
