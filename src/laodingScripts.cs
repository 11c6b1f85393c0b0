using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a loading bar, then opens the main menu after 5 seconds.
/// </summary>
public class laodingScripts : MonoBehaviour
{
    public GameObject loading;

    // Use this for initialization
    void Start()
    {
        Invoke("openMainMenu", 5);
    }

    // Update is called once per frame
    void Update()
    {
        // The gain is per frame, so the fill speed depends on frame rate. At 60 fps, 5 s adds
        // 0.75.
        loading.GetComponent<Image>().fillAmount += 0.0025f;
    }

    void openMainMenu()
    {
        Application.LoadLevel("Main Menu");
    }
}
