/*
 * Hides its object after time seconds of scaled time, so the countdown stops while the game is
 * paused.
 */
using UnityEngine;

public class HistoryPhraseRemove : MonoBehaviour {
	public float time = 5f;
	private float _time;

	void OnEnable(){
		
		// _time keeps the largest duration seen, so enabling again after a countdown restores the
		// full time, such as 5.
		if (time>_time){
			_time = time;
		} else {
			time = _time;
		}
    }

	void Update(){
		time -= Time.deltaTime;
		if (time<=0f){
			Hide ();
		}
	}

	public void Hide(){
		gameObject.SetActive(false);
	}
}
