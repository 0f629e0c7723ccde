/// <summary>
/// One ingredient of a recipe: an item type and how many.
/// </summary>
[System.Serializable]
public struct CraftingIngredient {
    public ItemType type;
    public int count;
}
