/*
 * Shows a resource health bar for timer seconds after ActivateBar. While shown, it fills the bar
 * from the given tree's health, and it hides the bar once the countdown goes below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarResources : MonoBehaviour {
    public TreeController res;
    public Image ind;
    public Text text;
    public GameObject bar;
    private float t = 0f;
    public float timer = 4f;

    void Update() {
        t -= Time.deltaTime;
        if (t < 0 && bar.activeSelf) {
            bar.SetActive(false);
        } else if (res != null) {
            // The float cast avoids integer division, so 30 of 60 health fills 0.5.
            ind.fillAmount = (float)res.treeHealth / res.treeHealthMax;
        } else {
            t = 0f;
        }
    }
    string GetNameOfRes(ItemType it) {
        switch (it) {
            case ItemType.Wood:
                return "";
            case ItemType.Stone:
                return "";
            default:
                return "";
        }
    }
    /// <summary>
    /// Each call restarts the countdown, so repeated hits keep the bar on screen.
    /// </summary>
    public void ActivateBar(TreeController tc) {
        bar.SetActive(true);
        t = timer;
        res = tc;
    }

}
