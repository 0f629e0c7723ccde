/*
 * Checks the menu: on start it reads the saved progress from PlayerPrefs, places its panels and
 * draws each level button's star or lock; loading a level saves the progress only for an open
 * level; a level loader loads by name or index. Menu builds the scene with four level buttons,
 * each with Image and Number children, and runs one frame.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest {
    private MenuManager menu;

    /// <summary>
    /// The menu scene: two panels, the loading text and four level buttons, LevelMax 3.
    /// </summary>
    private void Menu() {
        var go = Make("Menu");
        menu = go.AddComponent<MenuManager>();
        menu.MainMenu = (RectTransform)new GameObject("MainMenu", typeof(RectTransform)).transform;
        menu.LevelMenu = (RectTransform)new GameObject("LevelMenu", typeof(RectTransform)).transform;
        menu.textLoading = new GameObject("Loading", typeof(Text));
        menu.textLoading.GetComponent<Text>().enabled = false;
        menu.star = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        menu.blocked = new Sprite();
        menu.playerInfo.LevelMax = 3;
        // An inspector value that a missing saved LevelEnded resets to 0.
        menu.playerInfo.LevelEnded = 5;
        menu.lvlButton = new GameObject[4];
        for (int i = 0; i < 4; i++) {
            menu.lvlButton[i] = new GameObject("Level" + (i + 1), typeof(Image));
            new GameObject("Image", typeof(Image)).transform.SetParent(menu.lvlButton[i].transform);
            new GameObject("Number").transform.SetParent(menu.lvlButton[i].transform);
        }
        go.SetActive(true);
        Frames(1);
    }

    /// <summary>
    /// Reads the sprite of the button's Image child, where the star is drawn.
    /// </summary>
    private Sprite Star(int i) {
        return menu.lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite;
    }

    private void AssertLocked(int i) {
        Assert.Same(menu.star[4], Star(i));
        Assert.False(menu.lvlButton[i].transform.FindChild("Number").gameObject.activeSelf);
        Assert.Same(menu.blocked, menu.lvlButton[i].GetComponent<Image>().sprite);
    }

    [Fact]
    public void StartHidesTheLevelMenuLoadsTheDataAndDrawsTheStars() {
        PlayerPrefs.SetInt("LevelCurrent", 2);
        PlayerPrefs.SetInt("LevelEnded", 2);
        PlayerPrefs.SetInt("Score", 50);
        PlayerPrefs.SetInt("GAMEMODE", 1);
        PlayerPrefs.SetInt("lvl1", 3);
        PlayerPrefs.SetInt("lvl2", 7);
        Menu();

        // An off-centre level menu and a centred main menu mean the main menu is shown.
        Assert.NotEqual(0f, menu.LevelMenu.anchoredPosition.x);
        Assert.Equal(0f, menu.MainMenu.anchoredPosition.x);
        Assert.Equal((2, 2, 50, 1), (menu.playerInfo.LevelCurrent, menu.playerInfo.LevelEnded, menu.playerInfo.Score, menu.playerInfo.GAMEMODE));
        // lvl1 of 3 shows star[3], lvl2 of 7 leaves no sprite, level 3 with nothing saved shows
        // star[0], and with LevelEnded 2 the fourth button is locked.
        Assert.Same(menu.star[3], Star(0));
        Assert.Null(Star(1));
        Assert.Same(menu.star[0], Star(2));
        AssertLocked(3);
    }

    [Fact]
    public void ParamLevelOpensTheLevelMenuOnceAndMissingProgressLocksAllButTheFirst() {
        PlayerPrefs.SetInt("param_level", 1);
        Menu();

        Assert.Equal(0f, menu.LevelMenu.anchoredPosition.x);
        Assert.NotEqual(0f, menu.MainMenu.anchoredPosition.x);
        // param_level is reset to 0, so the level menu opens on this start only.
        Assert.Equal(0, PlayerPrefs.GetInt("param_level"));
        Assert.Equal(0, menu.playerInfo.LevelEnded);
        Assert.Same(menu.star[0], Star(0));
        AssertLocked(1);
    }

    [Fact]
    public void AnOpenLevelOrSurvivalSavesAndLoadsTheGameWhileALockedLevelDoesNothing() {
        PlayerPrefs.SetInt("LevelEnded", 1);
        Menu();
        var loading = menu.textLoading.GetComponent<Text>();
        menu.SetGameMode(2);
        menu.LoadLevel(3);
        menu.playerInfo.LevelMax = 1;
        menu.LoadLevel(2);
        // Level 3 is past LevelEnded 1 plus one and level 2 past LevelMax 1, so neither call saved
        // anything or showed loading.
        Assert.False(PlayerPrefs.HasKey("LevelCurrent") || loading.enabled);

        menu.playerInfo.LevelMax = 3;
        menu.LoadLevel(2);
        // Saved as level, LevelEnded, Score and mode; the mode 2 comes from SetGameMode.
        Assert.Equal((2, 1, 0, 2), (PlayerPrefs.GetInt("LevelCurrent"), PlayerPrefs.GetInt("LevelEnded"), PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("GAMEMODE")));
        Assert.True(loading.enabled);
        Assert.Equal("game", Application.loadedLevelName);
        Assert.True(menu == null);

        // The scene load destroyed the menu, so it is rebuilt for the next call.
        Menu();
        menu.LoadSurvival();
        Assert.Equal(10, PlayerPrefs.GetInt("LevelCurrent"));
        Assert.True(menu == null);
        Menu();
        var output = new StringWriter();
        var console = System.Console.Out;
        // Console output is captured for the call and put back before the assertion, so a failure
        // does not leave it redirected.
        System.Console.SetOut(output);
        menu.OpenGameURL("https://example.com/game");
        System.Console.SetOut(console);
        Assert.Contains("https://example.com/game", output.ToString());
    }

    [Fact]
    public void LevelLoaderLoadsByNameAndByIndex() {
        var loader = Add<LevelLoader>("Loader");
        loader.LoadLevel("menu");
        Assert.Equal("menu", Application.loadedLevelName);
        loader.LoadLevel(2);
        Assert.Equal(2, Application.loadedLevel);
    }
}
