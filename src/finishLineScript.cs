using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Completes the mission once the finish image is full. The image fills while in the finish zone
/// and resets on leaving it.
/// </summary>
public class finishLineScript : MonoBehaviour {
    public GameObject finishImage;
    public bool flag;
    public GameStat statScript;
	// Use this for initialization
	void Start () {
        flag = true;
	}
	
	// Update is called once per frame
	void Update () {
	    // The check is exact equality with 1. Unity clamps fillAmount to 1, and flag makes
	    // complete() run only once after that.
	    if(flag == true && finishImage.GetComponent<Image>().fillAmount == 1)
        {
            print("finish");
            statScript.complete();
            flag = false;
        }
	}

    void OnTriggerStay(Collider obj)
    {
        if (obj.gameObject.tag == "finishLine")
        {
            // This gain is per physics step, so about 1000 steps are needed to fill from 0.
            finishImage.GetComponent<Image>().fillAmount += 0.001f;
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.gameObject.tag == "finishLine")
        {
            // Leaving the zone throws away all progress.
            finishImage.GetComponent<Image>().fillAmount = 0;
        }
    }
}
