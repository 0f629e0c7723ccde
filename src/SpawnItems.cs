/*
 * An empty component, with no fields or messages of its own.
 */
using UnityEngine;

public class SpawnItems : MonoBehaviour {
}
