// The start: does the engine's part and no more. It loads the menu scene, chooses survival as its
// button would, builds the "game" scene that the menu asks for, runs it, delivers the trigger
// messages that physics would and prints what came of it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// A root object starts inactive, so that its fields are set as the inspector would before it wakes.
GameObject Make(string name, Transform parent = null) {
    var go = new GameObject(name);
    go.transform.SetParent(parent);
    // Only a root is switched off; a child keeps active true, so activating the root lets
    // Host.Wake wake every active child with it.
    if (parent == null) {
        go.SetActive(false);
    }
    return go;
}
// Unlike Make, the object stays active, so a root made here wakes its component inside
// AddComponent, before the caller's assignment runs.
T Add<T>(string name, Transform parent = null) where T : Component {
    var go = new GameObject(name);
    go.transform.SetParent(parent);
    return go.AddComponent<T>();
}

// The menu scene.
var canvas = Make("Canvas");
var menu = canvas.AddComponent<MenuManager>();
menu.MainMenu = (RectTransform)new GameObject("MainMenu", typeof(RectTransform)).transform;
menu.LevelMenu = (RectTransform)new GameObject("LevelMenu", typeof(RectTransform)).transform;
menu.textLoading = new GameObject("TextLoading", typeof(Text));
menu.star = Enumerable.Range(0, 5).Select(i => new Sprite()).ToArray();
menu.blocked = new Sprite();
menu.playerInfo.LevelMax = 3;
menu.lvlButton = Enumerable.Range(1, 3).Select(i => {
    var button = new GameObject("Level" + i, typeof(Image));
    new GameObject("Image", typeof(Image)).transform.SetParent(button.transform);
    new GameObject("Number", typeof(Text)).transform.SetParent(button.transform);
    return button;
}).ToArray();
// Activating the canvas wakes MenuManager with the fields above already set; the next frame runs
// its Start and first Update, where it defines them.
canvas.SetActive(true);
Host.RunFrame(0.02f);
menu.SetGameMode(1);
menu.LoadSurvival();
Console.WriteLine("Menu: loaded level \"" + Application.loadedLevelName + "\", LevelCurrent " + PlayerPrefs.GetInt("LevelCurrent") + ", GAMEMODE " + PlayerPrefs.GetInt("GAMEMODE"));
// A level loaded by index, or none at all, leaves loadedLevelName other than "game", and the run
// stops after the menu line.
if (Application.loadedLevelName != "game") {
    return;
}

// The game scene, as Unity would load it.
var gcObject = Make("GameController");
var gc = gcObject.AddComponent<GameController>();
gc.playerData.InventoryMaxSize = 20;
gc.playerData.health = 100;
gc.maxBots = 5;
gc.buildsaver = gcObject.AddComponent<BuildSaver>();
var setup = gcObject.AddComponent<ItemsSetup>();
// Obsidian must be among these stats, since the backpack reads
// ItemsSetup.Instance.itemsDictionary[type] when making a stack, and a missing type throws there.
setup.items = new[] { ItemType.Wood, ItemType.Stone, ItemType.Fiber, ItemType.Flint, ItemType.Obsidian, ItemType.Club }
    .Select(t => new ItemStats { type = t, itemName = t.ToString(), showCount = true }).ToArray();
setup.recipes = new[] {
    new CraftingRecipe { result = ItemType.Club, ingredients = new[] { new CraftingIngredient { type = ItemType.Wood, count = 1 }, new CraftingIngredient { type = ItemType.Stone, count = 1 } } },
};
var loader = gcObject.AddComponent<DataLoader>();
// Prefab for backpack stacks, whose child Icon holds the Image that UpdateItemCount sets; once
// MakePrefab marks it an asset, it gets no frames and FindObjectsOfType skips it.
var itemPrefab = Make("InventoryItem");
itemPrefab.AddComponent<InventoryItem>();
Make("Icon", itemPrefab.transform).AddComponent<Image>();
var backpack = Make("Backpack", gcObject.transform).AddComponent<InventoryBackpack>();
backpack.itemPrefab = Host.MakePrefab(itemPrefab);
// Activation wakes the components in the order they were added, then the child Backpack;
// ItemsSetup's Awake reads items, so they must be set first.
gcObject.SetActive(true);

var playerObject = Make("FPSController");
playerObject.tag = "Player";
var playerCollider = playerObject.AddComponent<Collider>();
var player = playerObject.AddComponent<Player>();
var controller = playerObject.AddComponent<PlayerController>();
controller.scoreText = Add<Text>("Score");
playerObject.AddComponent<LavaBihaviour>().obsidianParticles = Add<ParticleSystem>("ObsidianParticles", playerObject.transform);
playerObject.SetActive(true);
// The player is active by now, so CamJoltBihavior wakes at once and records this camera's starting
// local position.
Add<CamJoltBihavior>("Camera", playerObject.transform);
Add<AudioSource>("sndCoin");

var counterObject = Make("ObsidianCounter");
var counter = counterObject.AddComponent<ObsidianCounter>();
counter.maxCount = 10;
counter.fillObsidian = Add<Image>("FillObsidian");
counter.filleTemblor = Add<Image>("FillTemblor");
counter.textCountObsidian = Add<Text>("TextCountObsidian");
counter.textStage = Add<Text>("TextStage");
counter.textNextStage = Add<Text>("TextNextStage");
counterObject.AddComponent<DayCounter>().textNextDay = Add<Text>("TextNextDay");
counterObject.SetActive(true);

var coin = Make("Coin");
coin.transform.position = new Vector3(1f, 0f, 0f);
coin.AddComponent<Coin>().addMoney = 25;
coin.SetActive(true);
var zone = Add<Collider>("ObsidianZone");
zone.tag = "ObsidianRob";
backpack.UpdateItemCount(ItemType.Obsidian, 12);

// A few hundred frames; physics would report the player reaching the coin and standing in the zone.
for (int frame = 1; frame <= 300; frame++) {
    if (frame == 20) {
        // Messages go in before the frame runs, so a Destroy they ask for takes effect at the end
        // of the same RunFrame.
        coin.SendMessage("OnTriggerEnter", playerCollider);
    }
    if (frame >= 50 && frame < 150) {
        playerObject.SendMessage("OnTriggerStay", zone);
    }
    Host.RunFrame(0.02f);
}
DayCounter.instance.NextDay();

// A destroyed coin equals null through the overloaded ==, so this prints "taken" once it is gone.
Console.WriteLine("Money: " + controller.money + " (score text \"" + controller.scoreText.text + "\", coin " + (coin == null ? "taken" : "still there") + ")");
foreach (var recipe in loader.recipes) {
    Console.WriteLine("Recipe from CraftData: " + recipe.result + " <- " + string.Join(", ", recipe.ingredients.Select(i => i.type + " x" + i.count)));
}
// The check covers a stack that ran out, since the backpack removes a stack whose count drops to
// 0.
Console.WriteLine("Obsidian in the backpack: " + (backpack.itemsDictionary.ContainsKey(ItemType.Obsidian) ? backpack.itemsDictionary[ItemType.Obsidian].count : 0));
Console.WriteLine("Obsidian counter: " + counter.textCountObsidian.text + ", " + counter.textStage.text);
Console.WriteLine("Health: player " + player.health + ", stats " + gc.playerData.health);
Console.WriteLine(DayCounter.instance.textNextDay.text);
