/*
 * Runs bot adders and spawn points through frames of a given length and checks how many bots they
 * make, where, and when they hold back. Each helper sets a component's fields before activating
 * its object, so the values are in place once it is active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BotTests : SceneTest {
    private static readonly Vector3 Vector3Zero = new Vector3(0f, 0f, 0f);

    private static BotAdder Adder(GameObject bot, Vector3 position, bool makeNewBots) {
        var go = Make("BotAdder");
        go.transform.position = position;
        var adder = go.AddComponent<BotAdder>();
        adder.radius = 3f;
        adder.bot = bot;
        adder.makeNewBots = makeNewBots;
        adder.botTimeDelay = 1f;
        go.SetActive(true);
        return adder;
    }

    [Fact]
    public void AddersMakeOneBotAtStartOrOneADelayWhileTheGameAllowsIt() {
        Game().maxBots = 3;
        var bot = Make("Bot");
        bot.AddComponent<ShootingBotController>();
        Host.MakePrefab(bot);
        Adder(bot, new Vector3(100f, 0f, 100f), false);
        Adder(bot, Vector3Zero, true);
        // At 0.75 s only the adder without makeNewBots has made a bot, within its radius of 3
        // around (100, 0, 100); the repeating adder's first bot comes on the fourth frame, at 1 s.
        Frames(3, 0.25f);
        var first = Object.FindObjectsOfType<ShootingBotController>().Single();
        Assert.InRange(first.transform.position.x, 97f, 103f);
        Assert.InRange(first.transform.position.z, 97f, 103f);
        Frames(1, 0.25f);
        Assert.Equal(2, Object.FindObjectsOfType<ShootingBotController>().Length);
        // At one bot per second of delay, five more seconds would pass 3, so maxBots 3 holds the
        // count there.
        Frames(20, 0.25f);
        Assert.Equal(3, Object.FindObjectsOfType<ShootingBotController>().Length);
    }

    /// <summary>
    /// A point that spawns on every attempt; with frames over a second long it tries each frame.
    /// </summary>
    private static BotSpawnPoint Point(BotType type, Vector3 position, int max = 7) {
        var go = Make("SpawnPoint");
        go.transform.position = position;
        var point = go.AddComponent<BotSpawnPoint>();
        point.Type = type;
        point.RandomInstancePercent = 100;
        point.MaxBotsInSpawnPoint = max;
        go.SetActive(true);
        return point;
    }

    private static Transform Player(float x) {
        var player = Make("FPSController");
        player.transform.position = new Vector3(x, 0f, 0f);
        player.SetActive(true);
        return player.transform;
    }

    [Fact]
    public void SpawnPointsMakeAnimalsFishUnderWaterAndBirdsHigh() {
        Player(100f);
        var water = new GameObject("WaterProDaytime");
        water.transform.position = new Vector3(0f, -10f, 0f);
        var land = Point(BotType.Terrestrial, Vector3Zero);
        var lake = Point(BotType.Terrestrial, new Vector3(0f, -20f, 0f));
        var sky = Point(BotType.Bird, new Vector3(0f, 0f, 30f));
        // The lake point at y -20 lies below the water object at y -10 and is expected to give a
        // fish, while the land point at y 0 gives a boar, wolf or bear.
        Frames(3, 1.1f);

        var animal = land.bots.Single();
        Assert.Contains(animal.name, new[] { "BotBoar(Clone)", "BotWolf(Clone)", "BotBear(Clone)" });
        Assert.Same(land.transform, animal.transform.parent);
        Assert.Equal(1f, animal.transform.position.y);
        Assert.Equal("BotFish(Clone)", lake.bots.Single().name);
        Assert.Equal("BotBird(Clone)", sky.bots[0].name);
        Assert.Equal(10f, sky.bots[0].transform.position.y);
    }

    [Fact]
    public void APointSpawnsOnlyWithThePlayerInItsBandAndNoBotOfItsOwnNear() {
        var player = Player(50f);
        var point = Point(BotType.Terrestrial, Vector3Zero);
        // The player at 50 and then at 200 from the point gives no bot, while at 100 it does.
        Frames(2, 1.1f);
        player.position = new Vector3(200f, 0f, 0f);
        Frames(2, 1.1f);
        Assert.Empty(point.bots);

        player.position = new Vector3(100f, 0f, 0f);
        Frames(3, 1.1f);
        var bot = point.bots.Single();
        // A bot of its own 7 from the point blocks a spawn, and one 9 away does not.
        bot.transform.position = new Vector3(0f, 0f, 7f);
        Frames(2, 1.1f);
        Assert.Single(point.bots);
        bot.transform.position = new Vector3(0f, 0f, 9f);
        Frames(1, 1.1f);
        Assert.Equal(2, point.bots.Count);
    }

    [Fact]
    public void APointStopsAtItsLimitOfLiveBotsAndSpawnsAgainWhenOneDies() {
        Player(100f);
        var point = Point(BotType.Terrestrial, Vector3Zero, 2);
        // Each newest bot is moved 20, 40, 60 or 80 away, so nearness never blocks and only the
        // limit of 2 stops further bots.
        for (int i = 0; i < 4; i++) {
            Frames(1, 1.1f);
            point.bots.Last().transform.position = new Vector3(0f, 0f, 20f + 20f * i);
        }
        Assert.Equal(2, point.bots.Count);

        Object.Destroy(point.bots[0]);
        Frames(2, 1.1f);
        // A destroyed bot compares equal to null, so live bots are counted with that test rather
        // than by Count.
        Assert.Equal(2, point.bots.Count(b => b != null));
        Assert.True(point.bots.Last().transform.position.y > 0f);
    }
}
