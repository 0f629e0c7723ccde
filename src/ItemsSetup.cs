using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items and recipes of the game, as set in the scene.
/// </summary>
public class ItemsSetup : MonoBehaviour {
    private static ItemsSetup _instance;
    public ItemStats[] items;
    public CraftingRecipe[] recipes;
    public Dictionary<ItemType, ItemStats> itemsDictionary = new Dictionary<ItemType, ItemStats>();

    public static ItemsSetup Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<ItemsSetup>();
            }
            return _instance;
        }
    }

    void Awake() {
        foreach (var stats in items) {
            itemsDictionary[stats.type] = stats;
        }
    }
}
