/*
 * Spawns animal bots from prefabs in Resources near this point on a timer. Start hides the point's
 * mesh, finds the player and an optional water object, and switches the point to fish spawning
 * when it sits below the water's height. Update counts up and calls CreateBot each time the count
 * passes Timer. CreateBot rolls a chance, requires the player within a distance band, caps this
 * point's live bots, and keeps new spawns more than 8 units from existing ones. New bots are
 * parented to the point and kept in its bots list.
 */
using UnityEngine;
using System.Collections.Generic;



public class BotSpawnPoint : MonoBehaviour {

	
	public string PlayerObjectName = "FPSController";
	public string WaterObjectName = "WaterProDaytime";
	public float MaxInstanceDistance = 180.0f;
	public float MinInstanceDistance = 70.0f;
	public int MaxBotsInSpawnPoint = 7;
	public float Timer = 1;
	public int RandomInstancePercent = 50;
	
	public string[] PrefabNames = {"BotBoar", "BotWolf", "BotBear"};
	public string[] FishPrefabNames = {"BotFish"};
	public string[] BirdPrefabNames = {"BotBird"};

	private Transform pltr;
	private Transform wtrtr;
	
	public BotType Type;
	public List<GameObject> bots;
	
	private static List<GameObject> _bots;
	public static List<GameObject> Bots {
		get {
			if (_bots == null) {
				_bots = new List<GameObject>();
			}
			return _bots;
		}
	}
	
	private float d, nearestBotDistance, t;
	private GameObject g;
	private int rnd;

	
	void Start() {
		Destroy (this.GetComponent<MeshRenderer>());
		Destroy (this.GetComponent<MeshFilter>());
		pltr = GameObject.Find (PlayerObjectName).transform;
		if (GameObject.Find(WaterObjectName) != null) {
			wtrtr = GameObject.Find(WaterObjectName).transform;
		}
		bots = new List<GameObject> ();
		if (Bots.Count > 0) {
			Bots.Clear ();
		}
		if (wtrtr != null) {
			if (transform.position.y < wtrtr.position.y) {
				Type = BotType.Fish;
			}
		}
		// A random starting count between 0 and Timer spreads the spawn points' attempts over
		// different frames.
		t = Random.Range (0, Timer);
	}
	
	void Update() {
		t += Time.deltaTime;
		if (t > Timer) {
			t = 0;
			CreateBot(Type);
		}
	}
	
	void CreateBot(BotType type) {
		rnd = Random.Range (0, 100);
		// Random.Range with ints excludes 100, so rnd is 0..99 and the chance is
		// RandomInstancePercent%.
		if (rnd < RandomInstancePercent) {
			// Squared distances skip a square root; with the defaults the player must be between
			// 70 and 180 units away, so d must lie between 4900 and 32400.
			d = (pltr.position-transform.position).sqrMagnitude;
			if (d > MinInstanceDistance*MinInstanceDistance && d < MaxInstanceDistance*MaxInstanceDistance) {
				int bnum = bots.Count;
				// The limit counts this point's own live bots.
				int numbots = bots.FindAll(b => b != null).Count;
				if (numbots < MaxBotsInSpawnPoint) {
					nearestBotDistance = 99999.0f;
					// The loop finds the nearest live bot and prunes destroyed ones; after
					// RemoveAt, i and bnum step back so the shifted entry is still checked.
					for (int i=0; i < bnum; i++) {
						if (bots[i] != null) {
							d = Vector3.Distance (bots [i].transform.position, transform.position);
							if (d > 0.001f && d < nearestBotDistance) {
								nearestBotDistance = d;
							}
						} else {
							bots.RemoveAt(i);
							i--;
							bnum--;
						}
					}
					// With no live bots nearestBotDistance stays at 99999, so a spawn goes ahead.
					if (nearestBotDistance > 8) {
						if (type == BotType.Fish) {
							g = Instantiate (Resources.Load ("Bots/" + FishPrefabNames[Random.Range(0, FishPrefabNames.Length)]), transform.position + new Vector3 (0.0f, 1.0f, 0.0f), Quaternion.Euler (new Vector3 (0.0f, Random.Range (0, 359), 0.0f))) as GameObject;
						} else if (type == BotType.Terrestrial) {
							g = Instantiate (Resources.Load ("Bots/" + PrefabNames[Random.Range(0, PrefabNames.Length)]), transform.position + new Vector3 (0.0f, 1.0f, 0.0f), Quaternion.Euler (new Vector3 (0.0f, Random.Range (0, 359), 0.0f))) as GameObject;
						} else if (type == BotType.Bird) {
							g = Instantiate (Resources.Load ("Bots/" + BirdPrefabNames[Random.Range(0, BirdPrefabNames.Length)]), transform.position + new Vector3 (0.0f, 10.0f, 0.0f), Quaternion.Euler (new Vector3 (0.0f, Random.Range (0, 359), 0.0f))) as GameObject;
						}
						// As children of the point, bots are destroyed along with it.
						g.transform.SetParent(this.transform);
						bots.Add (g);
					}
				}
			}
		}
	}
}
