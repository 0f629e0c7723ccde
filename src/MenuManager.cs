/*
 * Runs the main menu: it loads progress from PlayerPrefs, chooses which panel is on screen and
 * marks each level button as locked, current or starred. Progress is saved before the game scene
 * loads. Panels are shown and hidden by moving them, not by deactivating them. LevelMax is never
 * read from PlayerPrefs, so it comes only from the serialized playerInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
    [System.Serializable]
    public struct PlayerData {
        public int LevelCurrent;
        public int LevelEnded;
        public int LevelMax;
        public int Score;
        public int GAMEMODE;
    }

    public RectTransform MainMenu;
    public RectTransform LevelMenu;
    public Sprite blocked;
    public Sprite[] star;
    public GameObject[] lvlButton;
    public GameObject textLoading;

    public PlayerData playerInfo;

    void Start() {
        HidePanel(LevelMenu);
        // A param_level of 1 opens the level menu instead of the main menu just once, because it
        // is reset to 0 here.
        if (PlayerPrefs.HasKey("param_level")) {
            if (PlayerPrefs.GetInt("param_level") == 1) {
                ShowPanel(LevelMenu);
                HidePanel(MainMenu);
                PlayerPrefs.SetInt("param_level", 0);
            }
        }
        LoadPlayerData();
        UpdateStars(lvlButton.Length);
    }

    void LoadPlayerData() {
        if (PlayerPrefs.HasKey("LevelCurrent")) {
            playerInfo.LevelCurrent = PlayerPrefs.GetInt("LevelCurrent");
        }
        if (PlayerPrefs.HasKey("LevelEnded")) {
            playerInfo.LevelEnded = PlayerPrefs.GetInt("LevelEnded");
        } else {
            // A missing LevelEnded means no level has been finished; the other missing keys keep
            // their serialized values.
            playerInfo.LevelEnded = 0;
        }
        if (PlayerPrefs.HasKey("Score")) {
            playerInfo.Score = PlayerPrefs.GetInt("Score");
        }
        if (PlayerPrefs.HasKey("GAMEMODE")) {
            playerInfo.GAMEMODE = PlayerPrefs.GetInt("GAMEMODE");
        }
    }
    public void SetGameMode(int a) {
        playerInfo.GAMEMODE = a;
    }
    void SavePlayerData() {
        PlayerPrefs.SetInt("LevelCurrent", playerInfo.LevelCurrent);
        PlayerPrefs.SetInt("LevelEnded", playerInfo.LevelEnded);
        PlayerPrefs.SetInt("Score", playerInfo.Score);
        PlayerPrefs.SetInt("GAMEMODE", playerInfo.GAMEMODE);
    }
    public void ShowPanel(RectTransform panelRect) {
        panelRect.anchoredPosition = Vector2.zero;
    }
    public void HidePanel(RectTransform panelRect) {
        // Hiding a panel moves it 10000 units to the right of its anchor.
        panelRect.anchoredPosition = new Vector2(10000f, 0f);
    }

    public void LoadLevel(int levelID) {
        // A level opens only if it is at most one past the last ended level and at most LevelMax;
        // with LevelEnded 2 and LevelMax 5, any levelID up to 3 passes.
        if (levelID <= playerInfo.LevelEnded + 1 && levelID <= playerInfo.LevelMax) {
            playerInfo.LevelCurrent = levelID;
            SavePlayerData();
            textLoading.GetComponent<Text>().enabled = true;
            Debug.Log("Level " + levelID.ToString() + " loaded");
            Application.LoadLevel("game");
        }
    }
    public void LoadSurvival() {
        Debug.Log("SURVIVAL MODE ACTIVATED");
        // Survival is stored as LevelCurrent 10 before the same game scene loads.
        playerInfo.LevelCurrent = 10;
        SavePlayerData();
        textLoading.GetComponent<Text>().enabled = true;

        Application.LoadLevel("game");
    }

    /// <summary>
    /// Button i is locked when it is past LevelEnded or at LevelMax or beyond, shows star[0] when
    /// it equals LevelEnded, and otherwise shows the star count saved under lvl(i+1). With
    /// LevelEnded 2 and LevelMax 5, buttons 0 and 1 show their saved stars, button 2 shows star[0],
    /// and buttons 3 onward are locked.
    /// </summary>
    void UpdateStars(int n) {
        for (int i = 0; i < n; i++) {
            if (i > playerInfo.LevelEnded || playerInfo.LevelMax <= i) {
                lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[4];
                lvlButton[i].transform.FindChild("Number").gameObject.SetActive(false);
                lvlButton[i].GetComponent<Image>().sprite = blocked;
            } else if (i == playerInfo.LevelEnded) {
                lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[0];
            } else {
                int NumberOfStarsForThisLevel = 0;
                string s = "lvl" + (i + 1).ToString();
                if (PlayerPrefs.HasKey(s)) {
                    NumberOfStarsForThisLevel = PlayerPrefs.GetInt(s);
                }
                // Only saved counts from 0 to 3 map to a sprite, and any other value leaves the
                // sprite as it was; star needs at least five entries, because index 4 is the
                // locked image.
                if (NumberOfStarsForThisLevel >= 0 && NumberOfStarsForThisLevel < 4) {
                    lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[NumberOfStarsForThisLevel];
                }
            }
        }
    }

    public void OpenGameURL(string sURL) {
        Application.OpenURL(sURL);
    }
}
