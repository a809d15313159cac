/*
 * Turret enemy that stays in place, turns to face the object tagged Player while that object is
 * inside its trigger, and fires from a repeating Fire call only while the player is detected.
 * Update destroys it once health reaches zero and spawns one random entry of Drops.
 */
using UnityEngine;

[System.Serializable]
public class WeaponM{
	public GameObject bullet;
	public float fireRate;
	public float delay;
	[HideInInspector]
	public bool fired;
	public Transform source;
	public GameObject[] Drops;

}
public class EnemyAI_Turret : MonoBehaviour {
	//Inspekctora
	public int health;
	public GameObject explosion;
	//Retatikas
	//WeaponManager
	public WeaponM WeaponManager;
	//Vajadzigie kartoties
	private Transform target;
	private bool PlayerDetect;
	// Use this for initialization
	void Start () {
		//Šaušanas delay sistēma
		InvokeRepeating("Fire", WeaponManager.delay, Random.Range(3, WeaponManager.fireRate));
		//Atrast target servera startā
		target = GameObject.FindGameObjectWithTag("Player").transform;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(health <= 0)
		{
			health = 0;
			Destroy(this.gameObject);
			if(WeaponManager.Drops.Length > 0)
			{
				GameObject toDrop = WeaponManager.Drops[Random.Range(0, WeaponManager.Drops.Length)]; //take a random item from the array
				Instantiate (toDrop, transform.position, Quaternion.identity);
			}

		}
	}

	void Fire(){
		// PlayerDetect is set by OnTriggerStay2D and cleared by OnTriggerExit2D, so shots happen
		// only while the player stays in range.
		if(PlayerDetect && target != null){
			Instantiate(WeaponManager.bullet, WeaponManager.source.transform.position, WeaponManager.source.transform.rotation);
		}
	}

	void OnTriggerStay2D(Collider2D other){
			if(other.gameObject.tag == "Player")
			{
				PlayerDetect = true;
			if(target != null)
			{
				Vector3 diff = target.position - transform.position;
				// Atan2 measures from the +x axis and the -90 turns the local up axis toward the
				// player; a player straight to the right gives 0 - 90 = -90 degrees.
				float angle = Mathf.Atan2(diff.y,diff.x) * Mathf.Rad2Deg - 90f;
				transform.rotation = Quaternion.Euler(0,0,angle);
			}
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			PlayerDetect = false;
			transform.rotation = Quaternion.identity;
		}
	}
}
