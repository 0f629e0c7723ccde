using UnityEngine;

public class ShootingBotController : MonoBehaviour {
    public bool isActive = true;

    public void Death() {
        isActive = false;
        Destroy(gameObject);
    }

    /// <summary>
    /// The bot's behaviour runs exactly while it is active.
    /// </summary>
    public void Resume() {
        enabled = isActive;
    }
}
