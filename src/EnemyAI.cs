using UnityEngine;
using System.Collections;

//WayPoint sistem
[System.Serializable]
public class WayPoint 
{
	[HideInInspector]
	public int _targetWaypoint;
	[HideInInspector]
	public Transform _waypoints;
	/// <summary>
	/// Waypoints are the children of this object, visited in child order and looping back to the
	/// first after the last.
	/// </summary>
	public GameObject WaypointParent;
}

[System.Serializable]
public class Weapon{
	public GameObject bullet;
	/// <summary>
	/// Upper bound for the fire interval. Start picks one interval between 3 and this value, and it
	/// then stays fixed for the object's lifetime.
	/// </summary>
	public float fireRate;
	/// <summary>
	/// Seconds before the first Fire call.
	/// </summary>
	public float delay;
	[HideInInspector]
	public bool fired;
	public Transform source;
	public GameObject[] Drops;
}

public class EnemyAI : MonoBehaviour {
	//Inspektora
	public float speed;
	public int health;
	public GameObject explosion;
	public float distance2follow;
	//Vajadzīgie sistēmas kārtoties
	private Transform target;
	/// <summary>
	/// Bit mask for layer 8 only, set in Start. Every raycast toward the player checks against just
	/// this layer.
	/// </summary>
	private int Wall;
	private Vector3 player;
	private Vector2 PlayerDirection;
	//WayPoit private
	private bool waypointEnabled = true;
	//Sistēmas
	public WayPoint WayPointManager;
	public Weapon WeaponManager;
	private Animator anim;
	public int raycastmeters = 1;
	
