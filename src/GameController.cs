using UnityEngine;

/// <summary>
/// Lives on the object named "GameController" and holds the player's data and the HUD objects.
/// </summary>
public class GameController : MonoBehaviour {
    public static GameController Instance;
    public PlayerData playerData = new PlayerData();
    public GameObject plaingpanel;
    public GameObject inventorypanel;
    public GameObject btnCreator;
    public GameObject Slider;
    public float fbGridSize;
    public BuildSaver buildsaver;
    public bool canloot;
    public int maxBots;

    void Awake() {
        Instance = this;
    }

    public void SetPause(bool on) {
        Time.timeScale = on ? 0f : 1f;
    }

    /// <summary>
    /// Takes one unit from the backpack; false when there is none.
    /// </summary>
    public bool ConsumeItem(ItemType type) {
        if (!InventoryBackpack.Instance.itemsDictionary.ContainsKey(type)) {
            return false;
        }
        InventoryBackpack.Instance.RemoveItem(type);
        return true;
    }

    public bool CanMakeBot() {
        return FindObjectsOfType<ShootingBotController>().Length < maxBots;
    }
}
