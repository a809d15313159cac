/*
 * Walks the object through the children of WaypointParent in child order, looping back to the
 * first, by setting its rigidbody velocity each physics step.
 */
using UnityEngine;

public class WayPointsFinder : MonoBehaviour 
{
	private int _targetWaypoint;
	private Transform _waypoints;
	public GameObject WaypointParent;
	public float movementSpeed = 3;
	

	void Start () 
	{
		_waypoints = WaypointParent.transform;
	}

	void Update()
	{

	}

	void FixedUpdate(){
		handleWalkWaypoints();
	}

	void handleWalkWaypoints(){
		Transform target = _waypoints.GetChild(_targetWaypoint);
		Vector3 moveDir = target.position - transform.position;

		Vector3 normalizedMoveDir = Vector3.Normalize(moveDir);
		float distance = moveDir.magnitude;
		
		// Within 0.1 units it only advances the index and leaves velocity as it was; with 3
		// children, index 2 wraps to 0.
		if(distance < 0.1)
		{
			if(_targetWaypoint + 1 < _waypoints.childCount)
				_targetWaypoint++;
			else
				_targetWaypoint = 0;
		}
		else
		{
			rigidbody2D.velocity = new Vector2(normalizedMoveDir.x, normalizedMoveDir.y) * movementSpeed;
		}
	}
}
