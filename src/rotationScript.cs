using UnityEngine;

/// <summary>
/// Rotates 10 degrees a frame around the Y axis, so the speed depends on frame rate.
/// </summary>
public class rotationScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
       gameObject.transform.Rotate(0,10,0);       
    }
}
