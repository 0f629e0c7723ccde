/*
 * Bobs and spins a coin until the object named FPSController touches it. That collector gains
 * addMoney, its score display is refreshed, the sndCoin sound plays and the coin is removed.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	private float _phase;
	private float _startY;
	public int addMoney;
	void Start () {
		_startY = transform.position.y;
		transform.Rotate(90f, 0f, 0f);
	}

	void OnTriggerEnter(Collider coll){
		if (coll.name == "FPSController"){
			coll.gameObject.GetComponent<PlayerController>().money +=addMoney;
            coll.GetComponent<PlayerController>().UpdateScore();
			GameObject.Find("sndCoin").GetComponent<AudioSource>().Play();
			Destroy(gameObject);
		}
	}

	void Update () {
		_phase+=Time.deltaTime*2;
		// Height swings 0.125 units around the start height; the phase grows 2 per second, so one
		// cycle takes about 3.14 seconds.
		transform.position=new Vector3(transform.position.x, _startY+Mathf.Sin(_phase)*0.125f, transform.position.z);
		transform.Rotate(new Vector3(0f,0f, 150*Time.deltaTime));
	}
}
