/*
 * Builds the recipes array from the tab-separated text asset Resources/Data/CraftData and spreads
 * the work over several frames. Once waitFrames passes 10, loadFrame counts the frames. At
 * loadFrame 10 the array is sized, at 50 each ingredient list is sized, at 100 each result is
 * parsed, and at 200 the type and count pairs are filled in. Each stage relies on the one before
 * it, so the stages must keep this order.
 */
using UnityEngine;
using System;

public class DataLoader : MonoBehaviour {
    public CraftingRecipe[] recipes;
    private string[] strLines;
    private string[] strLine;
    private int loadFrame;
    private int waitFrames;
    private bool waited;

    void Awake() {
    }

    void Update() {
        if (!waited) {
            waitFrames++;
            if (waitFrames > 10) {
                waited = true;
            }
        }
        if (waited) {
            loadFrame++;
            if (loadFrame == 10) {
                TextAsset craftData = Resources.Load("Data/CraftData") as TextAsset;
                strLines = craftData.text.TrimEnd().Split('\n');
                // Resources/Data/CraftData gives one recipe per line; a trailing line break adds
                // none.
                recipes = new CraftingRecipe[strLines.Length];

                for (int i = 0; i < recipes.Length; i++) {
                    strLine = strLines[i].Split('\t');
                }
            }
            if (loadFrame == 50) {
                for (int i = 0; i < strLines.Length; i++) {
                    strLine = strLines[i].Split('\t');
                    // Each line holds the result name and then pairs of type and count. A 5-field
                    // line such as BStair, Wood, 3, Stone, 1 gives (5-1)/2 = 2 ingredients, and a
                    // last field with no pair is dropped.
                    recipes[i].ingredients = new CraftingIngredient[(strLine.Length - 1) / 2];
                }
            }
            if (loadFrame == 100) {
                for (int i = 0; i < strLines.Length; i++) {
                    strLine = strLines[i].Split('\t');
                    recipes[i].result = (ItemType)Enum.Parse(typeof(ItemType), strLine[0]);
                }
            }

            if (loadFrame == 200) {
                for (int i = 0; i < strLines.Length; i++) {
                    strLine = strLines[i].Split('\t');
                    for (int j = 0; j < (strLine.Length - 1) / 2; j++) {
                        // Pair j sits in fields 2j+1 and 2j+2; Enum.Parse and Int32.Parse throw on
                        // a name or a number that does not parse.
                        recipes[i].ingredients[j].type = (ItemType)Enum.Parse(typeof(ItemType), strLine[j*2+1]);
                        recipes[i].ingredients[j].count = Int32.Parse(strLine[j * 2 + 2]);
                    }
                }
            }
        }
    }
}
