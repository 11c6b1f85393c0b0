using UnityEngine;

/// <summary>
/// Hides the player controls and enables the objective script after 12 seconds.
/// </summary>
public class onObjectiveScript : MonoBehaviour {
    public objectiveScript objScr;
    public GameObject tps;
	// Use this for initialization
	void Start () {
        Invoke("enableObjective",12);
        tps.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void enableObjective()
    {
        objScr.enabled = true;
    }
}
