using UnityEngine;

/// <summary>
/// On a buildable object: the mesh and offsets that the Creator's preview takes.
/// </summary>
public class ReferenceOnMeshFilter : MonoBehaviour {
    public MeshFilter Mesh;
    public Vector3 offsetPosition;
    public Vector3 offsetRotation;
    public Vector3 offsetScale;
}
