/*
 * Fills a grid with one RecipeItem per ItemsSetup recipe in a chosen recipe list, labelled with
 * its result's itemName. OnEnable builds the list matching playerData.recList, and changeReclist
 * builds one matching a list name once Start has run. Both first destroy existing RecipeItem
 * children, call ItemClick on the first entry, and then call UpdateAvailability. That call tints
 * each button by whether the backpack holds its ingredients.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class RecipesWindow : MonoBehaviour
{
    private static RecipesWindow _instance;
    public GameObject recipeItemPrefab;
    public Transform recipesGridTrf;
    public List<RecipeItem> recipeItems;
    /// <summary>
    /// Set in Start. Before that, changeReclist only clears the grid and reuses the previous
    /// recipeItems.
    /// </summary>
    private bool isStarted = false;
    private bool isInitialized = false;
    public Color activeColor = Color.white;
    public Color inactiveColor = Color.gray;

    public Sprite ActiveSprite;
    public Sprite inActiveSprite;
    
    public PlayerData pdata;

    public static RecipesWindow Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<RecipesWindow>();
            }
            return _instance;
        }
    }

    void Start () 
    {
        isStarted = true;
    }

    public void DeleteChildrens(Transform tr)
    {
        // Includes tr itself. Destroy takes effect at the end of the frame, and the search runs
        // before new items exist, so new items are kept.
        RecipeItem[] rt = tr.GetComponentsInChildren<RecipeItem>();
	    for (int i=0;i<rt.Length;i++)
        {
            Object.Destroy(rt[i].gameObject);
        }
    }

    /// <summary>
    /// Runs on every enable, the first one before Start included.
    /// </summary>
    void OnEnable()
    {
        DeleteChildrens(recipesGridTrf);
        // isInitialized is never set in the shown code, so this rebuilds the list on every enable.
        if (!isInitialized)
        {
            recipeItems = new List<RecipeItem>();
            foreach (var craftingRecipe in ItemsSetup.Instance.recipes)
            {
                // Compares the recipe's recList directly with the player's current list.
                if (craftingRecipe.recList == GameController.Instance.playerData.recList)
                {
                    RecipeItem item = Instantiate<GameObject>(recipeItemPrefab).GetComponent<RecipeItem>();
                    item.craftingRecipe = craftingRecipe;
                    // Passing false keeps the prefab's local layout inside the grid.
                    item.transform.SetParent(recipesGridTrf, false);
                    item.text.text = ItemsSetup.Instance.itemsDictionary[craftingRecipe.result].itemName;
                    item.name = item.text.text + item.name;
                    recipeItems.Add(item);
                }
            }
        }

        // Guarding the count matters because First() throws on an empty list.
        if ((recipeItems != null) && (recipeItems.Count > 0))
        {
            recipeItems.First().ItemClick();
        }

        UpdateAvailability();
    }

    public void changeReclist(string recipetype)
    {
        DeleteChildrens(recipesGridTrf);
        
        if ((!isInitialized) && (isStarted))
        {
            recipeItems = new List<RecipeItem>();
            foreach (var craftingRecipe in ItemsSetup.Instance.recipes)
            {
                // recipetype must equal the enum value's name exactly; any other string yields an
                // empty grid.
                if (craftingRecipe.recList.ToString() == recipetype)
                {
                    RecipeItem item = Instantiate<GameObject>(recipeItemPrefab).GetComponent<RecipeItem>();
                    item.craftingRecipe = craftingRecipe;
                    item.transform.SetParent(recipesGridTrf, false);
                    item.text.text = ItemsSetup.Instance.itemsDictionary[craftingRecipe.result].itemName;
                    item.name = item.text.text + item.name;
                    recipeItems.Add(item);
                }
            }
        }

        if ((recipeItems != null) && (recipeItems.Count > 0))
        {
            recipeItems.First().ItemClick();
        }

        UpdateAvailability();
    }

    /// <summary>
    /// A recipe counts as available when every ingredient type is in the backpack with at least the
    /// required count. Example: needing 3 Wood with 2 held makes it inactive. A recipe with no
    /// ingredients stays active.
    /// </summary>
    public void UpdateAvailability()
    {
        foreach(var recipeItem in recipeItems)
        {
            bool available = true;
            foreach (var item in recipeItem.craftingRecipe.ingredients)
            {
                if (!InventoryBackpack.Instance.itemsDictionary.ContainsKey(item.type) ||
                    item.count > InventoryBackpack.Instance.itemsDictionary[item.type].count)
                {
                    available = false;
                    break;
                }
            }

            ColorBlock cb = recipeItem.button.colors;
            cb.normalColor = available ? activeColor : inactiveColor;
            // Setting the highlight equal to the normal color means hovering does not change the
            // tint.
            cb.highlightedColor = cb.normalColor;
            recipeItem.button.colors = cb;
        }
    }
}
