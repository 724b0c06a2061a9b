using UnityEngine;


[RequireComponent (typeof(CapsuleCollider))]

public class Goal : MonoBehaviour {
	
	//External force that is applied to a rigidbody that touches the goal.
	public float lift;
	
	public float loadDelay;
	public int nextLevelIndex;
	
	private float counter;
	
	//Make sure trigger is enabled. keep this means simple
	void Awake(){
	// OnTriggerStay and OnTriggerExit fire only on triggers.
	collider.isTrigger = true;
	}
	
	void OnTriggerStay (Collider other) {
		
		//add and upward force to stop objects resting on the goal.
		
		if (other.rigidbody){
			other.rigidbody.AddForce(Vector3.up * lift, ForceMode.Force);
		}
		
		if (other.tag == "Player") {
			// The timer runs only while the player stays inside; with loadDelay 2 the load comes
			// just after two seconds.
			counter+= Time.deltaTime;
			
			if (counter > loadDelay) {	
				// Index follows the scene order in build settings.
				Application.LoadLevel(nextLevelIndex);
			}
		}
	}
	//restart the timer when the player leaves the goal trigger
	void OnTriggerExit (Collider other) {
		if (other.tag == "Player") {
			counter = 0;
		}
	
	}
}
