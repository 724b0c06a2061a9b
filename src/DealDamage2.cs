/*
 * Knocks a victim away from this object and upward, then subtracts the damage from its Health2 if
 * it has one that is not flashing.
 */
using UnityEngine;

public class DealDamage2 : MonoBehaviour {
	
	private Health2 health;
	
	public void Attack(GameObject victim, int dmg, float pushHeight, float pushForce){
		health = victim.GetComponent<Health2>();
		Vector3 relativePosition = victim.transform.position - transform.position;
		relativePosition.y = 0f;
		relativePosition.y = pushHeight*0.1f;
		if(victim.rigidbody && !victim.rigidbody.isKinematic){
			// Clearing velocity first makes each knockback start from rest instead of adding to
			// earlier motion.
			victim.rigidbody.velocity = new Vector3(0,0,0);
			victim.rigidbody.AddForce(relativePosition.normalized*pushForce, ForceMode.VelocityChange);
			victim.rigidbody.AddForce(Vector3.up*pushHeight, ForceMode.VelocityChange);
		}
		
		if(health && !health.flashing){
			health.currentHealth -= dmg;
		}
	}
}
