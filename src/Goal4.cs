using UnityEngine;

/// <summary>
/// The capsule is made a trigger in Awake so bodies pass through and only receive lift.
/// </summary>
[RequireComponent(typeof(CapsuleCollider))]
public class Goal4 : MonoBehaviour {

	public float lift;
	public float loadDelay;
	public int nextLevelIndex;
	float counter;

	void Awake() {
		collider.isTrigger = true;
	}

	void OnTriggerStay(Collider other) {
		// Colliders without a rigidbody are skipped; only physics bodies are pushed upward.
		if(other.rigidbody)
			other.rigidbody.AddForce(Vector3.up * lift, ForceMode.Force);
		if(other.tag == "Player")
			counter += Time.deltaTime;
	}

	void OnTriggerEnter(Collider other) {
		// The player entering loads this scene at once, before any stay counting runs.
		if(other.tag == "Player")
			Application.LoadLevel("Level5");
	}

	void OnTriggerExit(Collider other) {
		if(other.tag == "Player")
			counter = 0f;
	}

}
