/*
 * Sets up a loot source and runs its loot cooldown. Start either rolls random contents, when
 * doDestroyObject is false and own is not set, or takes type from the first whatToLoot entry. It
 * then tags the object "Loot". SlowUpdate repeats only when lootsCount exceeds 1 and
 * hasRefreshingPeriod is set. It removes or disables the source once lootsCount reaches 0 and
 * restores canLoot after refreshingPeriod. Nothing here lowers lootsCount or clears canLoot.
 */
using UnityEngine;

public class LootItem : MonoBehaviour
{
    public SpawnItems parentSI;
    public bool isEventTrigger;
    private float refreshingTimer;
    public bool own;
    public int CurrenSize;

    public ItemType type = ItemType.HealthPack;
    public CraftingIngredient[] whatToLoot = new CraftingIngredient[1];
    public bool isFinite = true;
    
    public int RandomK = 60;
    public int lootsCount = 1;
    public bool canLoot = true;
    public bool doDestroyObject = true;
    public bool hasRefreshingPeriod = true;
    public float refreshingPeriod = 5;
    public int MaxSize = 5;
    public float slowRepeatRate = 1;

    // Use this for initialization
    void Start () 
    {
        if (!doDestroyObject)
        {
            if(!own)
            { 
                // Integer Random.Range excludes its upper bound, so 0 to 3 slots are rolled, and 0
                // leaves an empty array.
                int howMuchKindsOfItem = UnityEngine.Random.Range(0, 4);
                whatToLoot = new CraftingIngredient[howMuchKindsOfItem];
                for (int i = 0; i < whatToLoot.Length; i++)
                {
                    whatToLoot[i] = new CraftingIngredient();
                    foreach (var itemType in ItemsSetup.Instance.itemsDictionary.Keys)
                    {
                        // Each type hits with a 1 in RandomK chance, which is 1 in 60 by default.
                        // A slot that no type hits keeps a fresh CraftingIngredient's default
                        // values.
                        int rnd = UnityEngine.Random.Range(0, RandomK);
                        if (rnd == 1)
                        {

                            ItemStats stats = ItemsSetup.Instance.itemsDictionary[itemType];

                            // Only None or Eat items other than FirstAidAdd qualify, and the first
                            // qualifying hit fills the slot.
                            if (stats.usingType == ItemUsingType.None || stats.usingType == ItemUsingType.Eat)
                            {
                                if (stats.type != ItemType.FirstAidAdd)
                                {
                                    whatToLoot[i].type = itemType;
                                    // Gives a count of 1 or 2, since the upper bound is excluded.
                                    whatToLoot[i].count = UnityEngine.Random.Range(1, 3);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Needs at least one whatToLoot entry; the default array has exactly one.
            type = whatToLoot[0].type;
        }
        refreshingTimer = refreshingPeriod;
        if(lootsCount > 1 && hasRefreshingPeriod)
            InvokeRepeating("SlowUpdate", slowRepeatRate, slowRepeatRate); 
        gameObject.tag = "Loot";
    }

    private void SlowUpdate()
    {
        if (lootsCount <= 0)
        {
            if (doDestroyObject)
            {
                Destroy(gameObject);
            }
            else
            {
                enabled = false;
            }
        }
        if (!canLoot)
        {
            // The timer drops by the call interval. Example: with a period of 5 and a rate of 1,
            // canLoot returns on the fifth call after it was cleared.
            refreshingTimer -= slowRepeatRate;
            if(refreshingTimer <= 0)
            {
                canLoot = true;
                refreshingTimer = refreshingPeriod;
            }
        }
    }
}
