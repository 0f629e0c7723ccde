/*
 * Holds health for either the player or a bot: bots start at 100 and the player at 10000. Each
 * frame, health at or below zero is clamped to 0, and the matching controller's Death is called
 * only while that controller reports isActive.
 */
using UnityEngine;

public class Player : MonoBehaviour {
    public bool isBot;
    public int health;
	void Start () {
        if (isBot) {
            health = 100;
        } else {
            health = 10000;
        }
	}
	void Update () {
        if (isBot) {
            if (health <= 0) {
                health = 0;
                if (GetComponent<ShootingBotController>().isActive) {
                    GetComponent<ShootingBotController>().Death();
                }
            }
        } else {
            if (health <= 0) {
                health = 0;
                if (GetComponent<PlayerController>().isActive) {
                    GetComponent<PlayerController>().Death();
                }
            }
        }
	}
    public void SetActive(bool on) {
        if (isBot) {
            GetComponent<ShootingBotController>().isActive = on;
            // Bots are resumed on every SetActive call, whether on is true or false.
            GetComponent<ShootingBotController>().Resume();
        } else {
            GetComponent<PlayerController>().isActive = on;
        }
    }
}
