using UnityEngine;

public class buttonOff : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Start runs once per object, so reactivating it later does not hide it again.
        Invoke("turnOff", 0.7f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void turnOff()
    {
        gameObject.SetActive(false);
    }
}
