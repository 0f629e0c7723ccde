/// <summary>
/// A recipe: the item made, its ingredients and a RecipeList value.
/// </summary>
[System.Serializable]
public struct CraftingRecipe {
    public ItemType result;
    public CraftingIngredient[] ingredients;
    public RecipeList recList;
}
