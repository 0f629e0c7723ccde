/*
 * Works as an invisible zone that sets the player's WarmResistance to fTemperReg while the player
 * is inside and puts back the value saved on entry when the player leaves.
 */
using UnityEngine;

public class ChangeTemperRegTrigger : MonoBehaviour {
    public float fTemperReg;
    public float temp;

    void Awake() {
        // Removing the renderer and mesh filter hides the zone while its collider stays.
        Destroy(GetComponent<MeshRenderer>());
        Destroy(GetComponent<MeshFilter>());
    }

    void OnTriggerEnter(Collider col) {
        if (col.CompareTag("Player")) {
            // The value before entry is kept in temp so that OnTriggerExit can restore it.
            temp = GameController.Instance.playerData.WarmResistance;
            GameController.Instance.playerData.WarmResistance = fTemperReg;
        }
    }

    void OnTriggerExit(Collider col) {
        if (col.CompareTag("Player")) {
            GameController.Instance.playerData.WarmResistance = temp;
        }
    }
}
