/*
 * Applies lava damage and obsidian consumption while this collider stays in tagged triggers.
 * OnTriggerStay raises a flag, and Update handles it and clears it in the same frame. Lava takes
 * 10 health every 0.7 s. Obsidian is consumed every 0.1 s into ObsidianCounter. Each timer counts
 * down only during contact.
 */
using UnityEngine;

public class LavaBihaviour : MonoBehaviour
{
    private float burnPause;
    private bool burnFlag;
    public ParticleSystem obsidianParticles;
    private bool obsidianFlag;
    private float obsidianPause;

    // Use this for initialization
    void Start () 
    {
	}

    // Update is called once per frame
    void Update()
    {
        if (burnFlag)
        {
            burnFlag = false;
            // burnPause starts at 0, so the first contact frame only counts down and damage lands
            // on the next frame.
            if (burnPause < 0)
            {
                GameController.Instance.playerData.ChangeHealth(-10);
                burnPause = 0.7f;
            }
            else
                burnPause -= Time.deltaTime;
        }

        if (obsidianFlag)
        {
            obsidianFlag = false;
            if (obsidianPause <= 0)
            {
                // The pause and particles apply only when an Obsidian item was actually consumed.
                if( GameController.Instance.ConsumeItem(ItemType.Obsidian))
                {
                    obsidianPause = 0.1f;
                    obsidianParticles.Play();
                    ObsidianCounter.instance.AddObsidian();
                }
            }
            else
                obsidianPause -= Time.deltaTime;
        }
    }

    void OnTriggerStay(Collider col)
    {
        if(col.gameObject.tag == "Lava")
            burnFlag = true;

        if (col.tag == "ObsidianRob")
            obsidianFlag = true;
    }
}
