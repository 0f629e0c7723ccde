using UnityEngine;

/// <summary>
/// Editor helper that consumes one obsidian from the context menu.
/// </summary>
public class ObsidianOut : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
		
	}

    [ContextMenu("RemoveObsidian")]
    public void RobObsidian()
    {
        print("RobObsidian");
        GameController.Instance.ConsumeItem(ItemType.Obsidian);
    }
}
