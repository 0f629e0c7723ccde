using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Obsidian progress bar with doubling stage targets and a repeating tremor timer.
/// </summary>
public class ObsidianCounter : MonoBehaviour
{
    public static ObsidianCounter instance;
    public Image fillObsidian;
    public Text textCountObsidian;
    public Text textStage;
    public int maxCount;
    private int currCont;
    private int countStage;
    public Text textNextStage;
    private Color col1;
    private Color col2;
    private float k;
    private int state;
    private int state1;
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
        textCountObsidian.text = currCont.ToString() + "/" + maxCount.ToString();
        col1 = Color.white;
        // Transparent white, used as the hidden state of the next-stage text.
        col2 = new Color(col1.r, col1.g, col1.b, 0);
        textNextStage.color = col2;
        fillObsidian.fillAmount = (float)currCont / maxCount;
        // Saved values replace the defaults set above, including maxCount and the stage.
        LoadParametrs();

    }

    // Update is called once per frame
    void Update ()
    {
        if (k > 0)
        {
            // The label fades from k = 2.5 down, fully visible until k drops below 1.
            textNextStage.color = Color.Lerp(col2, col1, k);
            k -= 0.02f;
        }
        if (state == 0)
        {
            if (state1 == 0)
            {
				// First tremor waits 240 s; later gaps start at 720 s, shrink by 120 s to 480 s,
				// then stay at 360 s.
				if (first) 
				{
					startPauseTemblor = 240;
					first = false;
				} 
				else 
				{
					if (timeMinuteCount > 6) {
						startPauseTemblor = timeMinuteCount * 60;
						timeMinuteCount -= 2;
					} else {
						startPauseTemblor = 360;
					}
				}
                pauseTemblor = startPauseTemblor;
                state1 = 1;
            }
            else if(state1 == 1)
            {
                // A save taken at pauseTemblor = 0 with state1 = 1 and then loaded fires the
                // tremor on the next frame.
                if(pauseTemblor < 0)
                {
                    CamJoltBihavior.instance.Jolt();
                    pauseTemblor = 0;
                    state1 = 0;
                    filleTemblor.fillAmount = 0;
                }
                else
                {
                    pauseTemblor -= Time.deltaTime;
                    filleTemblor.fillAmount = 1- pauseTemblor / startPauseTemblor;
                }
            }
        }
        else if(state == 1)
        {
            // Once no obsidian is added for 0.7 s, a jolt takes back a fifth of the total ever
            // added; 7 adds take 1.
            if(pauseAdd > 0.7f)
            {
                CamJoltBihavior.instance.Jolt();
                instance.AddObsidian(-currAdd / 5);
                state = 0;
            }
            else
            {
                pauseAdd += Time.deltaTime;
            }
        }
    }

    public void SaveParametrs()
    {
        PlayerPrefs.SetInt("state1", state1);
        PlayerPrefs.SetFloat("startPauseTemblor", startPauseTemblor);
        PlayerPrefs.SetFloat("pauseTemblor", pauseTemblor);
        PlayerPrefs.SetInt("Stage", countStage);
        PlayerPrefs.SetInt("maxCount", maxCount);
        print("SaveParametrs pauseTemblor = " + pauseTemblor.ToString());
    }

    public void LoadParametrs()
    {
        state1 = PlayerPrefs.GetInt("state1");
        startPauseTemblor = PlayerPrefs.GetFloat("startPauseTemblor");
        pauseTemblor = PlayerPrefs.GetFloat("pauseTemblor");
        // Loading a save skips the initial 240 s gap.
        first = !PlayerPrefs.HasKey("state1");
        countStage = PlayerPrefs.GetInt("Stage", 1);
        maxCount = PlayerPrefs.GetInt("maxCount", maxCount);
        textStage.text = "Stage " + countStage.ToString();
        textCountObsidian.text = currCont.ToString() + "/" + maxCount.ToString();
        fillObsidian.fillAmount = (float)currCont / maxCount;
    }

    public void AddObsidian(int c)
    {
        currCont += c;
        if (currCont < 0)
            currCont = 0;
        // A single check means one call can raise the stage only once even if the surplus still
        // exceeds the new target.
        if (currCont >= maxCount)
            NextStage();
        textCountObsidian.text = currCont.ToString() + "/" + maxCount.ToString();
        fillObsidian.fillAmount = (float)currCont / maxCount;
        
    }

    public void SetCountObsidian(int count)
    {
        print("SetContObsidian " + count.ToString());
        currCont = count;
        textCountObsidian.text = currCont.ToString() + "/" + maxCount.ToString();
        fillObsidian.fillAmount = (float)currCont / maxCount;
    }
    public int GetCountObsidian()
    {
        print("GetContObsidian " + currCont.ToString());
        return currCont;
    }

    public void AddObsidian()
    {
        state = 1;
        AddObsidian(1);
        currAdd ++;
        pauseAdd = 0;
    }

    [ContextMenu("NextStage")]
    private void NextStage()
    {
        countStage++;
        textStage.text = "Stage " + countStage.ToString();
        currCont -= maxCount;
        // Targets double: 10, 20, 40 and so on.
        maxCount *= 2;
        textCountObsidian.text = currCont.ToString() + "/" + maxCount.ToString();
        fillObsidian.fillAmount = (float)currCont / maxCount;
        k = 2.5f;
        // Stops a pending jolt penalty after a stage-up.
        state = 0;
    }
}
