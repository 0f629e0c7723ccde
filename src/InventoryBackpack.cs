using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's backpack panel.
/// </summary>
public class InventoryBackpack : InventoryPanel {
    private static InventoryBackpack _instance;
    public GameObject itemPrefab;

    public static InventoryBackpack Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<InventoryBackpack>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Sets the stack to count, making it from ItemsSetup's stats when it is missing; at 0 or less
    /// the stack goes.
    /// </summary>
    public void UpdateItemCount(ItemType type, int count) {
        if (count <= 0) {
            base.RemoveItem(type);
            return;
        }
        if (!itemsDictionary.ContainsKey(type)) {
            InventoryItem item = Instantiate<GameObject>(itemPrefab).GetComponent<InventoryItem>();
            item.type = type;
            item.itemStats = ItemsSetup.Instance.itemsDictionary[type];
            item.showCount = item.itemStats.showCount;
            item.usingType = item.itemStats.usingType;
            item.name = item.itemStats.itemName + item.name;
            item.GetComponentInChildren<Image>().sprite = item.itemStats.inventoryItemSprite;
            AddItemButton(item);
        }
        itemsDictionary[type].count = count;
    }

    /// <summary>
    /// Takes one unit.
    /// </summary>
    public override void RemoveItem(ItemType type) {
        if (itemsDictionary.ContainsKey(type)) {
            UpdateItemCount(type, itemsDictionary[type].count - 1);
        }
    }
}
