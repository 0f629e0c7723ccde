/*
 * Heals the player by addH when the pos transform comes within 1 unit, checking only every tenth
 * frame. It then plays a sound and removes the pack, and health is capped at 1000.
 */
using UnityEngine;

public class HealthPack : MonoBehaviour {
    public int addH;
    public Player player;
    public Transform pos;

    void Update() {
        if (Time.frameCount % 10 == 0) {
            if (Vector3.Distance(pos.position, transform.position) < 1f) {
                NearPlayer();
            }
        }
    }

    void NearPlayer() {
        GameObject.Find("sndHealthPack").GetComponent<AudioSource>().Play();
        player.health += addH;
        if (player.health > 1000)
        {
            player.health = 1000;
        }
        Destroy(this.gameObject);
    }
}
