/*
 * Settings for one item type; ItemsSetup indexes them by type in Awake.
 */
using UnityEngine;

[System.Serializable]
public class ItemStats {
    public ItemType type;
    public string itemName;
    public Sprite inventoryItemSprite;
    public bool showCount;
    public ItemUsingType usingType;
}
