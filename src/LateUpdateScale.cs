using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps a scrollbar's handle at its minimum size.
/// </summary>
public class LateUpdateScale : MonoBehaviour {

	// Use this for initialization
	void Awake ()
    {
        scrollbar = GetComponent<Scrollbar>();
	}
	
	// LateUpdate is called once per frame, after every Update
	void LateUpdate ()
    {
        scrollbar.size = 0;
	}
    private Scrollbar scrollbar;
}
