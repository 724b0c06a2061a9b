/*
 * On start, resolves each configured item ID through the item database, builds a game item with a
 * random quality and a level from the base item's range, and equips it on this object's equipment
 * component, adding one if absent. The script then removes itself.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// Auto-equip some items
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			// Number of item qualities in the enum
			int randomMax = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem gameItem = new InvGameItem(id, baseItem);
					// Integer Random.Range excludes its maximum, so qualities 0 through 11 are
					// drawn.
					gameItem.quality = (InvGameItem.Quality)Random.Range(0, randomMax);
					gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equipment.Equip(gameItem);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}

		// This script is no longer needed
		Destroy(this);
	}
}
