using UnityEngine;
using UnityEngine.UI;

public class DayCounter : MonoBehaviour {
    public static DayCounter instance;
    public Text textNextDay;
    private int dayCounter = 0;
    private float k = 0f;

    Color col1, col2;


    void Start() {
        instance = this;

        col1 = Color.white;
        col2 = new Color(col1.r, col1.g, col1.b, 0f);

        textNextDay.color = col2;
    }

    void Update() {
        if (k > 0) {
            // k starts at 1.5 and drops 0.02 per frame. Lerp clamps above 1, so the text stays
            // opaque for 25 frames, then fades over 50.
            textNextDay.color = Color.Lerp(col2, col1, k);
            k -= 0.02f;
        }
    }
    public void NextDay() {
        dayCounter++;
        textNextDay.text = "You lived " + dayCounter.ToString() + " days";

        k = 1.5f;
    }
}
