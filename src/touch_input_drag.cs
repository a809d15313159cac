/*
 * While dragged, the object eases toward the pointer's world position, keeping its own depth.
 */
using UnityEngine;

public class touch_input_drag : MonoBehaviour
{
	
	private Vector3 target; 
	/// <summary>
	/// Static, so every instance shares one value; at 0 or below the object stops following the
	/// drag.
	/// </summary>
	public static float speed;	
	public float speedDef;
	
	
	// Use this for initialization
	void Start ()
	{
		
		speed=speedDef;
		target = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnMouseDrag()
	{
		
		transform.position = Vector3.Lerp (transform.position, target, Time.deltaTime * speed);
		CheckDestinationToMouse();
		
	}
	
	void OnMouseDown()
	{
		
	}
	void OnMouseUp()
	{
	}
	
	private void CheckDestinationToMouse()
	{
		if (speed>0 ) 
		{	
			target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			target.z = transform.position.z;
		}else {
			
			target = transform.position;
		}
	}
	
	
	
}
