/*
 * Equips items from a database onto a knight and checks the model attached in its hand. Taps then
 * move the item between the equipment slot, the carried item and a bag slot.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : HostTest
{
	/// <summary>
	/// BuildKnight sets this and the calling test shares it, so the assertions can compare items by
	/// reference.
	/// </summary>
	static InvBaseItem sword;

	/// <summary>A database with a sword, and a knight whose hand is the weapon's attachment point.</summary>
	static GameObject BuildKnight()
	{
		sword = new InvBaseItem { id = 7, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 4, attachment = Make("SwordModel") };
		Make("Items").AddComponent<InvDatabase>().items.Add(sword);
		GameObject knight = Make("Knight");
		knight.transform.position = new Vector3(5, 0, 0);
		GameObject hand = Make("Hand", knight);
		// The position is set after parenting, so the hand's world position is (5,1,0), which is
		// where the cloned model must sit.
		hand.transform.localPosition = new Vector3(0, 1, 0);
		hand.AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		return knight;
	}

	[Fact]
	public void ItemsAreEquippedWithTheirModelAndSlotsSwapThemWithTheCarriedItem()
	{
		GameObject knight = BuildKnight();
		knight.AddComponent<EquipItems>().itemIDs = new[] { 7 };
		knight.SendMessage("Start");
		InvEquipment equipment = knight.GetComponent<InvEquipment>();
		InvGameItem item = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Same(sword, item.baseItem);
		// Level and quality are rolled, so only their ranges are checked: 3 to 4 as the item
		// allows, and 0 to 11 for quality.
		Assert.InRange(item.itemLevel, 3, 4);
		Assert.InRange((int)item.quality, 0, 11);
		// EquipItems is expected to remove itself once it has equipped the item.
		Assert.Null(knight.GetComponent<EquipItems>());
		Transform hand = knight.transform.GetChild(0);
		Transform model = hand.GetChild(0);
		Assert.Equal("SwordModel(Clone)", model.name);
		Assert.Equal(new[] { 5f, 1f, 0f }, new[] { model.position.x, model.position.y, model.position.z });

		UIEquipmentSlot weaponSlot = Make("WeaponSlot").AddComponent<UIEquipmentSlot>();
		weaponSlot.equipment = equipment;
		weaponSlot.slot = InvBaseItem.Slot.Weapon;
		weaponSlot.label = Make("WeaponLabel").AddComponent<UILabel>();
		// Taking from the slot empties it, hands the item to the carrier and removes the model.
		// The label only updates on the next frame.
		Tap("WeaponSlot");
		Assert.Same(item, UIItemSlot.carriedItem);
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Equal(0, hand.childCount);
		Frame(0.1f, weaponSlot.gameObject);
		Assert.Equal("", weaponSlot.label.text);

		UIStorageSlot bagSlot = Make("BagSlot").AddComponent<UIStorageSlot>();
		bagSlot.storage = Make("Bag").AddComponent<UIItemStorage>();
		bagSlot.slot = 2;
		bagSlot.label = Make("BagLabel").AddComponent<UILabel>();
		// Dropping into bag slot 2 stores the carried item and clears the carrier.
		Tap("BagSlot");
		Assert.Null(UIItemSlot.carriedItem);
		Assert.Same(item, bagSlot.storage.GetItem(2));
		Frame(0.1f, bagSlot.gameObject);
		Assert.Equal("Sword", bagSlot.label.text);

		Make("Dice").AddComponent<EquipRandomItem>().equipment = equipment;
		// The sword is the only item in the database, so the random pick must equip it again, with
		// a fresh model in the hand.
		Tap("Dice");
		Assert.Same(sword, equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem);
		Assert.Equal(1, hand.childCount);
	}

	[Fact]
	public void AnUnknownItemIdIsWarnedAboutAndEquipsNothing()
	{
		GameObject knight = BuildKnight();
		knight.AddComponent<EquipItems>().itemIDs = new[] { 99 };

		// Logged captures the warning that is written to the error console while Start runs.
		string log = Logged(() => knight.SendMessage("Start"));

		Assert.Contains("Can't resolve the item ID of 99", log);
		Assert.Null(knight.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon));
		Assert.Equal(0, knight.transform.GetChild(0).childCount);
		Assert.Null(knight.GetComponent<EquipItems>());
	}
}
