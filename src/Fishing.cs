/*
 * Drives the tip trigger of a fishing rod. The collider starts disabled. When it touches water,
 * the weapon's fish timer starts. When it touches anything else except the player, the cast is
 * dropped. Each frame, tilting the camera too far also drops it.
 */
using UnityEngine;

public class Fishing : MonoBehaviour {
    public Weapon fishingRodWeapon;
    public Collider tipCollider;
    public string waterLayerName = "Water";
    public Transform camtr;
    private float rx;

    void Start() {
        if (tipCollider == null) {
            tipCollider = GetComponent<Collider>();
        }
        tipCollider.enabled = false;
    }

    void Update() {
        rx = camtr.rotation.eulerAngles.x;
        // Pitching the camera into these ranges drops the cast and clears any catch; euler x is in
        // [0, 360), so 300..345 is 15..60 degrees upward.
        if (( rx > 300 && rx < 345) || (rx > 45 && rx < 60)) {
            fishingRodWeapon.ReleaseBow();
            tipCollider.enabled = false;
            fishingRodWeapon.fishIsCaught = false;
        }
    }

    void OnTriggerEnter(Collider other) {

        Debug.Log("Fishing tip triggers with " + other.name);

        if (other.gameObject.layer == LayerMask.NameToLayer(waterLayerName)) {
            tipCollider.enabled = false;
            // The wait is fishTime plus a random value from 1 to fishTime, so a fishTime of 5
            // gives a timer between 6 and 10.
            fishingRodWeapon.fishTimer = fishingRodWeapon.fishTime + Random.Range(1f, fishingRodWeapon.fishTime);
        } else if (other.tag != "Player") {
            tipCollider.enabled = false;
            fishingRodWeapon.fishIsCaught = false;
            fishingRodWeapon.ReleaseBow();
        }
    }
}
