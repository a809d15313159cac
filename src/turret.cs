/*
 * Turret that aims at the tagged Player while the player is inside its trigger and no collider in
 * the Wall mask lies within raycastmeters along the line to them. In that case it rotates toward
 * the player and fires Projectile from muzzle every fireRate seconds; otherwise it eases back to a
 * rest rotation. The trigger callbacks set and clear target.
 */
using UnityEngine;

public class turret : MonoBehaviour {

	public GameObject Projectile;
	public Transform target;
	public Transform muzzle;
	public float turnSpeed = 5.0f;
	public float fireRate;
	public float errorAmount = .001f;

	public float raycastmeters=1;



	private float nextFire;
	private Vector3 oldpos;
	private float nextMoveTime;
	private Quaternion desiredRotation;
	private float aimError;
	private int Wall;
	private Vector3 player;
	private Vector2 PlayerDirection;
	private bool fire;

	// Use this for initialization
	void Start () {
		oldpos=transform.position;
		// Used as the layer mask for Physics2D.Raycast, so only colliders on layers in this mask
		// block the line of sight.
		Wall=256;
	}

	// Update is called once per frame
	void Update () {
		if (target)
			player=GameObject.FindGameObjectWithTag("Player").transform.position;
		
		PlayerDirection=new Vector2(player.x-transform.position.x,player.y-transform.position.y);
		
		if (target && !Physics2D.Raycast(transform.position, PlayerDirection,raycastmeters, Wall)){
			
			
			
			//only if he has waited long enough
			if(Time.time > -(nextMoveTime)){
				
				//aim turret toward player
				CalculateAimPosition(target.position);
				transform.rotation = Quaternion.Lerp(transform.rotation, desiredRotation,
				                                     Time.deltaTime * turnSpeed);
			}
			fire=true;
			FireProjectile();
		}
		
		
		if ((target == null ||Physics2D.Raycast(transform.position, PlayerDirection,raycastmeters, Wall))){
			fire=false;
			//turn back to original position
			Vector3 pointintoDirection= oldpos - transform.position;
			// Atan2 measures from +x, so subtracting 90 points the turret's up axis along the
			// vector; while the turret sits at oldpos the vector is zero, Atan2 gives 0 and the
			// rest angle is -90.
			float angleAddition = Mathf.Atan2(pointintoDirection.y, pointintoDirection.x) * Mathf.Rad2Deg - 90;
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, angleAddition),
			                                     Time.deltaTime * turnSpeed);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "Player") {
			// The first shot comes fireRate seconds after the player enters, not at once.
			nextFire = Time.time + fireRate;
		}
	}
	
	void OnTriggerStay2D(Collider2D other) {
		if(other.gameObject.tag == "Player") {
			target = other.gameObject.transform;
		}
	}
	
	void OnTriggerExit2D(Collider2D other) {
		Debug.Log ("player exit");
		if(other.gameObject.transform == target) {
			target = null;
		}
	}
	
	void CalculateAimPosition(Vector3 targetPos){
		Vector3 pointintoDirection= target.position - transform.position;
		// Example: a player directly to the right gives Atan2 0 and an angle of -90, turning the
		// up axis to face right.
		float angleAddition = Mathf.Atan2(pointintoDirection.y, pointintoDirection.x) * Mathf.Rad2Deg - 90;
		desiredRotation = Quaternion.Euler(0, 0, angleAddition);
		
		
		
	}
	// fire
	void FireProjectile(){
		if(fire){
			if(Time.time > nextFire){
				nextFire = Time.time + fireRate;
				
				
				Instantiate(Projectile, muzzle.position, muzzle.rotation);
			}
		}
	}
}
