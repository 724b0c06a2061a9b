/*
 * Shows the TextMesh renderers of all children while a Player-tagged collider is inside this
 * trigger, and hides them at start and on exit.
 */
using UnityEngine;

public class DemoTextFade : MonoBehaviour {

	void Awake() {
		foreach (Transform child in transform) {
			// Each child needs a TextMesh.
			child.GetComponent<TextMesh>().renderer.enabled = false;
		}
	}
	void OnTriggerEnter(Collider other) {
	if (other.transform.tag == "Player") {
		foreach (Transform child in transform) {
			child.GetComponent<TextMesh>().renderer.enabled = true;
		}
	}
	}
	void OnTriggerExit(Collider other) {
		if (other.transform.tag == "Player") {
			foreach (Transform child in transform) {
				child.GetComponent<TextMesh>().renderer.enabled = false;
			}
		}
	}
}
