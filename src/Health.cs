using UnityEngine;

/// <summary>
/// Hit points that attackers lower. After its health drops the object flashes for a short, fixed
/// time, and DealDamage lands no damage while it flashes.
/// </summary>
public class Health : MonoBehaviour {

	public int currentHealth = 3;
	public bool flashing;

	float flashTime = 1f;
	float flashTimer;
	int lastHealth;

	void Start () {
		lastHealth = currentHealth;
	}

	void Update () {
		if (currentHealth < lastHealth) {
			flashing = true;
			flashTimer = flashTime;
		}
		else if (flashing) {
			flashTimer -= Time.deltaTime;
			if (flashTimer <= 0)
				flashing = false;
		}
		lastHealth = currentHealth;
	}
}
