/*
 * Removes its object once destroyTimer seconds of game time have run out.
 */
using UnityEngine;

public class FishItem : MonoBehaviour {
    public float destroyTimer = 10f;

    void Update() {
        if (destroyTimer <= 0) {
            Destroy(gameObject);
        }
        if (Time.timeScale > 0f) destroyTimer -= Time.deltaTime;
    }
}
