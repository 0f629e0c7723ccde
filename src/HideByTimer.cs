/*
 * Deactivates its object timer seconds after each enable; the count uses unscaled time, so it
 * still runs while the time scale is zero.
 */
using UnityEngine;

public class HideByTimer : MonoBehaviour {
	private float t = 0f;
	public float timer = 1f;

	void OnEnable(){
		t = timer;
	}
    void Update() {
        if (t >= 0f) {
            t -= Time.unscaledDeltaTime;
        } else {
            gameObject.SetActive(false);
        }
    }
}
