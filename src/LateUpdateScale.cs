using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps a scrollbar's handle at its minimum size.
/// </summary>
public class LateUpdateScale : MonoBehaviour {

	// Use this for initialization
	void Awake ()
    {
        sb = GetComponent<Scrollbar>();
	}
	
	// LateUpdate is called once per frame, after every Update
	void LateUpdate ()
    {
        sb.size = 0;
	}
    private Scrollbar sb;
}
