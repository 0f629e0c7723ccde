using UnityEngine;

/// <summary>
/// A resource in the world; loot's ingredients are what it gives.
/// </summary>
public class TreeController : MonoBehaviour {
    public int treeHealth;
    public int treeHealthMax;
    public CraftingRecipe loot;
}
