/*
 * Pauses a car on a BGCurve path while a Player or Enemy collider is inside this trigger and
 * restores speed 5 on exit. The static flag lets rotateTyre stop spinning wheels at the same time.
 */
using UnityEngine;

public class stopCar : MonoBehaviour {
    public GameObject path;
    /// <summary>
    /// Static, so every stopCar instance and every reader share one value, and the most recent
    /// trigger event anywhere sets it.
    /// </summary>
    public static bool flag;
	// Use this for initialization
	void Start () {
        flag = true;
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Player" || obj.gameObject.tag == "Enemy")
        {
            path.GetComponent<BansheeGz.BGSpline.Components.BGCcCursorChangeLinear>().Speed = 0;
            flag = false;
        }
    }
    void OnTriggerExit(Collider obj)
    {
        if(obj.gameObject.tag == "Player" || obj.gameObject.tag == "Enemy")
        {
            path.GetComponent<BansheeGz.BGSpline.Components.BGCcCursorChangeLinear>().Speed = 5;
            flag = true;
        }
    }
}
