using UnityEngine;

/// <summary>
/// Spins the wheel only while the static stopCar.flag is true.
/// </summary>
public class rotateTyre : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // The flag is static and shared, so any stopCar trigger stops every tyre.
	    if(stopCar.flag == true)
        {
            gameObject.transform.Rotate(10,0,0);
        }
	}
}
