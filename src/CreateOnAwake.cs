/*
 * Pins its RectTransform to the local origin on every frame.
 */
using UnityEngine;

public class CreateOnAwake : MonoBehaviour {
    void Update()
    {
        gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
    }
}
