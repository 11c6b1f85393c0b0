/*
 * Sets how many enemies a level has from the stored levelName. Once other scripts decrement
 * totalEnemies to exactly zero, it reports the level complete to GameStat a single time.
 */
using UnityEngine;

public class enemyCounter : MonoBehaviour {

    public int totalEnemies;
    public bool flag;

    public GameStat statScript;
    // Use this for initialization
    void Start() {
        // Levels 1, 2, 3 and 6 expect 3 enemies, and levels 4, 5 and 7 to 10 expect 4. Any other
        // levelName leaves the Inspector value.
        if (PlayerPrefs.GetString("levelName") == "1")
        {
            totalEnemies = 3;
        }
        if (PlayerPrefs.GetString("levelName") == "2")
        {
            totalEnemies = 3;
        }
        if (PlayerPrefs.GetString("levelName") == "3")
        {
            totalEnemies = 3;
        }
        if (PlayerPrefs.GetString("levelName") == "4")
        {
            totalEnemies = 4;
        }
        if (PlayerPrefs.GetString("levelName") == "5")
        {
            totalEnemies = 4;
        }
        if (PlayerPrefs.GetString("levelName") == "6")
        {
            totalEnemies = 3;
        }
        if (PlayerPrefs.GetString("levelName") == "7")
        {
            totalEnemies = 4;
        }
        if (PlayerPrefs.GetString("levelName") == "8")
        {
            totalEnemies = 4;
        }
        if (PlayerPrefs.GetString("levelName") == "9")
        {
            totalEnemies = 4;
        }
        if (PlayerPrefs.GetString("levelName") == "10")
        {
            totalEnemies = 4;
        }
        
        flag = true;
	}
	
	// Update is called once per frame
	void Update () {
	    // The test is exact equality with zero, so a count that skips past zero to a negative
	    // value does not match. flag stops complete() from repeating on later frames.
	    if(totalEnemies == 0 && flag == true)
        {
            statScript.complete();
            flag = false;
        }
	}
}
