using UnityEngine;

/// <summary>
/// Lift pad that goes straight to Level10 when something enters it, without saving any progress.
/// </summary>
[RequireComponent(typeof(CapsuleCollider))]
public class Goal6 : MonoBehaviour
{
	public float lift;
	public float loadDelay;
	public int nextLevelIndex;
	
	float counter;
	
	
	void Awake ()
	{
		// Set up the collider as a trigger.  NOTE: this is a different
		// collider to the one used for collision!
		// A trigger is a way of activating a script when the player reaches
		// a set position - we use it to raise the disc up and to count how
		// long the player is on this disc.
		collider.isTrigger = true;
	}
	
	void OnTriggerStay (Collider other)
	{
		// If the object entering the trigger is a rigidbody then add an 
		// upward force to it.
		if (other.rigidbody)
			other.rigidbody.AddForce (Vector3.up * lift);
		
		// If the object is tagged as the player then count the seconds
		// it is on this pad.
		if (other.tag == "Player")
			counter += Time.deltaTime;
	}
	
	/// <summary>
	/// Only the player triggers the load, and the time counter is not checked.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
			Application.LoadLevel("Level10");
	}
	
	void OnTriggerExit (Collider other)
	{
		// If the player leaves the trigger zone then reset the counter to zero.
		if (other.tag == "Player")
			counter = 0f;
	}
}
