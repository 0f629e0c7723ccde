/*
 * SwitchMeleeTrigger enables or disables the assigned melee trigger collider.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour {
    public Collider meleeTrigger;

    public void SwitchMeleeTrigger(bool on) {
        meleeTrigger.enabled = on;
    }
}
