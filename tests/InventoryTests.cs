/*
 * Checks the backpack box: stacking and setting item counts, its limit on kinds, gathering from
 * the backpack and syncing with the gathered counters, and the label that names an item or
 * ingredient. Box uses the item prefab from ItemPrefab, and InBox reads 0 for a kind the box does
 * not hold.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests : SceneTest {
    private static InventoryBackpackBox Box() {
        var go = Make("Box");
        var box = go.AddComponent<InventoryBackpackBox>();
        box.itemPrefab = ItemPrefab();
        go.SetActive(true);
        return box;
    }

    private static int InBox(InventoryBackpackBox box, ItemType type) {
        return box.itemsDictionary.ContainsKey(type) ? box.itemsDictionary[type].count : 0;
    }

    [Fact]
    public void TheBoxStacksItemsSetsTheBackpackToTheTotalAndRemovesThem() {
        var gc = Game();
        var box = Box();
        box.UpdateItemCount(ItemType.Wood, 3);
        // Without the flag counts add, 3 and 2 giving 5, and the backpack is set to that total
        // with one kind in the inventory.
        box.UpdateItemCount(ItemType.Wood, 2);
        Assert.Equal(5, InBox(box, ItemType.Wood));
        Assert.Equal(5, InBackpack(ItemType.Wood));
        Assert.Equal(1, gc.playerData.InventorySize);

        // With the flag the count is set, 4 then 6 giving 6, and the backpack gets none.
        box.UpdateItemCount(ItemType.Stone, 4, true);
        box.UpdateItemCount(ItemType.Stone, 6, true);
        Assert.Equal(6, InBox(box, ItemType.Stone));
        Assert.Equal(0, InBackpack(ItemType.Stone));

        // A plain removal takes one wood off, while the flagged one leaves no stone.
        box.RemoveItem(ItemType.Wood);
        box.RemoveItem(ItemType.Stone, true);
        Assert.Equal(4, InBox(box, ItemType.Wood));
        Assert.Equal(0, InBox(box, ItemType.Stone));
    }

    [Fact]
    public void TheBoxTakesNoNewKindAtItsSizeLimit() {
        var gc = Game();
        gc.playerData.InventoryMaxSize = 1;
        var box = Box();
        box.UpdateItemCount(ItemType.Wood, 1);
        // At a limit of one kind a new kind is refused and canloot turns false; more of the held
        // kind is taken and turns it true.
        box.UpdateItemCount(ItemType.Stone, 1);
        Assert.False(gc.canloot);
        Assert.Equal(0, InBox(box, ItemType.Stone) + InBackpack(ItemType.Stone));
        box.UpdateItemCount(ItemType.Wood, 1);
        Assert.True(gc.canloot);
        Assert.Equal(2, InBox(box, ItemType.Wood));
    }

    [Fact]
    public void TheBoxGathersTheBackpackAndCatchesUpWithTheGatheredCounts() {
        var gc = Game();
        InventoryBackpack.Instance.UpdateItemCount(ItemType.Fish, 4);
        var box = Box();
        box.GatherAllitem();
        Assert.Equal(4, InBox(box, ItemType.Fish));

        gc.playerData.counterGathered[(int)ItemType.Iron] = 2;
        gc.playerData.counterGathered[(int)ItemType.Wood] = 3;
        // The box follows the gathered counters both up, 3 to 7, and down, 7 to 5, and the
        // backpack follows to 5.
        box.UpdateItemsCount();
        Assert.Equal((2, 3), (InBox(box, ItemType.Iron), InBox(box, ItemType.Wood)));
        gc.playerData.counterGathered[(int)ItemType.Wood] = 7;
        box.UpdateItemsCount();
        Assert.Equal(7, InBox(box, ItemType.Wood));
        gc.playerData.counterGathered[(int)ItemType.Wood] = 5;
        box.UpdateItemsCount();
        Assert.Equal((5, 5), (InBox(box, ItemType.Wood), InBackpack(ItemType.Wood)));
    }

    [Fact]
    public void ALabelNamesTheTypeOfItsItemOrIngredient() {
        var go = Make("Label");
        var item = go.AddComponent<InventoryItem>();
        item.type = ItemType.Club;
        var text = go.AddComponent<Text>();
        go.AddComponent<InventoryItemNameRes>().inv = item;
        var ingredientObject = Make("IngredientLabel");
        var ingredient = ingredientObject.AddComponent<IngredientItem>();
        ingredient.ingredient.type = ItemType.Bottle;
        var ingredientText = ingredientObject.AddComponent<Text>();
        var label = ingredientObject.AddComponent<InventoryItemNameRes>();
        label.ing = ingredient;
        label.isInventory = true;
        go.SetActive(true);
        ingredientObject.SetActive(true);
        Frames(1);
        // Shown names come from the item data, so Club reads Stone Axe and Bottle reads Water.
        Assert.Equal("Stone Axe", text.text);
        Assert.Equal("Water", ingredientText.text);
    }
}
