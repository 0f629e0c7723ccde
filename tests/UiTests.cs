/*
 * Checks small UI and scene helpers one at a time: timers that hide objects, components that pin a
 * scrollbar size or a position, a prefab swapper, a material setter, an animation-event relay and
 * a breakable body.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests : SceneTest {
    [Fact]
    public void TimersHideTheirObjectsAndPinsHoldTheirElements() {
        var hint = Make("Hint");
        hint.AddComponent<HideByTimer>().timer = 1f;
        hint.SetActive(true);
        // With time scale 0 the hint is still visible after 0.5 seconds of frames and hidden by
        // 1.5, so its one-second timer must run on unscaled time.
        Time.timeScale = 0f;
        Frames(5);
        Assert.True(hint.activeSelf);
        Frames(10);
        Assert.False(hint.activeSelf);
        Time.timeScale = 1f;

        var phrase = Make("Phrase");
        phrase.AddComponent<HistoryPhraseRemove>().time = 2f;
        phrase.SetActive(true);
        // With time 2 the phrase is visible after 1.5 seconds and hidden by 2.1; re-enabling it
        // starts the same countdown over.
        Frames(15);
        Assert.True(phrase.activeSelf);
        Frames(6);
        Assert.False(phrase.activeSelf);
        phrase.SetActive(true);
        Frames(15);
        Assert.True(phrase.activeSelf);
        Frames(6);
        Assert.False(phrase.activeSelf);

        var scrollbar = Add<Scrollbar>("Scrollbar");
        scrollbar.size = 0.5f;
        scrollbar.gameObject.AddComponent<LateUpdateScale>();
        // It is built active from a plain GameObject, so it wakes at once; one frame later its x
        // is back at 0 and the scrollbar size is 0.
        var pinned = new GameObject("Pinned", typeof(RectTransform));
        pinned.transform.SetParent(new GameObject("Parent").transform);
        pinned.transform.localPosition = new Vector3(5f, 5f, 0f);
        pinned.AddComponent<CreateOnAwake>();
        Frames(1);
        Assert.Equal(0f, scrollbar.size);
        Assert.Equal(0f, pinned.GetComponent<RectTransform>().localPosition.x);
    }

    [Fact]
    public void EditorAndAnimationHelpersDoTheirOneThing() {
        var forest = Make("Forest");
        var changer = forest.AddComponent<ChangeObjectToPrefab>();
        var oldTree = Add<Tree>("OldTree", forest.transform);
        oldTree.transform.position = new Vector3(3f, 0f, 4f);
        Add<Tree>("OldTree", forest.transform);
        changer.prefab = Host.MakePrefab(new GameObject("Pine"));
        // Both OldTree children are replaced by Pine instances, the first keeping x = 3, and the
        // originals are destroyed.
        changer.doIt = true;
        forest.SetActive(true);
        Frames(1);
        var pines = forest.GetComponentsInChildren<Transform>().Where(t => t.name == "Pine").ToArray();
        Assert.Equal(2, pines.Length);
        Assert.Equal(3f, pines[0].position.x);
        Assert.True(oldTree == null);

        var skin = Add<SkinnedMeshRenderer>("Skin");
        var material = new Material();
        var materialChanger = Add<MaterialChanger>("MaterialChanger");
        materialChanger.meshObj = skin;
        materialChanger.ChandeMaterial(material);
        Assert.Same(material, skin.material);

        var weapon = Add<WeaponController>("Weapon");
        weapon.meleeTrigger = Add<Collider>("MeleeTrigger");
        var helper = Add<AnimationEventsHelper>("Arms");
        helper.weaponController = weapon;
        // SendMessage stands in for the animation event that switches the melee trigger off.
        helper.gameObject.SendMessage("MeleeTriggerOff");
        Assert.False(weapon.meleeTrigger.enabled);

        var vase = Add<BreakableRigidbody>("Vase").gameObject;
        // A relative speed of 0.5 leaves the vase whole, while 3 breaks it.
        vase.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0.5f, 0f, 0f) });
        Frames(1);
        Assert.True(vase != null);
        vase.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(3f, 0f, 0f) });
        Frames(1);
        Assert.True(vase == null);
    }
}
