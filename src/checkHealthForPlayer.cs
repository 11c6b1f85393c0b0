using UnityEngine;
using Invector.CharacterController;

/// <summary>
/// Watches this object's health each frame and reports a failed mission the first time it reaches
/// zero or below.
/// </summary>
public class checkHealthForPlayer : MonoBehaviour {
    public bool flag;
    public GameStat statScript;
	// Use this for initialization
	void Start () {
        flag = true;
	}
	
	// Update is called once per frame
	void Update () {
	    if(flag == true && gameObject.GetComponent<vCharacter>().currentHealth <= 0)
        {
            print("Failed");
            statScript.failed();
            // Cleared so failed() runs only once, even while health stays at or below zero.
            flag = false;
        }
    }
}
