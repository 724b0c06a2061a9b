/*
 * Knocks a victim away from this object and lowers its Health by dmg, unless that component is
 * flashing.
 */
using UnityEngine;

public class DealDamage : MonoBehaviour {
	
	private Health health;

	public void Attack(GameObject victim, int dmg, float pushHeight, float pushForce){
		
		//Variables
		health = victim.GetComponent<Health>();
		Vector3 push = victim.transform.position - transform.position;
		
		push.y = 0; 
		// The vertical part is a tenth of pushHeight, so the normalized direction tilts slightly
		// upward.
		push.y = pushHeight*.1f;
		
		//push enemy
		
		if (victim.rigidbody && !victim.rigidbody.isKinematic){
			
			victim.rigidbody.velocity = new Vector3(0,0,0);
			
			victim.rigidbody.AddForce(push.normalized * pushForce, ForceMode.VelocityChange);
			victim.rigidbody.AddForce (Vector3.up * pushHeight, ForceMode.VelocityChange);
		}
		
		
		if (health && !health.flashing){
			health.currentHealth -= dmg;
		}
	}
	
}
