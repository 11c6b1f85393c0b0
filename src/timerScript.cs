/*
 * Counts down a per-level time limit once a second. Each frame it shows the remaining time as
 * minutes:seconds. When the count reaches zero, it reports failure to GameStat a single time.
 */
using UnityEngine;
using UnityEngine.UI;

public class timerScript : MonoBehaviour {
    public GameStat statScript;
    public bool flag;
    public Text timeText;
    public int time;
    int minutes;
    int seconds;
    
	// Use this for initialization
	void Start () {
        flag = true;
        // Levels 1, 3, 4 and 5 get 150 s, level 2 gets 160, levels 6 and 7 get 180, and levels 8
        // to 10 get 230. Any other levelName keeps the Inspector value.
        if(PlayerPrefs.GetString("levelName") == "1")
        {
            time = 150;
        }
        if (PlayerPrefs.GetString("levelName") == "2")
        {
            time = 160;
        }
        if (PlayerPrefs.GetString("levelName") == "3")
        {
            time = 150;
        }
        if (PlayerPrefs.GetString("levelName") == "4")
        {
            time = 150;
        }
        if (PlayerPrefs.GetString("levelName") == "5")
        {
            time = 150;
        }
        if (PlayerPrefs.GetString("levelName") == "6")
        {
            time = 180;
        }
        if (PlayerPrefs.GetString("levelName") == "7")
        {
            time = 180;
        }
        if (PlayerPrefs.GetString("levelName") == "8")
        {
            time = 230;
        }
        if (PlayerPrefs.GetString("levelName") == "9")
        {
            time = 230;
        }
        if (PlayerPrefs.GetString("levelName") == "10")
        {
            time = 230;
        }
        Invoke("countDown",0.01f);
    }
	
	// Update is called once per frame
	void Update () {
	    // Clearing flag here also makes countDown stop rescheduling itself, so time stays at 0
	    // after failure.
	    if(time == 0 && flag == true)
        {
            statScript.failed();
            flag = false;
        }

        minutes = time / 60;
        seconds = time % 60;

        // Pads single-digit seconds: 125 gives 2 and 5, shown as 2:05, while 150 shows 2:30.
        if(seconds >= 0 && seconds < 10)
        {
            timeText.text = minutes.ToString() + ":0" +seconds.ToString();
        }
        else {
            timeText.text = minutes.ToString() + ":" + seconds.ToString();
        }

    }

    void countDown()
    {
        if (flag == true)
        {
            time -= 1;
            // Each tick schedules the next, so after the first tick at 0.01 s time drops by one
            // every second while flag is true.
            Invoke("countDown", 1);
        }
    }
}
