/*
 * Shows recent loot messages as lines of text that expire after a while. Each LootMessage holds
 * its text and its remaining seconds. AddText appends a message with baseTime and refreshes at
 * once. SlowUpdate runs from Start every slowUpdateRate seconds. It ages each message, writes the
 * survivors one per line into the child Text, and hides the object when none remain.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class LootMessage
{
    public string text;
    public float time;
    public LootMessage()
    {

    }

    public LootMessage(string txt, float tm)
    {
        text = txt;
        time = tm;
    }
}

public class LootJournal : MonoBehaviour
{
    private List<LootMessage> _messages;
    public List<LootMessage> messages
    {
        get
        {
            if (_messages == null)
            {
                _messages = new List<LootMessage>();
            }
            return _messages;
        }
    }

    private Text _text;
    public Text text
    {
        get
        {
            if (_text == null)
            {
                _text = GetComponentInChildren<Text>();
            }
            return _text;
        }
    }

    public float baseTime = 5;
    public float slowUpdateRate = 1;
    // Use this for initialization
    void Start () 
    {
        // Messages added before Start are discarded.
        if (messages.Count > 0) messages.Clear();
        foreach (var message in messages)
        {
            message.time = baseTime;
        }
        InvokeRepeating("SlowUpdate", slowUpdateRate, slowUpdateRate);
    }

    // Update is called once per second
    void SlowUpdate ()
    {
        // While inactive nothing ages, so stored messages keep their time.
        if (gameObject.activeInHierarchy)
        {
            StringBuilder sb = new StringBuilder();
            for(int i=0;i<messages.Count;i++)
            {
                // Example: with baseTime 5 and rate 1, AddText's own call leaves 4, and the
                // message is dropped on the fourth timed tick after that.
                messages[i].time -= slowUpdateRate;
                if (messages[i].time > 0)
                {
                    sb.AppendLine(messages[i].text);
                }
                else
                {
                    // Stepping i back keeps the next message from being skipped after the removal.
                    messages.RemoveAt(i);
                    i--;
                }
            }
            if (messages.Count > 0)
            {
                text.text = sb.ToString();
            }
            else
            {
                Hide();
            }
        }
    }
    
    public void Hide()
    {
        messages.Clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// With on set to false, the message is stored but not shown or aged until the object is active
    /// again.
    /// </summary>
    public void AddText(string str, bool on)
    {
        gameObject.SetActive(on);
        AddText(str);
    }

    public void AddText(string str)
    {
        messages.Add(new LootMessage(str, baseTime));    
        SlowUpdate();
    }
}