	// Use this for initialization
	void Start () {
		//Animācija
		anim = GetComponent<Animator>();
		//WayPoint sistēma
		WayPointManager._waypoints = WayPointManager.WaypointParent.transform;
		//Wall = mask
		Wall = 1 << 8;
		//Šaušanas delay sistēma
		InvokeRepeating("Fire", WeaponManager.delay, Random.Range(3, WeaponManager.fireRate));
		//Atrast target servera startā
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	/// <summary>
	/// Patrols while waypointEnabled is set. Otherwise the enemy faces the player and closes in
	/// until it is within distance2follow. It moves only when it is not pausing after a shot and no
	/// layer-8 collider lies within 10 units toward the player.
	/// </summary>
	void FixedUpdate()
	{
		if (target != null)
		{
			float distance = Vector3.Distance (target.position, transform.position);
			// Enemy ir WayPointsFinder scrips kas dzēšot skriptu strādā pēc WayPointa algoritma bez target (waypointEnabled = false)
			if(waypointEnabled){
				handleWalkWaypoints();
			}
			//Uzpildot collider pilnībā ar target atrast objektu e target ((0 || != null)) un nostaitīsies pret target un sāksies šaustīties
			//Algoritmā nostaitīšanai pret objektu izmanto (Atan) ka izrekinat leņķi starp centru un ienaidnieka target
			if(!waypointEnabled && target != null){
				Vector3 diff = target.position - transform.position;
				// Atan2 measures the angle from +x, and subtracting 90 turns the sprite's up axis
				// to the target. For example, a target straight above gives 90 - 90 = 0.
				float angle = Mathf.Atan2(diff.y,diff.x) * Mathf.Rad2Deg - 90f;
				transform.rotation = Quaternion.Euler(0,0,angle);
				//Enemy pasākas no target lai nāk tuvak un sakas šaust un pieķeram pie target
				// waypointEnabled = false un enemy nesakas šaust
				//Savukart distance2follow izvēlas attālumā cik tuvu ienaidniecī nāks pie speletāja
				if(!WeaponManager.fired && target != null && !Physics2D.Raycast(transform.position, PlayerDirection, 10, Wall)){					
					// Outside distance2follow the enemy moves straight at the player. Inside it,
					// the enemy stops but keeps facing and firing.
					if(distance > distance2follow)
					{
						rigidbody2D.velocity = (target.transform.position - transform.position).normalized * speed;
						anim.SetBool("Moving", true);}
					//Šaustīties sak kad ienaidnieks pietiks klāt līdz aprēktinatam attalumam
					if(distance <= distance2follow)
						//Pret spēljeu var šaust ar recokšaniem!!!
						{rigidbody2D.velocity = Vector2.zero;
						 anim.SetBool("Moving", false);
					}
				}
			}
		}
		//ja target == null waypointEnabled = true un atjaunojās waypointi
		else{
			waypointEnabled = true;
			handleWalkWaypoints();
		}
	}
	
	/// <summary>
	/// Called repeatedly from Start. It shoots only while engaged, then Brain halts movement for a
	/// second.
	/// </summary>
	void Fire(){
		//Šaut if waypoineEnabled == false
		if(!waypointEnabled){
			Instantiate(WeaponManager.bullet, WeaponManager.source.transform.position, WeaponManager.source.transform.rotation);
			StartCoroutine(Brain());
		}
	}
	
	/// <summary>
	/// FixedUpdate skips steering while fired is true, so the enemy stands still for one second
	/// after each shot.
	/// </summary>
	IEnumerator Brain(){
		//Pagaidīt 
		WeaponManager.fired = true;
		rigidbody2D.velocity = Vector2.zero;
		anim.SetBool("Moving", false);
		yield return new WaitForSeconds(1);
		WeaponManager.fired = false;
	}

	//WayPoint algoritms
	void handleWalkWaypoints(){
		// _targetWaypoint indexes the children of WaypointParent and wraps to 0 after the last
		// child.
		Transform target = WayPointManager._waypoints.GetChild(WayPointManager._targetWaypoint);
		Vector3 moveDir = target.position - transform.position;
		Vector3 normalizedMoveDir = Vector3.Normalize(moveDir);
		float targetDistance = moveDir.magnitude;
		float angle = Mathf.Atan2(moveDir.y,moveDir.x) * Mathf.Rad2Deg - 90f;
		transform.rotation = Quaternion.Euler(0,0,angle);
		
		// A waypoint within 0.1 units counts as reached. No new velocity is set in that step.
		if(targetDistance < .1)
		{
			if(WayPointManager._targetWaypoint + 1 < WayPointManager._waypoints.childCount)
				WayPointManager._targetWaypoint++;
			else
				WayPointManager._targetWaypoint = 0;
		}
		else
		{
			rigidbody2D.velocity = new Vector2(normalizedMoveDir.x,normalizedMoveDir.y).normalized * speed;
			anim.SetBool("Moving", true);
		}
	}

	//Ja player ienāk enemy rādijus enemy dzēš waypointu algoritmsu un atjaunojā to tikai pēc target atjaunošanas//
	void OnTriggerStay2D(Collider2D other){
		// Engagement starts only when no layer-8 collider lies within 2 units along the direction
		// to the player.
		if(!Physics2D.Raycast(transform.position, PlayerDirection, 2, Wall)){
			if(other.gameObject.tag == "Player"){
				waypointEnabled = false;
			}
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			waypointEnabled = true;
		}
	}
	
	/// <summary>
	/// A layer-8 hit within 2 units toward the player returns the enemy to patrol every frame. This
	/// overrides OnTriggerStay2D.
	/// </summary>
	void Update(){
		//Nesteidzigs talak atjaunosa waypoint algoritmu
		if(Physics2D.Raycast(transform.position, PlayerDirection, 2, Wall)){
			waypointEnabled = true;
		}
		//Enemy coleider(enemy sprite) atrast target un save target varibalo position vektoros
		//Player - Enemy---- player c d a     dx=cx-ax  dy=cy-ay
		if(health <= 0)
		{
			// Destroy takes effect after this frame, so transform.position is still valid for the
			// drop.
			health = 0;
			Destroy(this.gameObject);
			if(WeaponManager.Drops.Length > 0)
			{
				// The int overload of Random.Range excludes the upper bound, so any index from 0
				// to Length - 1 can be picked.
				GameObject toDrop = WeaponManager.Drops[Random.Range(0, WeaponManager.Drops.Length)]; //take a random item from the array
				Instantiate (toDrop, transform.position, Quaternion.identity);
			}
		}
		if(target != null)
		{
			player = GameObject.FindGameObjectWithTag("Player").transform.position;
			float distanceX = player.x - transform.position.x;
			float distanceY = player.y - transform.position.y;
			// This vector is not normalized. Raycast uses only its direction, and the distance
			// argument limits the cast.
			PlayerDirection = new Vector2(distanceX,distanceY);
		}
	}
}
