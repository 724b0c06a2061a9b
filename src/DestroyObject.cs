using UnityEngine;

public class DestroyObject : MonoBehaviour {

	public AudioClip destroySound;
	public float delay;
	public bool destroyChildren;
	public float pushChildAmount;

	// Use this for initialization
	void Start () {

		//Before I do anything, lets get a list of this transforms children

		Transform[] children = new Transform[transform.childCount];

		// Collected first, because DetachChildren empties this transform's child list.
		for (int i = 0; i < transform.childCount; i++){
			children[i] = transform.GetChild(i);

		}

		//if we don't want to destroy the children, detach them
		if (!destroyChildren) {
			transform.DetachChildren();
		}

		// Go through our list and push each child slightly away from the center and then add some torque so they spin

		foreach (Transform child in children) {

			// Force grows with distance from the centre, so outer pieces fly further; zero skips
			// both push and spin.
			if (child.rigidbody && pushChildAmount != 0){
			Vector3 push = child.position - transform.position;
			child.rigidbody.AddForce(push*pushChildAmount, ForceMode.Force);
			child.rigidbody.AddTorque(Random.insideUnitSphere, ForceMode.Force);

			}
		}

		// if we have a sound, play it
		if (destroySound) {
			// Played at a point so the sound outlives this object.
			AudioSource.PlayClipAtPoint(destroySound, transform.position);
		}

		// now destroy our gameobject and any children still attached, with a little delay, if stated in inspector
		Destroy (gameObject, delay);


	}
}
