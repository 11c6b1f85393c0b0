using UnityEngine;
using Invector.CharacterController;

public class killEnemyByFire : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Fire kills an Enemy outright by setting its health to zero. decreaseCounter then counts the
    /// death.
    /// </summary>
    void OnTriggerEnter(Collider obj)
    {
        if(obj.gameObject.tag == "Enemy")
        {
            print("Enemy is killed by fire");
            obj.gameObject.GetComponent<vCharacter>().currentHealth = 0;
        }
    }
}
