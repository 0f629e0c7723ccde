using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an unloaded scene, cleared PlayerPrefs and timeScale 1, and builds the
/// little scene it needs as the game would have it.
/// </summary>
public abstract class SceneTest {
    protected SceneTest() {
        Host.UnloadScene();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
    }

    /// <summary>
    /// A root object starts inactive, so its fields are set as the inspector would before it wakes.
    /// </summary>
    protected static GameObject Make(string name, Transform parent = null) {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        if (parent == null) {
            go.SetActive(false);
        }
        return go;
    }

    protected static T Add<T>(string name, Transform parent = null) where T : Component {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    protected static void Frames(int n, float frameTime = 0.1f) {
        for (int i = 0; i < n; i++) {
            Host.RunFrame(frameTime);
        }
    }

    protected static GameObject ItemPrefab() {
        var item = Make("Item");
        item.AddComponent<InventoryItem>();
        Add<Image>("Icon", item.transform);
        return Host.MakePrefab(item);
    }

    /// <summary>
    /// "GameController" with every item named after its type, and the player's backpack.
    /// </summary>
    protected static GameController Game() {
        var go = Make("GameController");
        var gc = go.AddComponent<GameController>();
        gc.playerData.InventoryMaxSize = 10;
        gc.buildsaver = go.AddComponent<BuildSaver>();
        go.AddComponent<ItemsSetup>().items = System.Enum.GetValues<ItemType>()
            .Select(t => new ItemStats { type = t, itemName = t.ToString() }).ToArray();
        Add<InventoryBackpack>("Backpack", go.transform).itemPrefab = ItemPrefab();
        go.SetActive(true);
        return gc;
    }

    protected static int InBackpack(ItemType type) {
        var items = InventoryBackpack.Instance.itemsDictionary;
        return items.ContainsKey(type) ? items[type].count : 0;
    }

    protected static Collider PlayerCollider(Vector3 position = default) {
        var player = Make("FPSController");
        player.tag = "Player";
        player.transform.position = position;
        player.SetActive(true);
        return player.AddComponent<Collider>();
    }
}
