/*
 * On click, loads stonedlevel15 only when the found SelectLevel's is3d equals 1.
 */
using UnityEngine;

public class OpenLevel3e : MonoBehaviour {
	private SelectLevel sl;
	void Start() {
        sl = FindObjectOfType(typeof(SelectLevel)) as SelectLevel;
	}
	
	void Update () {
	
	}
	
	void OnClick() {
	if (sl.is3d == 1) {
		Application.LoadLevel("stonedlevel15");
	}
    }
}
