// Stand-in for NGUI's inventory example: a kind of item, as a database holds it.
using UnityEngine;

public class InvBaseItem
{
	/// <summary>The equipment slots.</summary>
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Head,
		Body,
		Feet,
	}

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;

	/// <summary>The model shown at an attachment point of the item's slot.</summary>
	public GameObject attachment;
}
