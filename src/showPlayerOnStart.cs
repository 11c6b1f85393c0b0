/*
 * Places and shows the character the player chose. In Awake, for levels 2, 3, 4, 5, 7, 8 and 9,
 * all three character objects are moved to one level-specific local position. Then whichever of
 * spider, super or hulk matches the stored player string is activated.
 */
using UnityEngine;
using Invector.CharacterController;

public class showPlayerOnStart : MonoBehaviour
{
    /// <summary>
    /// All three must be assigned, because each positioned level writes to every one of them,
    /// whichever character was chosen.
    /// </summary>
    public GameObject spider;
    public GameObject super;
    public GameObject hulk;
    void Awake()
    {
        // Levels 1, 6 and 10 set no position, so the characters keep their scene placement there.
        if (PlayerPrefs.GetString("levelName") == "2")
        {
            
            float x = -86.76f;
            float y = -0.46f;
            float z = -343.82f;
            // These are localPosition values, relative to each object's parent transform, not
            // world coordinates.
            spider.transform.localPosition = new Vector3(x, y, z);
            super.transform.localPosition = new Vector3(x, y, z);
            hulk.transform.localPosition = new Vector3(x, y, z);
        }
        if (PlayerPrefs.GetString("levelName") == "3")
        {
            float x = -63.54f;
            float y = 1.9f;
            float z = -340.89f;
            spider.transform.localPosition = new Vector3(x, y, z);
            super.transform.localPosition = new Vector3(x, y, z);
            hulk.transform.localPosition = new Vector3(x, y, z);
        }
        if (PlayerPrefs.GetString("levelName") == "4")
        {
            float x = -40.78f;
            float y = -0.53f;
            float z = -346.0442f;
            spider.transform.localPosition = new Vector3(x, y, z);
            super.transform.localPosition = new Vector3(x, y, z);
            hulk.transform.localPosition = new Vector3(x, y, z);
        }
        if (PlayerPrefs.GetString("levelName") == "5")
        {
            
            // Same point as level 2; levels 3 and 7 also share one point.
            float x = -86.76f;
            float y = -0.46f;
            float z = -343.82f;
            spider.transform.localPosition = new Vector3(x, y, z);
            super.transform.localPosition = new Vector3(x, y, z);
            hulk.transform.localPosition = new Vector3(x, y, z);
        }
        
        if (PlayerPrefs.GetString("levelName") == "7")
        {
            float x = -63.54f;
            float y = 1.9f;
            float z = -340.89f;
            spider.transform.localPosition = new Vector3(x, y, z);
            super.transform.localPosition = new Vector3(x, y, z);
            hulk.transform.localPosition = new Vector3(x, y, z);
        }
        if (PlayerPrefs.GetString("levelName") == "8")
        {
            float x = -15.44f;
            float y = 2.169f;
            float z = -284.4f;
            spider.transform.localPosition = new Vector3(x, y, z);
            super.transform.localPosition = new Vector3(x, y, z);
            hulk.transform.localPosition = new Vector3(x, y, z);
        }
        if (PlayerPrefs.GetString("levelName") == "9")
        {
            float x = -31.2f;
            float y = -0.51f;
            float z = -355f;
            spider.transform.localPosition = new Vector3(x, y, z);
            super.transform.localPosition = new Vector3(x, y, z);
            hulk.transform.localPosition = new Vector3(x, y, z);
        }

        // A player value other than "spider", "super" or "hulk" activates no character.
        if (PlayerPrefs.GetString("player") == "spider")
        {
            spider.SetActive(true);
        }
        if (PlayerPrefs.GetString("player") == "super")
        {
            super.SetActive(true);
        }
        if (PlayerPrefs.GetString("player") == "hulk")
        {
            hulk.SetActive(true);
        }
    }
    void Start()
    {
        
    }
    
    void Update()
    {
        
    }
}
