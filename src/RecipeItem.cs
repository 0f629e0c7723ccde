using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of the recipes window; a click lists its ingredients in the details view.
/// </summary>
public class RecipeItem : MonoBehaviour {
    public CraftingRecipe craftingRecipe;
    public Text text;
    public Button button;
    public GameObject ingredientItemPrefab;
    public Transform ingredientsGridTrf;

    public void ItemClick() {
        foreach (var old in ingredientsGridTrf.GetComponentsInChildren<IngredientItem>()) {
            Destroy(old.gameObject);
        }
        foreach (var ingredient in craftingRecipe.ingredients) {
            IngredientItem item = Instantiate<GameObject>(ingredientItemPrefab).GetComponent<IngredientItem>();
            item.ingredient = ingredient;
            item.transform.SetParent(ingredientsGridTrf, false);
        }
    }
}
