/*
 * Collectible star: on player contact it removes itself, spawns the Explosion and blueflag prefabs
 * where it stood and plays star_obtain.
 */
using UnityEngine;

public class star_script : MonoBehaviour {

	public GameObject Explosion;
	public GameObject blueflag;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "Player") {
			// Destroy takes effect at the end of the frame, so transform.position is still valid
			// for the spawns below.
			Destroy(gameObject);
			Instantiate(Explosion, transform.position, Quaternion.identity);
			Instantiate(blueflag, transform.position, Quaternion.identity);
			GameObject.Find("BG_Sound").GetComponent<sound_bank>().star_obtain.Play();
		}
	}
}
