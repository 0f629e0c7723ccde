using UnityEngine;
using UnityStandardAssets.ImageEffects;


/// <summary>
/// Caches the blur and Animator on this camera. FinishCamera removes whichever of them is present
/// and then this script.
/// </summary>
public class PlayIntro : MonoBehaviour {
	
    public BlurOptimized bo;
    public Animator a;

	// Use this for initialization
	void Start ()
    {
        bo = GetComponent<BlurOptimized>();
        a = GetComponent<Animator>();
	}

	
    public void FinishCamera()
    {
        if (bo != null)
            Destroy(bo);
        if (a != null)
            Destroy(a);
        Destroy(this);
    }
}
