/*
 * Keeps a box panel of item stacks in step with the player's gathered items and the backpack. The
 * inherited itemsDictionary holds one InventoryItem per ItemType, and that item's count is the
 * stack size. The two-argument UpdateItemCount adds a delta. It creates a new stack from
 * itemPrefab only while playerData has free slots, then sends the new total to InventoryBackpack.
 * The exactCount overload sets an absolute count without any slot check or backpack sync.
 * GatherAllitem and UpdateItemsCount rebuild the box from the backpack and from
 * playerData.counterGathered. Drops and AddItem calls are ignored here.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InventoryBackpackBox : InventoryPanel
{
    /// <summary>
    /// Cache for Instance; it is filled on first access.
    /// </summary>
    private static InventoryBackpackBox _instance;

    public GameObject itemPrefab;
    /// <summary>
    /// Searches the scene on first use and caches the result; while no box exists, each access
    /// searches again.
    /// </summary>
    public static InventoryBackpackBox Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<InventoryBackpackBox>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Empty override, so nothing can be dropped into the box.
    /// </summary>
    public override void OnDrop(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Empty override; stacks enter only through the UpdateItemCount overloads.
    /// </summary>
    public override void AddItem(InventoryItem incomingItem)
    {
    }

    /// <summary>
    /// Items owned by another panel are ignored. For this panel it removes one unit of the item's
    /// type, not that particular instance.
    /// </summary>
    public override void RemoveItem(InventoryItem item)
    {
        if (item.parentInventory == this)
        {
            RemoveItem(item.type);
        }
    }

    /// <summary>
    /// Takes one unit off the stack. Example: a count of 3 becomes 2, while a count of 1 removes
    /// the entry and destroys its GameObject. An absent type is a no-op.
    /// </summary>
    public override void RemoveItem(ItemType type)
    {
        if (itemsDictionary.ContainsKey(type))
        {
            InventoryItem inventoryItem = itemsDictionary[type];
            if (inventoryItem.count > 1)
            {
                inventoryItem.count--;
            }
            else
            {
                itemsDictionary.Remove(type);
                Destroy(inventoryItem.gameObject);
            }
        }
    }
    /// <summary>
    /// Drops the entire stack of the type in one step and destroys its GameObject, whatever its
    /// count.
    /// </summary>
    public void RemoveItem(ItemType type, bool wholeStack)
    {
        if (itemsDictionary.ContainsKey(type))
        {
            InventoryItem inventoryItem = itemsDictionary[type];
            itemsDictionary.Remove(type);
            Destroy(inventoryItem.gameObject);
        }
    }

    /// <summary>
    /// Builds a loose item from itemPrefab with its ItemsSetup sprite, set on the first Image found
    /// on it or its children. The item is not registered in itemsDictionary. A type missing from
    /// ItemsSetup throws KeyNotFoundException.
    /// </summary>
    public InventoryItem InstantiateItem(ItemType type)
    {
        InventoryItem item = Instantiate<GameObject>(itemPrefab).GetComponent<InventoryItem>();
        item.type = type;
        ItemStats itemSettings = ItemsSetup.Instance.itemsDictionary[type];
        Image image = item.GetComponentInChildren<Image>();
        image.sprite = itemSettings.inventoryItemSprite;
        return item;
    }

    /// <summary>
    /// count is a delta on the shown stack. Example: 3 Wood and -1 gives 2 Wood, and the backpack
    /// is then set to 2. canloot reports to GameController whether the change was applied.
    /// </summary>
    public void UpdateItemCount(ItemType type, int count)
    {
        InventoryItem item;
        if (itemsDictionary.ContainsKey(type))
        {
            item = itemsDictionary[type];
            // A stack taken to 0 or below is destroyed here, but item.count and the backpack sync
            // below still run on it.
            if(item.count + count <= 0)
            {
                itemsDictionary.Remove(type);
                Destroy(item.gameObject);
            }
            item.count += count;
            GameController.Instance.canloot = true;
        }
        else
        {
            // Each new type takes one slot. Example: with InventorySize 9 of 10 a new type is
            // created and the size becomes 10, so the next new type is refused.
            if (GameController.Instance.playerData.InventorySize < GameController.Instance.playerData.InventoryMaxSize)
            {
                GameController.Instance.playerData.InventorySize++;
                item = Instantiate<GameObject>(itemPrefab).GetComponent<InventoryItem>();
                item.type = type; 
                var itemSettings = ItemsSetup.Instance.itemsDictionary[type];
                item.count = count;

                item.showCount = itemSettings.showCount;
                item.name = itemSettings.itemName + item.name;

                // Skips any Image on the item's root, so the sprite lands on a child icon.
                var image = item.GetComponentsInChildren<Image>().First(img => img.gameObject != item.gameObject);

                image.sprite = itemSettings.inventoryItemSprite; 
                item.itemStats = itemSettings;
                AddItemButton(item);
                GameController.Instance.canloot = true;
            }
            else
            {
                // On a full box canloot is cleared; the placeholder item only keeps item assigned,
                // because the sync below is skipped.
                GameController.Instance.canloot = false;
                item = new InventoryItem();
            }
        }
        // Runs only when a stack was changed or created. The backpack receives the box's new
        // absolute count, and both the item and its itemStats are marked Poot.
        if (GameController.Instance.canloot)
        {
            InventoryBackpack.Instance.UpdateItemCount(type, item.count);
            item.usingType = ItemUsingType.Poot;
            item.itemStats.usingType = ItemUsingType.Poot;
        }
    }
    /// <summary>
    /// Sets the count absolutely. It has no slot limit, leaves InventorySize and canloot unchanged,
    /// and does not sync the backpack. A count of 0 or less removes the stack.
    /// </summary>
    public void UpdateItemCount(ItemType type, int count, bool exactCount)
    {
        InventoryItem item;
        if (itemsDictionary.ContainsKey(type))
        {
            item = itemsDictionary[type];
            if (count <= 0)
            {
                itemsDictionary.Remove(type);
                Destroy(item.gameObject);
            }
            item.count = count;
        }
        else
        {
            item = Instantiate<GameObject>(itemPrefab).GetComponent<InventoryItem>();
            item.type = type;
            var itemSettings = ItemsSetup.Instance.itemsDictionary[type];
            item.count = count;

            item.showCount = itemSettings.showCount;
            item.name = itemSettings.itemName + item.name;

            var image = item.GetComponentsInChildren<Image>().First(img => img.gameObject != item.gameObject);

            image.sprite = itemSettings.inventoryItemSprite;
            item.itemStats = itemSettings;
            AddItemButton(item);
        }
        item.usingType = ItemUsingType.Poot;
        item.itemStats.usingType = ItemUsingType.Poot;
    }

    /// <summary>
    /// Copies each backpack count into the box with the absolute overload. Box types the backpack
    /// lacks are left as they are.
    /// </summary>
    public void GatherAllitem()
    {
        foreach (var key in InventoryBackpack.Instance.itemsDictionary.Keys)
        {
            if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(key))
            {
                UpdateItemCount(key, InventoryBackpack.Instance.itemsDictionary[key].count, true);
            }
        }
    }

    /// <summary>
    /// Brings the box to the gathered count of every item type.
    /// </summary>
    public void UpdateItemsCount()
    {
        // counterGathered is indexed by the ItemType's int value, so index key is cast back to
        // ItemType.
        int s = GameController.Instance.playerData.counterGathered.Length;
        var gatheredItemTypes = new List<ItemType>();
        for (var key = 0; key < s; key++ )
        {
            if( GameController.Instance.playerData.counterGathered[key] > 0)
                gatheredItemTypes.Add((ItemType)key);

        }

        var inventoryItemTypes = items.Select(ii => ii.type).ToList();

        // Types gathered at least once that have no stack in the box yet.
        var difference = gatheredItemTypes.Except(inventoryItemTypes).ToList();

        // Box stacks whose count differs from their counter, including counters of 0. Example:
        // counter 0 and box 2 yields a delta of -2 below.
        var intersection = items
            .Where(ii => GameController.Instance.playerData.counterGathered[(int)ii.type] != ii.count)
            .Select(ii => ii.type).ToList();

        // The two lists share no type, because difference excludes every type already in items.
        intersection.AddRange(difference);

        // Example: counter 5 with 2 shown gives a delta of +3, so the stack ends at 5. A new type
        // with counter 4 gets a delta of +4 and is created only if a slot is free.
        foreach (var type in intersection)
        {
            // The adding overload takes only the difference from the count shown.
            int difCount = GameController.Instance.playerData.counterGathered[(int)type] - (itemsDictionary.ContainsKey(type) ? itemsDictionary[type].count : 0);
            UpdateItemCount(type, difCount);
        }
    }
}
