/*
 * Checks crafting: recipes read from the CraftData text resource, a recipes window that lists the
 * current list's recipes, tints them white or gray by what the backpack holds and shows their
 * ingredients, craft areas that switch the list, and a creator that previews and places a build.
 * Window builds the entry and ingredient prefabs and keeps their ingredient grid in details, which
 * Details reads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CraftTests : SceneTest {
    [Fact]
    public void DataLoaderReadsTheRecipesOfCraftDataOverItsFrames() {
        // The loader reads the text with one extra trailing newline and must still yield seven
        // recipes; the original text is put back once the frames have run.
        var data = (TextAsset)Resources.Load("Data/CraftData");
        string text = data.text;
        data.text = text + "\n";
        var loader = Add<DataLoader>("DataLoader");
        // The recipes are read across frames, so 220 frames run before they are checked.
        Frames(220);
        data.text = text;
        Assert.Equal(7, loader.recipes.Length);
        Assert.Equal(ItemType.Club, loader.recipes[0].result);
        // Ingredients keep their order from the data and are compared as type and count pairs.
        Assert.Equal(new[] { (ItemType.Wood, 1), (ItemType.Stone, 1) }, loader.recipes[0].ingredients.Select(i => (i.type, i.count)));
        Assert.Equal(ItemType.BFloor, loader.recipes[6].result);
        Assert.Equal(4, loader.recipes[6].ingredients.Single().count);
    }

    private static CraftingRecipe Recipe(ItemType result, RecipeList list, params (ItemType, int)[] ingredients) {
        return new CraftingRecipe { result = result, recList = list,
            ingredients = ingredients.Select(i => new CraftingIngredient { type = i.Item1, count = i.Item2 }).ToArray() };
    }

    /// <summary>
    /// Ingredient grid shared by every recipe entry; Details reads the text components under it.
    /// </summary>
    private Transform details;

    /// <summary>
    /// The window with its entry and ingredient prefabs, for two Main recipes and a Campfire one.
    /// </summary>
    private RecipesWindow Window() {
        // Club needs one wood and one stone and Axe two wood and one iron, so the backpack set up
        // in each test decides which entry is white and which gray.
        ItemsSetup.Instance.recipes = new[] {
            Recipe(ItemType.Club, RecipeList.Main, (ItemType.Wood, 1), (ItemType.Stone, 1)),
            Recipe(ItemType.Axe, RecipeList.Main, (ItemType.Wood, 2), (ItemType.Iron, 1)),
            Recipe(ItemType.Campfire, RecipeList.Campfire, (ItemType.Wood, 5), (ItemType.Flint, 1)),
        };
        var ingredient = Make("Ingredient");
        // With isInventory set and ing given, the label shows the ingredient's type name, as the
        // label test in InventoryTests checks.
        var label = ingredient.AddComponent<InventoryItemNameRes>();
        label.isInventory = true;
        label.ing = ingredient.AddComponent<IngredientItem>();
        ingredient.AddComponent<Text>();
        details = new GameObject("Details").transform;
        var entry = Make("Recipe");
        var recipeItem = entry.AddComponent<RecipeItem>();
        entry.AddComponent<Image>();
        recipeItem.button = entry.AddComponent<Button>();
        recipeItem.text = Add<Text>("Name", entry.transform);
        recipeItem.ingredientItemPrefab = Host.MakePrefab(ingredient);
        recipeItem.ingredientsGridTrf = details;
        var go = Make("Recipes");
        var window = go.AddComponent<RecipesWindow>();
        window.recipeItemPrefab = Host.MakePrefab(entry);
        window.recipesGridTrf = new GameObject("Grid").transform;
        go.SetActive(true);
        return window;
    }

    private string[] Details() {
        return details.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
    }

    [Fact]
    public void TheRecipesWindowListsTintsAndDetailsTheRecipesOfTheCurrentList() {
        Game();
        InventoryBackpack.Instance.UpdateItemCount(ItemType.Wood, 1);
        InventoryBackpack.Instance.UpdateItemCount(ItemType.Stone, 1);
        var window = Window();
        Assert.Equal(new[] { "Club", "Axe" }, window.recipeItems.Select(r => r.text.text));
        Assert.Equal(Color.white, window.recipeItems[0].button.colors.normalColor);
        Assert.Equal(Color.gray, window.recipeItems[1].button.colors.normalColor);
        // The ingredients of the first entry show in the details only after a frame.
        Frames(1);
        Assert.Equal(new[] { "Wood", "Stone" }, Details());

        // After switching by name only the Campfire recipe is left in the grid, and its
        // ingredients replace those in the details.
        window.changeReclist("Campfire");
        Frames(1);
        Assert.Equal(ItemType.Campfire, window.recipesGridTrf.GetComponentsInChildren<RecipeItem>().Single().craftingRecipe.result);
        Assert.Equal(new[] { "Wood", "Flint" }, Details());
    }

    [Fact]
    public void ARecipeIsAvailableOnlyWithEveryIngredientInItsCount() {
        Game();
        InventoryBackpack.Instance.UpdateItemCount(ItemType.Wood, 1);
        InventoryBackpack.Instance.UpdateItemCount(ItemType.Iron, 1);
        var window = Window();
        Assert.Equal(Color.gray, window.recipeItems[1].button.colors.normalColor);
        // Whether this adds or sets, wood reaches at least 2; the tint changes through the
        // UpdateAvailability call alone, with no frame run.
        InventoryBackpack.Instance.UpdateItemCount(ItemType.Wood, 2);
        window.UpdateAvailability();
        Assert.Equal(Color.white, window.recipeItems[1].button.colors.normalColor);
        Assert.Equal(Color.white, window.recipeItems[1].button.colors.highlightedColor);
    }

    [Fact]
    public void EnteringACraftAreaOpensItsRecipesAndLeavingGoesBackToMain() {
        var gc = Game();
        gc.plaingpanel = new GameObject("PlayingPanel");
        gc.inventorypanel = new GameObject("InventoryPanel");
        gc.inventorypanel.SetActive(false);
        var player = PlayerCollider();
        var area = Make("CraftArea");
        area.AddComponent<CraftArea>().recList = RecipeList.WorkShop;
        area.SetActive(true);
        // The trigger callbacks are called by name through SendMessage with the player's collider.
        area.SendMessage("OnTriggerEnter", player);
        Assert.Equal(RecipeList.WorkShop, gc.playerData.recList);
        // Entering also stops time and swaps the playing panel for the inventory panel; after
        // leaving, only the list is checked.
        Assert.Equal(0f, Time.timeScale);
        Assert.False(gc.plaingpanel.activeSelf);
        Assert.True(gc.inventorypanel.activeSelf);
        area.SendMessage("OnTriggerExit", player);
        Assert.Equal(RecipeList.Main, gc.playerData.recList);
    }

    [Fact]
    public void TheCreatorPreviewsAndPlacesABuildFromTheBackpack() {
        var gc = Game();
        gc.btnCreator = new GameObject("BtnCreator");
        gc.Slider = new GameObject("Slider", typeof(Slider));
        gc.Slider.GetComponent<Slider>().value = 30f;
        InventoryBackpack.Instance.UpdateItemCount(ItemType.BWall, 2);
        var wall = Make("Wall");
        var reference = wall.AddComponent<ReferenceOnMeshFilter>();
        reference.Mesh = wall.AddComponent<MeshFilter>();
        reference.Mesh.mesh = new Mesh();
        reference.offsetPosition = new Vector3(0f, 1f, 0f);
        reference.offsetRotation = new Vector3(0f, 10f, 0f);
        reference.offsetScale = new Vector3(1f, 1f, 1f);
        wall.SetActive(true);
        var preview = Make("Creator");
        preview.AddComponent<MeshFilter>();
        var creator = preview.AddComponent<Creator>();
        creator.target = new GameObject("Target").transform;
        creator.target.position = new Vector3(5f, 0f, 5f);
        creator.obj = wall;
        creator.objtype = ItemType.BWall;
        preview.SetActive(true);

        // The preview takes the mesh of the given object, and its position and angle are checked
        // after a frame.
        creator.UpdateObj2(wall);
        Frames(1);
        Assert.Same(reference.Mesh.mesh, preview.GetComponent<MeshFilter>().mesh);
        Assert.Equal((5f, 1f, 5f), (preview.transform.position.x, preview.transform.position.y, preview.transform.position.z));
        // The preview sits 1 above the target and 10 degrees past the placed wall's 60, matching
        // the wall's offsetPosition y and offsetRotation y; the placed wall gets neither offset.
        Assert.Equal(70f, preview.transform.eulerAngles.y, 3);

        creator.CreateObj();
        Assert.Equal((5f, 0f, 5f), (wall.transform.position.x, wall.transform.position.y, wall.transform.position.z));
        Assert.Equal(60f, wall.transform.eulerAngles.y, 3);
        // One of the two walls in the backpack is used up.
        Assert.Equal(1, InBackpack(ItemType.BWall));
        Assert.Equal(ItemType.BWall, gc.buildsaver.builds.Single().type);
        // A zero sum of the three x scales is read as the preview, the creator button and the
        // slider all shrunk away after placing.
        Assert.Equal(0f, preview.transform.localScale.x + gc.btnCreator.transform.localScale.x + gc.Slider.transform.localScale.x);
        Assert.Equal(ItemType.Fists, creator.objtype);
    }
}
