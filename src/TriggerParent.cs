using UnityEngine;

/// <summary>
/// A trigger, such as a trophy's pickup radius, that tells its owner whether a collider with one of
/// tagsToCheck is inside it.
/// </summary>
public class TriggerParent : MonoBehaviour {

	public string[] tagsToCheck;
	public bool collided;

	void OnTriggerEnter (Collider other) {
		if (System.Array.IndexOf(tagsToCheck, other.tag) >= 0)
			collided = true;
	}

	void OnTriggerExit (Collider other) {
		if (System.Array.IndexOf(tagsToCheck, other.tag) >= 0)
			collided = false;
	}
}
