/*
 * Lets an animation event switch the weapon controller's melee trigger off.
 */
using UnityEngine;

public class AnimationEventsHelper : MonoBehaviour
{
    public WeaponController weaponController;

    public void MeleeTriggerOff()
    {
        weaponController.SwitchMeleeTrigger(false);
    }
}
