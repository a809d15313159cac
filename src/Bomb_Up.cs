using UnityEngine;

public class Bomb_Up : MonoBehaviour {

	Transform target;
	PlayerController player;

	public int Amount;

	// Use this for initialization
	void Start () {
		target = GameObject.Find("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Re-reads PlayerController every frame from the "Player" object found in Start.
		if(target != null)
			player = target.GetComponent<PlayerController>();
	}
	void OnCollisionEnter2D(Collision2D other) {
		if(other.gameObject.tag == "Player") {
			// Destroy is deferred, so Amount is still added to Bomb this frame.
			Destroy(gameObject);
			player.ItemManager.Bomb+=Amount;
		}
	}
}
