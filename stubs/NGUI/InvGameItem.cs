// Stand-in for NGUI's inventory example: one item, made from a kind of item.
public class InvGameItem
{
	/// <summary>Twelve qualities, from worst to best.</summary>
	public enum Quality
	{
		Broken,
		Junk,
		Poor,
		Worn,
		Plain,
		Sound,
		Fine,
		Good,
		Superior,
		Rare,
		Epic,
		Legendary,
	}

	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}

	public string name { get { return baseItem.name; } }
}
