using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts remainingTime down once per second. It does not update timeText and does not stop at
/// zero.
/// </summary>
public class timeScript : MonoBehaviour {

    public int totalTime;
    public Text timeText;

    private int remainingTime;
	// Use this for initialization
	void Start () {
        remainingTime = totalTime;
        Invoke("timeFun",0.01f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void timeFun()
    {
        // The next call is scheduled first, so the tick repeats every second.
        Invoke("timeFun", 1);
        print(remainingTime);
        remainingTime -= 1;
    }
}
