// Stand-in for NGUI's inventory example: a database of the kinds of items, as a component.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	/// <summary>The enabled databases in the scene.</summary>
	public static readonly List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>The kind of item with that id in any database, or null.</summary>
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase database in list)
		{
			InvBaseItem item = database.items.Find(i => i.id == id);
			if (item != null)
				return item;
		}
		return null;
	}

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}
}
