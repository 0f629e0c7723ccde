/*
 * Destroys its object when it is hit with a relative speed above 1.
 */
using UnityEngine;

public class BreakableRigidbody : MonoBehaviour
{
    public float force;

    void OnCollisionEnter(Collision coll)
    {
        // Relative speed combines the motion of both bodies, so a slow body hit by a fast one also
        // breaks.
        if (coll.relativeVelocity.magnitude > 1f)
        {
            Destroy(gameObject);
        }
    }
}
