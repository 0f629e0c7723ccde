/// <summary>
/// Main is the player's own list; the others belong to the craft tables and keep their labels'
/// names, since RecipesWindow.changeReclist compares names.
/// </summary>
public enum RecipeList {
    Main, Campfire, ChemistryTable, WeaponTable, WorkShop
}
