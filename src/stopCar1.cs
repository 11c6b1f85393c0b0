/*
 * Stops the path-following motion and this object's Animator while a Player-tagged collider is in
 * the trigger. On exit it restarts both, with the path speed set to 1.
 */
using UnityEngine;

public class stopCar1 : MonoBehaviour {
    public GameObject path;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Player")
        {
            path.GetComponent<BansheeGz.BGSpline.Components.BGCcCursorChangeLinear>().Speed = 0;
            // Disabling the Animator holds the current pose until OnTriggerExit enables it again.
            gameObject.GetComponent<Animator>().enabled = false;
        }
    }
    void OnTriggerExit(Collider obj)
    {
        if(obj.gameObject.tag == "Player")
        {
            path.GetComponent<BansheeGz.BGSpline.Components.BGCcCursorChangeLinear>().Speed = 1;
            gameObject.GetComponent<Animator>().enabled = true;
        }
    }
}
