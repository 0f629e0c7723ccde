/*
 * Builds world objects (flowers on trees, the resource bar, lava and obsidian zones, the obsidian
 * stage counter, the day label, map pieces and temperature zones), steps frames, and reads the
 * values shown or stored. Game() supplies the GameController whose playerData and backpack several
 * components change.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : SceneTest {
    /// <summary>
    /// Fields are set while the object is inactive so the flower wakes with them.
    /// </summary>
    private static Flower Flower(TreeController tree) {
        var go = Make("Flower");
        var flower = go.AddComponent<Flower>();
        flower.treec = tree;
        flower.gethealthmax = 40f;
        go.SetActive(true);
        return flower;
    }

    private static TreeController Tree() {
        var tree = Add<TreeController>("Tree");
        tree.loot.ingredients = new[] { new CraftingIngredient { type = ItemType.Flower, count = 1 } };
        return tree;
    }

    [Fact]
    public void AFlowerGrowsGivesDoubleLootShrinksAndGoes() {
        var tree = Tree();
        var flower = Flower(tree);
        // With 1.01-second frames, the flower is at half scale with loot 1 at 25.25 s, loot is 2
        // at 60.6 s, scale is 0.8 with loot back at 1 at 161.6 s, and the flower is gone on frame
        // 201.
        Frames(25, 1.01f);
        Assert.Equal((0.5f, 1), (flower.transform.localScale.x, tree.loot.ingredients[0].count));
        Frames(35, 1.01f);
        Assert.Equal(2, tree.loot.ingredients[0].count);
        Frames(100, 1.01f);
        Assert.Equal((0.8f, 1), (flower.transform.localScale.x, tree.loot.ingredients[0].count));
        Frames(40, 1.01f);
        Assert.True(flower != null);
        Frames(1, 1.01f);
        Assert.True(flower == null);
    }

    [Fact]
    public void AFlowerWhoseTreeIsGoneGivesItsValueToEveryStatAndGoes() {
        var gc = Game();
        var tree = Tree();
        var flower = Flower(tree);
        Frames(25, 1.01f);
        // DestroyImmediate removes the tree at once, so on the next frame the flower finds no tree
        // and puts 20 into each of the five stats.
        Object.DestroyImmediate(tree.gameObject);
        Frames(1, 1.01f);
        var data = gc.playerData;
        Assert.Equal(new[] { 20f, 20f, 20f, 20f, 20f }, new[] { data.health, data.food, data.water, data.warm, data.energy });
        Assert.True(flower == null);
    }

    [Fact]
    public void TheResourceBarShowsTheHealthFractionUntilItsTimerRunsOut() {
        var go = Make("HealthBar");
        var healthBar = go.AddComponent<HealthBarResources>();
        healthBar.ind = Add<Image>("Indicator");
        healthBar.bar = new GameObject("Bar");
        healthBar.bar.SetActive(false);
        healthBar.timer = 2f;
        go.SetActive(true);
        var tree = Add<TreeController>("Tree");
        tree.treeHealth = 30;
        tree.treeHealthMax = 120;
        // 30 of 120 fills 0.25; on a 2-second timer the bar is still shown at 1.5 s and hidden by
        // 2.5 s.
        healthBar.ActivateBar(tree);
        Frames(15);
        Assert.True(healthBar.bar.activeSelf);
        Assert.Equal(0.25f, healthBar.ind.fillAmount);
        Frames(10);
        Assert.False(healthBar.bar.activeSelf);
    }

    private static ObsidianCounter Counter() {
        var go = Make("ObsidianCounter");
        var counter = go.AddComponent<ObsidianCounter>();
        counter.maxCount = 10;
        counter.fillObsidian = Add<Image>("FillObsidian");
        counter.filleTemblor = Add<Image>("FillTemblor");
        counter.textCountObsidian = Add<Text>("TextCount");
        counter.textStage = Add<Text>("TextStage");
        counter.textNextStage = Add<Text>("TextNextStage");
        go.SetActive(true);
        return counter;
    }

    [Fact]
    public void LavaBurnsThePlayerAndTheRobZoneTakesObsidianIntoTheCounter() {
        var gc = Game();
        gc.playerData.health = 100f;
        var counter = Counter();
        var player = Make("FPSController");
        var lava = player.AddComponent<LavaBihaviour>();
        lava.obsidianParticles = Add<ParticleSystem>("Particles");
        player.SetActive(true);
        var lavaZone = Add<Collider>("Lava");
        lavaZone.tag = "Lava";
        var robZone = Add<Collider>("Rob");
        robZone.tag = "ObsidianRob";
        // Sends one OnTriggerStay per 0.1-second frame, as happens while the player stands in the
        // zone.
        void Stay(Collider zone, int frames) {
            for (int i = 0; i < frames; i++) {
                player.SendMessage("OnTriggerStay", zone);
                Frames(1, 0.1f);
            }
        }
        // The first two stays leave 90, six more stays and five idle frames take nothing, and
        // three more take another 10, so burns are spaced in time rather than given on every stay.
        Stay(lavaZone, 2);
        Assert.Equal(90f, gc.playerData.health);
        Stay(lavaZone, 6);
        Frames(5);
        Assert.Equal(90f, gc.playerData.health);
        Stay(lavaZone, 3);
        Assert.Equal(80f, gc.playerData.health);

        // From 4 obsidian, one rob stay takes one and starts the particles, five more take two,
        // and the counter shows the 3 taken out of 10.
        InventoryBackpack.Instance.UpdateItemCount(ItemType.Obsidian, 4);
        Stay(robZone, 1);
        Assert.Equal(3, InBackpack(ItemType.Obsidian));
        Assert.True(lava.obsidianParticles.isPlaying);
        Stay(robZone, 5);
        Assert.Equal(1, InBackpack(ItemType.Obsidian));
        Assert.Equal("3/10", counter.textCountObsidian.text);

        Add<ObsidianOut>("ObsidianOut").RobObsidian();
        Assert.Equal(0, InBackpack(ItemType.Obsidian));
    }

    [Fact]
    public void ObsidianStagesDoubleAndAJoltTakesBackAFifthOfTheAdds() {
        var cam = Add<CamJoltBihavior>("Camera");
        var counter = Counter();
        // Twelve adds against a maximum of 10 reach stage 2, double the maximum to 20 and keep 2,
        // a fill of 0.1.
        for (int i = 0; i < 12; i++) {
            counter.AddObsidian();
        }
        Assert.Equal(("Stage 2", "2/20", 0.1f), (counter.textStage.text, counter.textCountObsidian.text, counter.fillObsidian.fillAmount));
        Frames(7);
        Assert.Equal("2/20", counter.textCountObsidian.text);
        // Between frames 7 and 9 a tremor takes the 2 back and shakes the camera, which is at rest
        // again ten frames later.
        Frames(2);
        Assert.Equal("0/20", counter.textCountObsidian.text);
        Assert.NotEqual(0f, cam.transform.localPosition.x);
        Frames(10);
        Assert.Equal(0f, cam.transform.localPosition.x);

        for (int i = 0; i < 20; i++) {
            counter.AddObsidian();
        }
        Frames(9);
        Assert.Equal(("Stage 3", 0f), (counter.textStage.text, cam.transform.localPosition.x));
    }

    [Fact]
    public void TheCounterKeepsItsStageTargetAndTremorTimerAndTremorsWhenItRunsOut() {
        var cam = Add<CamJoltBihavior>("Camera");
        var counter = Counter();
        counter.AddObsidian(10);
        Frames(1);
        // Saving after reaching stage 2 writes the stage, the maximum of 20, state1 and a tremor
        // pause of 240.
        counter.SaveParametrs();
        Assert.Equal((2, 20, 1), (PlayerPrefs.GetInt("Stage"), PlayerPrefs.GetInt("maxCount"), PlayerPrefs.GetInt("state1")));
        Assert.Equal(240f, PlayerPrefs.GetFloat("startPauseTemblor"));

        // With a zero pause stored, the rebuilt counter loads stage 2 and a maximum of 20 over the
        // helper's 10 while waking, and tremors within three frames.
        Host.UnloadScene();
        PlayerPrefs.SetFloat("pauseTemblor", 0f);
        cam = Add<CamJoltBihavior>("Camera");
        counter = Counter();
        Assert.Equal(("Stage 2", 20), (counter.textStage.text, counter.maxCount));
        Frames(3);
        Assert.NotEqual(0f, cam.transform.localPosition.x);
    }

    [Fact]
    public void TheDayLabelShowsThenFadesOut() {
        var day = Add<DayCounter>("DayCounter");
        day.textNextDay = Add<Text>("TextNextDay");
        Frames(1);
        // The label reads 1 days at full alpha, then fades below 0.05 within eight seconds.
        day.NextDay();
        Frames(1);
        Assert.Equal("You lived 1 days", day.textNextDay.text);
        Assert.Equal(1f, day.textNextDay.color.a);
        Frames(80);
        Assert.True(day.textNextDay.color.a < 0.05f);
    }

    [Fact]
    public void TakingAMapPieceRevealsTheMapAndTheMarkerFollowsThePlayer() {
        var player = PlayerCollider(new Vector3(10f, 0f, 20f));
        var mapa = new GameObject("Mapa");
        mapa.SetActive(false);
        var marker = new GameObject("PieceMarker");
        var go = Make("PartOfMap");
        var piece = go.AddComponent<PartOfMap>();
        piece.iPart = 3;
        piece.mapa = mapa;
        piece.partmapa = marker;
        piece.coin = Add<AudioSource>("Sound");
        go.SetActive(true);
        // Touching piece 3 plays the sound, shows the map, hides the marker, stores Mapa3 as 1 and
        // destroys the piece.
        go.SendMessage("OnTriggerEnter", player);
        Frames(1);
        Assert.True(piece.coin.isPlaying && mapa.activeSelf && !marker.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Mapa3"));
        Assert.True(go == null);

        var position = Add<MapaPosition>("PlayerMarker", mapa.transform);
        Frames(1);
        var p = position.transform.localPosition;
        // The marker maps world z = 20 to local x and world x = 10 to local y through kx, cx, ky
        // and cy.
        Assert.Equal((20f * position.kx + position.cx, 10f * position.ky + position.cy), (p.x, p.y));
    }

    [Fact]
    public void ATemperatureZoneSetsTheResistanceAndLeavingRestoresIt() {
        var gc = Game();
        gc.playerData.WarmResistance = 1f;
        var player = PlayerCollider();
        var zone = Add<ChangeTemperRegTrigger>("Zone");
        zone.fTemperReg = 5f;
        // Entering applies the zone's 5, and leaving restores the previous 1.
        zone.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.Equal(5f, gc.playerData.WarmResistance);
        zone.gameObject.SendMessage("OnTriggerExit", player);
        Assert.Equal(1f, gc.playerData.WarmResistance);
    }
}
