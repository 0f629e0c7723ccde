using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A panel of inventory items, one stack per item type.
/// </summary>
public abstract class InventoryPanel : MonoBehaviour, IDropHandler {
    public Dictionary<ItemType, InventoryItem> itemsDictionary = new Dictionary<ItemType, InventoryItem>();
    public List<InventoryItem> items = new List<InventoryItem>();

    public void AddItemButton(InventoryItem item) {
        itemsDictionary[item.type] = item;
        items.Add(item);
        item.parentInventory = this;
        item.transform.SetParent(transform, false);
    }

    // The drop target does nothing with the event by default; panels that take dragged items
    // override it.
    public virtual void OnDrop(PointerEventData eventData) {
    }

    public virtual void AddItem(InventoryItem incomingItem) {
        AddItemButton(incomingItem);
    }

    public virtual void RemoveItem(InventoryItem item) {
        RemoveItem(item.type);
    }

    /// <summary>
    /// Removes the whole stack.
    /// </summary>
    public virtual void RemoveItem(ItemType type) {
        if (itemsDictionary.ContainsKey(type)) {
            InventoryItem item = itemsDictionary[type];
            itemsDictionary.Remove(type);
            items.Remove(item);
            Destroy(item.gameObject);
        }
    }
}
