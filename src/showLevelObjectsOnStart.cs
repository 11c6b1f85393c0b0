/*
 * Activates, in Awake, the level object and its video object for the stored levelName "1" to "10".
 * Objects for the other levels keep their scene state, and an unknown or empty levelName activates
 * nothing.
 */
using UnityEngine;
using Invector.CharacterController;

public class showLevelObjectsOnStart : MonoBehaviour {
    /// <summary>
    /// Each levelN field pairs with levelNVideo. Both must be assigned for any level that is
    /// played, since SetActive on an unassigned field throws.
    /// </summary>
    public GameObject level1;
    public GameObject level2;
    public GameObject level3;
    public GameObject level4;
    public GameObject level5;
    public GameObject level6;
    public GameObject level7;
    public GameObject level8;
    public GameObject level9;
    public GameObject level10;

    public GameObject level1Video;
    public GameObject level2Video;
    public GameObject level3Video;
    public GameObject level4Video;
    public GameObject level5Video;
    public GameObject level6Video;
    public GameObject level7Video;
    public GameObject level8Video;
    public GameObject level9Video;
    public GameObject level10Video;

    /// <summary>
    /// Awake is used so the chosen level content is active before Start runs on this object.
    /// Activating the objects here also runs their own Awake and OnEnable.
    /// </summary>
    void Awake()
    {
        // The checks are separate ifs, but levelName holds one value, so at most one pair is
        // activated.
        if (PlayerPrefs.GetString("levelName") == "1")
        {
            level1.SetActive(true);
            level1Video.SetActive(true);
        }
        if (PlayerPrefs.GetString("levelName") == "2")
        {
            level2.SetActive(true);
            level2Video.SetActive(true);
        }
        if (PlayerPrefs.GetString("levelName") == "3")
        {
            level3.SetActive(true);
            level3Video.SetActive(true);
        }
        if (PlayerPrefs.GetString("levelName") == "4")
        {
            level4.SetActive(true);
            level4Video.SetActive(true);
        }
        if (PlayerPrefs.GetString("levelName") == "5")
        {
            level5.SetActive(true);
            level5Video.SetActive(true);
        }
        if (PlayerPrefs.GetString("levelName") == "6")
        {
            level6.SetActive(true);
            level6Video.SetActive(true);
        }
        if (PlayerPrefs.GetString("levelName") == "7")
        {
            level7.SetActive(true);
            level7Video.SetActive(true);
        }
        if (PlayerPrefs.GetString("levelName") == "8")
        {
            level8.SetActive(true);
            level8Video.SetActive(true);
        }
        if (PlayerPrefs.GetString("levelName") == "9")
        {
            level9.SetActive(true);
            level9Video.SetActive(true);
        }
        if (PlayerPrefs.GetString("levelName") == "10")
        {
            level10.SetActive(true);
            level10Video.SetActive(true);
        }
    }

    void Start()
    {

    }
    
    void Update()
    {

    }
}
