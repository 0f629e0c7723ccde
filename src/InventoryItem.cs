/*
 * A stack's type, count, stats and the panel holding it.
 */
using UnityEngine;

public class InventoryItem : MonoBehaviour {
    public ItemType type;
    public int count;
    public bool showCount;
    public ItemStats itemStats;
    public ItemUsingType usingType;
    public InventoryPanel parentInventory;
}
