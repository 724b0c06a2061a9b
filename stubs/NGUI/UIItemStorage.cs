// Stand-in for NGUI's inventory example: a fixed number of places that hold items.
using UnityEngine;

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;

	InvGameItem[] places;

	InvGameItem[] Places
	{
		get { return places ?? (places = new InvGameItem[maxItemCount]); }
	}

	public InvGameItem GetItem(int slot)
	{
		return Places[slot];
	}

	/// <summary>Puts the item, or nothing, into the place and hands back the one that was there.</summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		InvGameItem previous = Places[slot];
		Places[slot] = item;
		return previous;
	}
}
