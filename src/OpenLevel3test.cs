/*
 * Loads the scene stonedLevel7 whenever this object receives OnClick.
 */
using UnityEngine;

public class OpenLevel3test : MonoBehaviour {
	void Start() {

	}
	
	void Update () {
	
	}
	
	void OnClick() {
		Application.LoadLevel("stonedLevel7");	
    }
}
