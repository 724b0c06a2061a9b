using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	/// <summary>
	/// Does nothing without equipment or when the first database has no items.
	/// </summary>
	void OnClick ()
	{
		if (equipment == null) return;
		List<InvBaseItem> list = InvDatabase.list[0].items;
		if (list.Count == 0) return;

		// Number of item qualities in the enum
		int randomMax = 12;

		// Generate a random item
		int id = Random.Range(0, list.Count);
		InvBaseItem baseItem = list[id];
		InvGameItem gameItem = new InvGameItem(id, baseItem);
		// Integer Random.Range excludes the max, so qualities run 0 to 11.
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, randomMax);
		gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip the item
		equipment.Equip(gameItem);
	}
}
