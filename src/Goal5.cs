using UnityEngine;

/// <summary>
/// Awake forces the required capsule to a trigger, so contact produces the callbacks below instead
/// of collisions.
/// </summary>
[RequireComponent(typeof(CapsuleCollider))]
public class Goal5 : MonoBehaviour {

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
		// Time accumulates only while a Player-tagged collider stays, and resets to zero on exit.
		if(other.tag == "Player")
			counter += Time.deltaTime;
	}

	void OnTriggerEnter(Collider other) {
		// This fires for any entering collider, but only the player loads the level.
		if(other.tag == "Player")
			Application.LoadLevel("Level6");
	}

	void OnTriggerExit(Collider other) {
		if(other.tag == "Player")
			counter = 0f;
	}

}
