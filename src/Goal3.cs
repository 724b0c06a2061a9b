/*
 * Makes its capsule a trigger that pushes each rigidbody inside upward every physics step, and
 * loads a fixed scene once a Player-tagged collider enters.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Goal3 : MonoBehaviour {

	public float lift;
	public float loadDelay;
	public int nextLevelIndex;
	float counter;

	void Awake() {
		collider.isTrigger = true;
	}

	void OnTriggerStay(Collider other) {
		if(other.rigidbody)
			other.rigidbody.AddForce(Vector3.up * lift, ForceMode.Force);
		if(other.tag == "Player")
			counter += Time.deltaTime;
	}

	void OnTriggerEnter(Collider other) {
		// Only the player entering loads the level, and at once.
		if(other.tag == "Player")
			Application.LoadLevel("Level11");
	}

	void OnTriggerExit(Collider other) {
		if(other.tag == "Player")
			counter = 0f;
	}

}
