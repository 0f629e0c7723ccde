using UnityEngine;

public class Weapon : MonoBehaviour {
    public float fishTime = 3f;
    public float fishTimer;
    public bool fishIsCaught;

    void Update() {
        // The wait set by Fishing runs down; when it runs out the fish is caught.
        if (fishTimer > 0f) {
            fishTimer -= Time.deltaTime;
            if (fishTimer <= 0f) {
                fishIsCaught = true;
            }
        }
    }

    /// <summary>
    /// Lets go of the drawn bow or the cast rod, so a pending bite is off.
    /// </summary>
    public void ReleaseBow() {
        fishTimer = 0f;
    }
}
