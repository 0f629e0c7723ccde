/*
 * Checks fishing: a cast into water starts a wait on the rod, a caught fish follows when it runs
 * out, and touching another collider such as a rock or a camera pitch out of range cancels it; a
 * fish item is destroyed after its timer, which pausing halts.
 */
using UnityEngine;
using Xunit;

public class FishingTests : SceneTest {
    private Weapon rod;
    private Fishing tip;

    private void Rod() {
        var go = Make("FishingRod");
        rod = go.AddComponent<Weapon>();
        rod.fishTime = 3f;
        var tipObject = Make("Tip", go.transform);
        tipObject.AddComponent<Collider>();
        tip = tipObject.AddComponent<Fishing>();
        tip.fishingRodWeapon = rod;
        tip.camtr = new GameObject("Camera").transform;
        go.SetActive(true);
        Frames(1);
    }

    private void Cast() {
        var water = Add<Collider>("Water");
        // Layer 4 is the Water layer in LayerMask.NameToLayer.
        water.gameObject.layer = 4;
        tip.gameObject.SendMessage("OnTriggerEnter", water);
    }

    [Fact]
    public void TheRodInWaterCatchesAFishAfterTheWaitAndAFishItemGoesAfterItsTime() {
        var gc = Game();
        Rod();
        Assert.False(tip.tipCollider.enabled);
        Cast();
        // The wait set by the cast lies between 4 and 6, with fishTime 3 on the rod.
        Assert.InRange(rod.fishTimer, 4f, 6f);
        Frames(30);
        Assert.False(rod.fishIsCaught);
        Frames(31);
        Assert.True(rod.fishIsCaught);

        var fish = Add<FishItem>("Fish");
        fish.destroyTimer = 1f;
        // While paused the fish outlives 20 frames; it is gone within 12 frames after the pause
        // ends.
        gc.SetPause(true);
        Frames(20);
        Assert.True(fish != null);
        gc.SetPause(false);
        Frames(12);
        Assert.True(fish == null);
    }

    [Fact]
    public void TheWaitStaysInItsRangeAndTouchingOrPitchingCancelsIt() {
        Rod();
        for (int i = 0; i < 50; i++) {
            Cast();
            Assert.InRange(rod.fishTimer, 4f, 6f);
        }
        tip.gameObject.SendMessage("OnTriggerEnter", PlayerCollider());
        Assert.True(rod.fishTimer > 0f);
        tip.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Rock"));
        Assert.Equal(0f, rod.fishTimer);

        Cast();
        // Pitch 30 keeps the wait, 50 cancels it and clears the caught fish, and -30, stored as
        // 330 after wrapping, cancels it too.
        tip.camtr.eulerAngles = new Vector3(30f, 0f, 0f);
        Frames(1);
        Assert.True(rod.fishTimer > 0f);
        tip.camtr.eulerAngles = new Vector3(50f, 0f, 0f);
        rod.fishIsCaught = true;
        Frames(1);
        Assert.Equal(0f, rod.fishTimer);
        Assert.False(rod.fishIsCaught);

        Cast();
        tip.camtr.eulerAngles = new Vector3(-30f, 0f, 0f);
        Frames(1);
        Assert.Equal(0f, rod.fishTimer);
    }
}
