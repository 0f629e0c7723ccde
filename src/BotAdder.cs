/*
 * Spawns copies of the bot prefab near this object, only when GameController.CanMakeBot allows it.
 * With makeNewBots off it tries once at Start. With it on, it tries every botTimeDelay seconds,
 * counted down in Update.
 */
using UnityEngine;

public class BotAdder : MonoBehaviour {
    public float radius;
    public float botTimeDelay;
    public GameObject bot;
    public bool makeNewBots;
    private float _t;
    private GameController gm;

    void Start() {
        gm = GameController.Instance;
        if (makeNewBots) {
            _t = botTimeDelay;
        } else {
            MakeBot();
        }
    }
    void Update() {
        if (makeNewBots) {
            _t -= Time.deltaTime;
            if (_t <= 0) {
                _t = botTimeDelay;
                MakeBot();
            }
        }
    }
    void MakeBot() {
        if (gm.CanMakeBot()) {
            // The offset is random inside a square on the ground plane that reaches radius units
            // each way, and it has no vertical part; the yaw is a whole degree from 0 to 359,
            // because the integer form of Random.Range excludes 360.
            Vector3 tpos = new Vector3(Random.Range(-radius, radius), 0f, Random.Range(-radius, radius));
            Instantiate(bot, transform.position + tpos, Quaternion.Euler(new Vector3(0f, Random.Range(0, 360), 0f)));
        }
    }
}
