using UnityEngine;
using UnityEngine.UI;

public class DayCounter : MonoBehaviour {
    public static DayCounter instance;
    public Text textNextDay;
    private int dayCounter = 0;
    private float fade = 0f;

    Color shownColor, hiddenColor;


    void Start() {
        instance = this;

        shownColor = Color.white;
        hiddenColor = new Color(shownColor.r, shownColor.g, shownColor.b, 0f);

        textNextDay.color = hiddenColor;
    }

    void Update() {
        if (fade > 0) {
            // fade starts at 1.5 and drops 0.02 per frame. Lerp clamps above 1, so the text stays
            // opaque for 25 frames, then fades over 50.
            textNextDay.color = Color.Lerp(hiddenColor, shownColor, fade);
            fade -= 0.02f;
        }
    }
    public void NextDay() {
        dayCounter++;
        textNextDay.text = "You lived " + dayCounter.ToString() + " days";

        fade = 1.5f;
    }
}
