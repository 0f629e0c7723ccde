/*
 * Holds the player's stats; ChangeHealth and ChangeStats add each argument to its field with no
 * bounds, so health 100 changed by -130 becomes -30. counterGathered starts with one zero per
 * ItemType member, 46 in all.
 */
using System;

[Serializable]
public class PlayerData {
    public float WarmResistance;
    public RecipeList recList = RecipeList.Main;
    public int InventorySize;
    public int InventoryMaxSize;
    // One count per ItemType, indexed by (int)ItemType.
    public int[] counterGathered = new int[Enum.GetValues(typeof(ItemType)).Length];

    public float health;
    public float food;
    public float water;
    public float warm;
    public float energy;

    public void ChangeHealth(int addHealth) {
        health += addHealth;
    }

    public void ChangeStats(float addHealth, float addFood, float addWater, float addWarm, float addEnergy) {
        health += addHealth;
        food += addFood;
        water += addWater;
        warm += addWarm;
        energy += addEnergy;
    }
}
