/*
 * Counts obsidian against a per-stage target and runs a repeating tremor timer. AddObsidian(int)
 * clamps the count at 0 and calls NextStage on reaching maxCount. NextStage subtracts the target,
 * doubles it, raises the stage and starts the "next stage" fade. The no-argument AddObsidian adds
 * 1 and arms a pending camera jolt that, 0.7 s later, takes back currAdd/5. The tremor timer
 * advances only while no such jolt is pending. SaveParametrs and LoadParametrs keep tremor state,
 * stage and maxCount in PlayerPrefs, while currCount passes through SetCountObsidian and
 * GetCountObsidian.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObsidianCounter : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and used by other scripts, such as LavaBihaviour, to reach this counter.
    /// </summary>
    public static ObsidianCounter instance;
    public Image fillObsidian;
    public Text textCountObsidian;
    public Text textStage;
    public int maxCount;
    private int currCount;
    private int countStage;
    public Text textNextStage;
    private Color shownColor;
    private Color hiddenColor;
    private float fade;
    private int addState;
    private int tremorState;
    private float pauseAdd;
    private float pauseTemblor;
    private float startPauseTemblor;
    private int currAdd;
	private bool first = true;
	private int timeMinuteCount = 12;

    public Image filleTemblor;
    // Use this for initialization
    void Awake ()
    {
        instance = this;
        countStage = 1;
        textStage.text = "Stage " + countStage.ToString();
        textCountObsidian.text = currCount.ToString() + "/" + maxCount.ToString();
        shownColor = Color.white;
        hiddenColor = new Color(shownColor.r, shownColor.g, shownColor.b, 0);
        textNextStage.color = hiddenColor;
        fillObsidian.fillAmount = (float)currCount / maxCount;
        // Runs after the defaults, so saved stage and target values override them.
        LoadParametrs();

    }

    // Update is called once per frame
    void Update ()
    {
        if (fade > 0)
        {
            // fade runs down from 2.5; the label stays fully visible until it drops below 1.
            textNextStage.color = Color.Lerp(hiddenColor, shownColor, fade);
            // Steps by frame, not by time: going from 2.5 to 0 takes 125 frames.
            fade -= 0.02f;
        }
        if (addState == 0)
        {
            if (tremorState == 0)
            {
				if (first) 
				{
					startPauseTemblor = 240;
					first = false;
				} 
				else 
				{
					// Interval schedule: the first cycle lasts 240 s, then 720, 600 and 480 s,
					// then 360 s for every later cycle.
					if (timeMinuteCount > 6) {
						startPauseTemblor = timeMinuteCount * 60;
						timeMinuteCount -= 2;
					} else {
						startPauseTemblor = 360;
					}
				}
                pauseTemblor = startPauseTemblor;
                tremorState = 1;
            }
            else if(tremorState == 1)
            {
                // A save taken at pauseTemblor = 0 with tremorState = 1 and then loaded fires the
                // tremor on the next frame.
                if(pauseTemblor < 0)
                {
                    CamJoltBihavior.instance.Jolt();
                    pauseTemblor = 0;
                    tremorState = 0;
                    filleTemblor.fillAmount = 0;
                }
                else
                {
                    pauseTemblor -= Time.deltaTime;
                    // Fill rises from 0 to 1 as the countdown runs.
                    filleTemblor.fillAmount = 1- pauseTemblor / startPauseTemblor;
                }
            }
        }
        else if(addState == 1)
        {
            if(pauseAdd > 0.7f)
            {
                CamJoltBihavior.instance.Jolt();
                // Integer division. Example: 4 deposits take back 0, and 7 take back 1.
                instance.AddObsidian(-currAdd / 5);
                addState = 0;
            }
            else
            {
                pauseAdd += Time.deltaTime;
            }
        }
    }

    public void SaveParametrs()
    {
        PlayerPrefs.SetInt("state1", tremorState);
        PlayerPrefs.SetFloat("startPauseTemblor", startPauseTemblor);
        PlayerPrefs.SetFloat("pauseTemblor", pauseTemblor);
        PlayerPrefs.SetInt("Stage", countStage);
        PlayerPrefs.SetInt("maxCount", maxCount);
        print("SaveParametrs pauseTemblor = " + pauseTemblor.ToString());
    }

    public void LoadParametrs()
    {
        // A missing key reads as 0, so a fresh game picks a new interval on the first Update.
        tremorState = PlayerPrefs.GetInt("state1");
        startPauseTemblor = PlayerPrefs.GetFloat("startPauseTemblor");
        pauseTemblor = PlayerPrefs.GetFloat("pauseTemblor");
        // Loading a save skips the initial 240 s gap.
        first = !PlayerPrefs.HasKey("state1");
        countStage = PlayerPrefs.GetInt("Stage", 1);
        // Without a save, the inspector value of maxCount is kept.
        maxCount = PlayerPrefs.GetInt("maxCount", maxCount);
        textStage.text = "Stage " + countStage.ToString();
        textCountObsidian.text = currCount.ToString() + "/" + maxCount.ToString();
        fillObsidian.fillAmount = (float)currCount / maxCount;
    }

    public void AddObsidian(int c)
    {
        currCount += c;
        if (currCount < 0)
            currCount = 0;
        // Advances at most one stage per call.
        if (currCount >= maxCount)
            NextStage();
        textCountObsidian.text = currCount.ToString() + "/" + maxCount.ToString();
        fillObsidian.fillAmount = (float)currCount / maxCount;
        
    }

    public void SetCountObsidian(int count)
    {
        print("SetContObsidian " + count.ToString());
        currCount = count;
        textCountObsidian.text = currCount.ToString() + "/" + maxCount.ToString();
        fillObsidian.fillAmount = (float)currCount / maxCount;
    }
    public int GetCountObsidian()
    {
        print("GetContObsidian " + currCount.ToString());
        return currCount;
    }

    public void AddObsidian()
    {
        addState = 1;
        AddObsidian(1);
        currAdd ++;
        pauseAdd = 0;
    }

    [ContextMenu("NextStage")]
    private void NextStage()
    {
        countStage++;
        textStage.text = "Stage " + countStage.ToString();
        // Carries any surplus over. Example: 12 of 10 becomes 2 of 20 at stage 2.
        currCount -= maxCount;
        maxCount *= 2;
        textCountObsidian.text = currCount.ToString() + "/" + maxCount.ToString();
        fillObsidian.fillAmount = (float)currCount / maxCount;
        fade = 2.5f;
        // Also cancels a pending take-back jolt.
        addState = 0;
    }
}
