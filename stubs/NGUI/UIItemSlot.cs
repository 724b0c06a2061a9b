// Stand-in for NGUI's inventory example: the base of the slots that show an item and swap it with
// the one being carried when tapped.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>The item on the finger, taken from one slot and put into another.</summary>
	public static InvGameItem carriedItem;

	/// <summary>Shows the observed item's name, empty when there is none.</summary>
	public UILabel label;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		carriedItem = Replace(carriedItem);
	}

	void Update()
	{
		if (label != null)
			label.text = observedItem != null ? observedItem.name : "";
	}
}
