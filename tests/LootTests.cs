/*
 * Checks loot spots: their type and tag, refilling after the refresh period, what happens when
 * they run out, and their random contents; also the journal line that hides after its time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LootTests : SceneTest {
    private static LootItem Spot(bool doDestroyObject, int lootsCount = 1) {
        var go = Make("Loot");
        var loot = go.AddComponent<LootItem>();
        loot.doDestroyObject = doDestroyObject;
        loot.lootsCount = lootsCount;
        loot.refreshingPeriod = 3f;
        loot.whatToLoot[0] = new CraftingIngredient { type = ItemType.Stone, count = 2 };
        go.SetActive(true);
        return loot;
    }

    [Fact]
    public void LootSpotsTakeTheirTypeRefillAndGoWhenSpent() {
        Game();
        var single = Spot(true);
        var refilling = Spot(true, 2);
        var kept = Spot(false, 2);
        Frames(1);
        Assert.Equal(ItemType.Stone, single.type);
        Assert.Equal("Loot", single.tag);

        refilling.canLoot = false;
        // With refreshingPeriod 3, 25 frames are too few to refill and 10 more are enough.
        Frames(25);
        Assert.False(refilling.canLoot);
        Frames(10);
        Assert.True(refilling.canLoot);

        // When spent, a spot set to destroy its object is destroyed, while the other is only
        // disabled.
        refilling.lootsCount = 0;
        kept.lootsCount = 0;
        Frames(15);
        Assert.True(refilling == null);
        Assert.False(kept.enabled);
    }

    [Fact]
    public void ARandomSpotHoldsUpToThreePlainOrEdibleKindsButNoFirstAid() {
        Game();
        foreach (var stats in ItemsSetup.Instance.items) {
            // Every kind but Fish is marked Poot, FirstAidAdd is then set to None, and every
            // picked entry must be Fish.
            stats.usingType = stats.type == ItemType.Fish ? ItemUsingType.Eat : ItemUsingType.Poot;
        }
        ItemsSetup.Instance.itemsDictionary[ItemType.FirstAidAdd].usingType = ItemUsingType.None;
        var spots = Enumerable.Range(0, 40).Select(i => {
            var spot = Make("Loot").AddComponent<LootItem>();
            spot.doDestroyObject = false;
            spot.RandomK = 2;
            spot.gameObject.SetActive(true);
            return spot;
        }).ToArray();
        Frames(1);
        Assert.All(spots, s => Assert.InRange(s.whatToLoot.Length, 0, 3));
        // Entries with a count of 0 are left out; the rest must hold between 1 and RandomK 2.
        var picked = spots.SelectMany(s => s.whatToLoot).Where(i => i.count > 0).ToArray();
        Assert.NotEmpty(picked);
        Assert.All(picked, i => Assert.Equal(ItemType.Fish, i.type));
        Assert.All(picked, i => Assert.InRange(i.count, 1, 2));
    }

    [Fact]
    public void TheJournalShowsALineUntilItsTimeIsUpThenHides() {
        var go = Make("Journal");
        var journal = go.AddComponent<LootJournal>();
        journal.baseTime = 3f;
        var text = Add<Text>("Text", go.transform);
        go.SetActive(true);
        Frames(1);
        journal.AddText("Wood x2");
        // The line is compared without surrounding whitespace; with baseTime 3 it stays for 15
        // frames and is hidden by 25.
        Assert.Equal("Wood x2", text.text.Trim());
        Frames(15);
        Assert.True(go.activeSelf);
        Frames(10);
        Assert.False(go.activeSelf);
    }
}
