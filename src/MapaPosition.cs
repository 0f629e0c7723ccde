/*
 * Places a map marker each frame from the player's position: local x is z*kx + cx and local y is
 * x*ky + cy. Example: a player at the origin puts the marker at (-88, 43.5). OnEnable does nothing
 * until Start has found "FPSController".
 */
using UnityEngine;

public class MapaPosition : MonoBehaviour
{
    private Transform tr;
    public Transform pltr;

    public float cx = -88;
    public float cy = 43.5f;
    public float kx = -0.54473686f;
    public float ky = 0.54210526f;

    // Use this for initialization
    void Start () 
    {
        tr = transform;
        pltr = GameObject.Find("FPSController").transform;
    }

    void OnEnable()
    {
        if (tr == null || pltr == null)
            return;
        tr.localPosition = new Vector3(pltr.position.z * kx + cx, pltr.position.x * ky + cy, 0);
    }

	// Update is called once per frame
	void Update () 
    {
        tr.localPosition = new Vector3(pltr.position.z * kx + cx, pltr.position.x * ky + cy, 0);
    }
}
