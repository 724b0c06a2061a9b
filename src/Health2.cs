using UnityEngine;

/// <summary>
/// The health that DealDamage2 lowers; it flashes as Health does.
/// </summary>
public class Health2 : Health {
}
