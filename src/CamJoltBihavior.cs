using UnityEngine;

/// <summary>
/// On the camera: a jolt shakes it for joltTime seconds, then puts it back.
/// </summary>
public class CamJoltBihavior : MonoBehaviour {
    public static CamJoltBihavior instance;
    public float joltTime = 0.5f;
    public float amplitude = 0.1f;
    private float t;
    private Vector3 startPosition;

    void Awake() {
        instance = this;
        startPosition = transform.localPosition;
    }

    void Update() {
        if (t > 0f) {
            t -= Time.deltaTime;
            transform.localPosition = startPosition;
            if (t > 0f) {
                transform.localPosition += new Vector3(Random.Range(-amplitude, amplitude), Random.Range(-amplitude, amplitude), 0f);
            }
        }
    }

    public void Jolt() {
        t = joltTime;
    }
}
