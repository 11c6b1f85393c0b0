/*
 * Watches this enemy's vCharacter health each frame. The first time health is zero or below, it
 * removes any MapMarker, decrements the shared enemyCounter total and spawns the deathSound
 * object.
 */
using UnityEngine;
using Invector.CharacterController;

public class decreaseCounter : MonoBehaviour {
    public enemyCounter counterScr;
    public bool flag;
    public GameObject deathSound;
	// Use this for initialization
	void Start () {
        flag = true;
	}
	
	// Update is called once per frame
	void Update () {
	    if(flag == true && gameObject.GetComponent<vCharacter>().currentHealth <= 0)
        {
            if(gameObject.GetComponent<MapMarker>() != null)
            {
                Destroy(gameObject.GetComponent<MapMarker>());
            }
            counterScr.totalEnemies--;
            Instantiate(deathSound);
            // Without this, every later frame at zero health would decrement totalEnemies again.
            flag = false;
        }
    }
}
