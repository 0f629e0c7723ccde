/*
 * Builds small scenes for coin and health pickups, player and bot death, and the intro camera,
 * steps the host in 0.1-second frames, and then checks fields, named sound sources and whether
 * objects were destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class PlayerTests : SceneTest {
    [Fact]
    public void ACoinBobsSpinsAndPaysOnlyThePlayer() {
        var player = PlayerCollider();
        var controller = player.gameObject.AddComponent<PlayerController>();
        controller.scoreText = Add<Text>("Score");
        var sound = Add<AudioSource>("sndCoin");
        var coin = Make("Coin");
        coin.transform.position = new Vector3(0f, 2f, 0f);
        coin.AddComponent<Coin>().addMoney = 5;
        coin.SetActive(true);
        Frames(10);
        // Ten 0.1-second frames make one second, so the coin is expected at height 2 plus sin(2) ×
        // 0.125 and turned 150 degrees about z.
        Assert.Equal(2f + Mathf.Sin(2f) * 0.125f, coin.transform.position.y, 3);
        Assert.Equal(150f, coin.transform.eulerAngles.z, 2);

        // Rock has no Player tag, so the coin must stay; Unity's overloaded == reports destroyed
        // objects as null.
        coin.SendMessage("OnTriggerEnter", Add<Collider>("Rock"));
        Frames(1);
        Assert.True(coin != null);
        coin.SendMessage("OnTriggerEnter", player);
        Frames(1);
        Assert.Equal(5, controller.money);
        Assert.Equal("5", controller.scoreText.text);
        Assert.True(sound.isPlaying);
        Assert.True(coin == null);
    }

    [Fact]
    public void AHealthPackHealsThePlayerWithinOneUnitUpToAThousand() {
        var player = Add<Player>("FPSController");
        var sound = Add<AudioSource>("sndHealthPack");
        var pack = Make("HealthPack");
        var healthPack = pack.AddComponent<HealthPack>();
        healthPack.addH = 10;
        healthPack.player = player;
        healthPack.pos = player.transform;
        pack.transform.position = new Vector3(2f, 0f, 0f);
        pack.SetActive(true);
        Frames(1);
        // Health is set after the first frame because start-up assigns the player's own health; at
        // distance 2 the pack then does nothing.
        player.health = 995;
        Frames(10);
        Assert.Equal(995, player.health);

        // At 0.5 units the pack heals: 995 + 10 is capped at 1000.
        pack.transform.position = new Vector3(0.5f, 0f, 0f);
        Frames(10);
        Assert.Equal(1000, player.health);
        Assert.True(sound.isPlaying);
        Assert.True(pack == null);
    }

    [Fact]
    public void AtZeroHealthThePlayerDiesOnceAndABotIsDestroyed() {
        Game();
        var go = Make("FPSController");
        var player = go.AddComponent<Player>();
        var controller = go.AddComponent<PlayerController>();
        go.SetActive(true);
        Frames(1);
        Assert.Equal(10000, player.health);
        // A negative value ends clamped to 0, with the controller switched off and time frozen.
        player.health = -5;
        Frames(1);
        Assert.Equal(0, player.health);
        Assert.False(controller.isActive);
        Assert.Equal(0f, Time.timeScale);
        // With time restored and another frame run at 0 health, the scale stays 1, so death is
        // handled only once.
        Time.timeScale = 1f;
        Frames(1);
        Assert.Equal(1f, Time.timeScale);
        player.SetActive(true);
        Assert.True(controller.isActive);

        var botObject = Make("Bot");
        var bot = botObject.AddComponent<Player>();
        bot.isBot = true;
        var shooter = botObject.AddComponent<ShootingBotController>();
        botObject.SetActive(true);
        Frames(1);
        Assert.Equal(100, bot.health);
        bot.SetActive(false);
        Assert.False(shooter.isActive || shooter.enabled);
        bot.SetActive(true);
        Assert.True(shooter.isActive && shooter.enabled);
        // Zero health destroys the bot's whole object.
        bot.health = 0;
        Frames(1);
        Assert.True(botObject == null);
    }

    [Fact]
    public void FinishingTheIntroRemovesTheBlurTheAnimatorAndItself() {
        var cam = Make("Camera");
        cam.AddComponent<BlurOptimized>();
        cam.AddComponent<Animator>();
        cam.AddComponent<PlayIntro>();
        cam.SetActive(true);
        Frames(1);
        // A frame follows so the removals of the blur, the animator and the intro have taken
        // effect before the checks.
        cam.SendMessage("FinishCamera");
        Frames(1);
        Assert.Null(cam.GetComponent<BlurOptimized>());
        Assert.Null(cam.GetComponent<Animator>());
        Assert.Null(cam.GetComponent<PlayIntro>());
    }
}
