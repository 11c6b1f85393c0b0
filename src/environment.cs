using UnityEngine;

/// <summary>
/// Spawns a copy of the assigned environment prefab at the prefab's own position and rotation.
/// </summary>
public class environment : MonoBehaviour
{
    public GameObject envir;
    // Use this for initialization

    void Start()
    {
        Instantiate(envir, envir.transform.position, envir.transform.rotation);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
