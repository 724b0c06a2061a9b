// Stand-in for NGUI's inventory example: the items an object has equipped, one a slot, with each
// item's model shown at the attachment points of its slot below the object.
using System.Collections.Generic;
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>Puts the item into its kind's slot and hands back the one that was there.</summary>
	public InvGameItem Equip(InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	/// <summary>Puts the item, or nothing, into the slot and hands back the one that was there.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		equipped[slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
		{
			if (point.slot == slot)
				point.Attach(item != null ? item.baseItem.attachment : null);
		}
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		equipped.TryGetValue(slot, out item);
		return item;
	}
}
