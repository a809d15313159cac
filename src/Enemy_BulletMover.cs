using UnityEngine;

public class Enemy_BulletMover : MonoBehaviour {
	//Inspektora
	public float speed;
	public int damage;
	public GameObject explosion;
	private PlayerController player;
	private Transform target;
	// Use this for initialization
	void Start () {
		//Atrast target servera startā
		target = GameObject.Find("Player").transform;
	}

	void FixedUpdate(){
		//Lode virziens
		rigidbody2D.velocity = transform.up * speed;
		//Patera hp
		if(target != null)
		{
			player = target.GetComponent<PlayerController>();
		}
	}

	//Ievelk coleiderus player un noimplode un sakaisa aprekinat thp
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "Player")
		{
			// Destroy is deferred, so the explosion and damage below still run.
			Destroy(gameObject);
			Instantiate(explosion, other.transform.position, other.transform.rotation);
			// PlayerController.Update clamps CurHP and handles death once it reaches 0.
			player.HealthManager.CurHP -= damage;
		}
		//Jebkura objekta kas nav tags Player ivelsana un destruksana
		Destroy(gameObject);

	}
}
