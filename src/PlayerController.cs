using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the FPSController: the player's money and life.
/// </summary>
public class PlayerController : MonoBehaviour {
    public int money;
    public Text scoreText;
    public bool isActive = true;

    public void UpdateScore() {
        scoreText.text = money.ToString();
    }

    public void Death() {
        isActive = false;
        GameController.Instance.SetPause(true);
    }
}
