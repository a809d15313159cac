using UnityEngine;
using System.Collections;

public class EnemyAIold : MonoBehaviour {
	
	//Inspekctora
	public float speed;
	public GameObject explosion;

	//Retatikas
	private Transform target;
	public GameObject bullet;
	public float fireRate;
	public float delay;
	private bool fired;
	private float firerate_random;
	/// <summary>
	/// A WayPointsFinder on the same object handles patrol. This script only toggles its enabled
	/// flag.
	/// </summary>
	private WayPointsFinder wpf;
	public Transform source;
	private int Wall;
	[HideInInspector]
	public Vector3 player;
	//Enemy ieraudzitie
	private Vector2 PlayerDirection;
	//WayPoit priv
	private bool waypointEnabled = true;
	// Use this for initialization
	void Start () {
		Wall = 1 << 8;
		//Šaušanas delay sistēma
		InvokeRepeating("Fire", delay, Random.Range(3, fireRate));
		//Atrast target servera startā
		target = GameObject.FindGameObjectWithTag("Player").transform;
		//wpf = script finder
		// There must be a WayPointsFinder on this object, because every trigger callback and
		// FixedUpdate sets wpf.enabled.
		wpf = GetComponent<WayPointsFinder>();
	}

	/// <summary>
	/// There is no stop distance here. While engaged and not pausing after a shot, the enemy keeps
	/// moving straight at the player.
	/// </summary>
	void FixedUpdate()
	{
		//sakas vektors starp enemy un target
		//Player - Enemy---- player c d a     dx=cx-ax  dy=cy-ay
		//Uzpildot collider pilnībā ar target atrast objektu e target ((0 || != null)) un nostaitīsies pret target un sāksies šaustīties
		//Algoritmā nostaitīšanai pret objektu izmanto (Atan) ka izrekinat leņķi starp centru un ienaidnieka target
		if(!waypointEnabled && target != null){
			Vector3 diff = target.position - transform.position;
			float angle = Mathf.Atan2(diff.y,diff.x) * Mathf.Rad2Deg - 90f;
			transform.rotation = Quaternion.Euler(0,0,angle);
			//Šaut if enemy ir nostaitīts pret speletāju
			if(!fired && target != null){
				rigidbody2D.velocity = (target.transform.position - transform.position).normalized * speed;
		}
		}
		//Ja target == null enemy dzēšot šo algoritmu un enemy turpina staigat pa Waypointiem
		if(target == null){
			wpf.enabled = true;
			waypointEnabled = true;
		}
	}
	
	void Fire(){
		//Šaut if waypoineEnabled == false
		if(!waypointEnabled){
			Instantiate(bullet, source.transform.position, source.transform.rotation);
			// Each shot zeroes velocity and blocks chasing for one second through the fired flag.
			StartCoroutine(Brain());
		}
	}
	
	IEnumerator Brain(){
		//Pagaidīt 
		fired = true;
		rigidbody2D.velocity = Vector2.zero;
		yield return new WaitForSeconds(1);
		fired = false;
	}
	//Ja player ienāk enemy rādijus enemy dzēš waypointu algoritmsu un atjaunojā to tikai pēc target atjaunošanas//
	void OnTriggerStay2D(Collider2D other){
		// Engagement starts only when no layer-8 collider lies within 2 units toward the player.
		if(!Physics2D.Raycast(transform.position, PlayerDirection, 2, Wall)){
			if(other.gameObject.tag == "Player"){
				wpf.enabled = false;
				waypointEnabled = false;
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			wpf.enabled = true;
			waypointEnabled = true;
		}
	}

	void Update(){
		//Enemy coleider(enemy sprite) atrast target un save target varibalo position vektoros
		if(target != null)
		{
			// Refreshed every frame so the raycasts use the player's current direction.
			player = GameObject.FindGameObjectWithTag("Player").transform.position;
			float distanceX = player.x - transform.position.x;
			float distanceY = player.y - transform.position.y;
			PlayerDirection = new Vector2(distanceX,distanceY);
		}
	}
}
