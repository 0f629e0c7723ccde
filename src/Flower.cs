/*
 * Grows a flower and later shrinks it, one step per second of play. From its width it sets the
 * first loot ingredient count on its tree and its own gethealthcur value. Without a tree it hands
 * that value to the player's stats and is removed.
 */
using UnityEngine;

public class Flower : MonoBehaviour {
    public TreeController treec;
    public float tlife;
    public float gethealthmax;
    public float gethealthcur; 

    public int ilife = 0;
    void Awake() {
        tlife = 0f;
        ilife = 0;
        transform.localScale = new Vector3(0f, 1f, 1f);
    }
    void Update() {
     
        tlife += Time.deltaTime;
        // Work happens once per accumulated second, and ilife counts those ticks.
        if (tlife > 1f) {
            tlife = 0f;
            ilife++;
            if (treec == null)
            {
                GameController.Instance.playerData.ChangeStats(gethealthcur, gethealthcur, gethealthcur, gethealthcur, gethealthcur);
                Destroy(gameObject);
                return;
            }
            if (ilife < 50) {
                treec.loot.ingredients[0].count = 1;
                // Width grows by 1/50 each tick, so tick 25 gives 0.5.
                transform.localScale = new Vector3(ilife/50f, 1f, 1f);
            } else if (ilife > 150)
            {
                treec.loot.ingredients[0].count = 1;
                transform.localScale = new Vector3(1f-(ilife-150) / 50f, 1f, 1f);
            }
            else
            {
                // Between ticks 50 and 150 the loot count is 2 and the width stays where the last
                // growing tick left it.
                treec.loot.ingredients[0].count = 2;
            }
            // Height and depth follow the width as x*0.5+0.5, so a width of 0.5 gives 0.75; with
            // gethealthmax 20, gethealthcur then becomes 10.
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.x*0.5f+0.5f, transform.localScale.x * 0.5f + 0.5f);
            gethealthcur = (int)(transform.localScale.x * gethealthmax);
            if (ilife>200)
            {
                Destroy(gameObject);
            }
        }
    }
}
