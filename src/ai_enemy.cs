/*
 * Drives a 2D enemy that patrols waypoints until a Player-tagged object stays inside its trigger,
 * then turns toward it, follows until within distance2follow, and shoots while no Wall-mask
 * raycast blocks the line to the player. waypoint_enabled picks the mode: Update patrols or aims,
 * FixedUpdate moves in chase mode, and the trigger callbacks switch between them.
 */
using UnityEngine;

public class ai_enemy : MonoBehaviour
{
    public float speed;
    public float turnSpeed = 5.0f;
	public GameObject  Projectile;
	public Transform target;
	public Transform muzzle;
	public float fireRate;
	public float errorAmount = 0.001f;
	private float nextFire;
	private Vector3 oldpos;
	private float nextMoveTime;
	private Quaternion desiredRotation;
	private float aimError;
	public int raycastmeters = 1;
	private int Wall;
	private Vector3 player;
	private Vector2 PlayerDirection;
	private bool fire;
    public float distance2follow;

    [HideInInspector]
    public bool waypoint_enabled = true;
    public WayPoint WayPointManager;
    public bool enable_waypont = true;
	// Use this for initialization
	void Start () 
	{
        // Caches the waypoint parent so handleWalkWaypoints can fetch children by index;
        // WayPointManager must be assigned before Start runs.
        WayPointManager._waypoints = WayPointManager.WaypointParent.transform;
		// Layer mask given to both raycasts in Update; only colliders on layers in this mask block
		// the shot.
		Wall = 256;
	}

	void FixedUpdate()
	{

        if (waypoint_enabled == false && target != null)
        {
            float distance = Vector3.Distance(target.position, transform.position);
            if (distance > distance2follow)
            {
                // Moves the transform directly at speed units per second; once within
                // distance2follow the rigidbody velocity is zeroed so leftover patrol velocity
                // stops.
                transform.position = Vector3.MoveTowards(transform.position, target.position, Time.deltaTime * speed);
            }
            if (distance <= distance2follow)
                rigidbody2D.velocity = Vector2.zero;
        }
       
	}

	
	// Update is called once per frame
	void Update () 
	{
        if (waypoint_enabled == true)
            handleWalkWaypoints();
        if (waypoint_enabled == false)
        {

            // raycasting: wall detection
            if (target != null)
                player = GameObject.FindGameObjectWithTag("Player").transform.position;
            float distanceX = player.x - transform.position.x;
            float distanceY = player.y - transform.position.y;
            // Not normalized; the raycast only takes its direction and checks raycastmeters units
            // along it.
            PlayerDirection = new Vector2(distanceX, distanceY);
            //wall
            if (target != null && !Physics2D.Raycast(transform.position, PlayerDirection, raycastmeters, Wall))
            {
                if (Time.time > -nextMoveTime)
                {
                    CalculateAimPosition(target.position);
                    transform.rotation = Quaternion.Lerp(transform.rotation, desiredRotation, Time.deltaTime * turnSpeed);
                }
                // fire is set just before the call, so projectiles spawn only while the line is
                // clear, at most once per fireRate seconds.
                fire = true;
                FireProjectile();
            }
            if (target == null || Physics2D.Raycast(transform.position, PlayerDirection, raycastmeters, Wall))
            {
                fire = false;
                Vector3 delta = oldpos - transform.position;
                float angle = Mathf.Atan2(delta.y, delta.x) * Mathf.Rad2Deg - 90;
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, angle), Time.deltaTime * turnSpeed);
            }
        }
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// Any collider entering the trigger stops the enemy and pushes the next shot back by
		// fireRate.
		rigidbody2D.velocity = Vector2.zero;
		nextFire = Time.time + fireRate;
	}
	
	void OnTriggerStay2D (Collider2D other)
	{
	
		// Switching to chase mode needs a Player-tagged object; other colliders leave the target
		// unchanged.
		if (other.gameObject.tag == "Player") 
		{
			target = other.gameObject.transform;
            waypoint_enabled = false;
		}
		
	}
	
	void OnTriggerExit2D (Collider2D other)
	{
        Debug.Log("player exit");
		// Only the tracked target leaving returns the enemy to patrol, with velocity reset.
		if(other.gameObject.transform == target)
        {
			target = null;
            waypoint_enabled = true;
			rigidbody2D.velocity = Vector2.zero;
		}

	}
	
	void CalculateAimPosition(Vector3 targetPos)
	{
        Vector3 delta = target.position - transform.position;
		// Subtracting 90 points the sprite's local up at the target: delta (0,1) gives 90-90=0
		// degrees, delta (1,0) gives -90.
		float angle = Mathf.Atan2(delta.y, delta.x) * Mathf.Rad2Deg - 90;
		desiredRotation = Quaternion.Euler(0, 0, angle);
    }
	
	void FireProjectile()
	{
		if(fire == true && Time.time > nextFire)
		{
			nextFire = Time.time + fireRate;

			Instantiate (Projectile, muzzle.position, muzzle.rotation);
		}
	}
    void handleWalkWaypoints()
    {
        if (enable_waypont == true)
        {
            // The current index lives on WayPointManager, not on this enemy.
            Transform waypoint = WayPointManager._waypoints.GetChild(WayPointManager._targetWaypoint);

            Vector3 deltaWaypoint = waypoint.position - transform.position;
           
            // get direction to the waypoint
            Vector3 dir = Vector3.Normalize(deltaWaypoint);


            float distance = deltaWaypoint.magnitude;

            float CurrentRotationRadian = Mathf.Atan2(deltaWaypoint.y, deltaWaypoint.x);
            // convert radian to angle degree
            float ToAngleDeg = CurrentRotationRadian * Mathf.Rad2Deg - 90;

            transform.rotation = Quaternion.Euler(0, 0, ToAngleDeg);

 
            // Within 0.1 units the index advances and wraps: with 3 children, index 2 gives 2+1<3
            // false, so it resets to 0. Velocity is not updated on that frame.
            if (distance < 0.1)
            {
                if (WayPointManager._targetWaypoint + 1 < WayPointManager._waypoints.childCount)
                {
                    WayPointManager._targetWaypoint++;
                }
                // return to initial position
                else
                {
                    WayPointManager._targetWaypoint = 0;
                }
            }
            else
            {
                // Constant speed toward the waypoint regardless of distance.
                rigidbody2D.velocity = new Vector2(dir.x, dir.y).normalized * speed;
            }
        }
      

    }
}
