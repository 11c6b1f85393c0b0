using UnityEngine;

public class activeEnemy : MonoBehaviour
{
	public GameObject enemy;
 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider obj)
	{
		// Only a Player-tagged collider wakes the enemy.
		if(obj.gameObject.tag=="Player")
		{
			enemy.SetActive(true);
			Destroy(gameObject.GetComponent<MapMarker>());
			// Deactivating the trigger means it fires only once.
			gameObject.SetActive(false);
		}
	}
}
