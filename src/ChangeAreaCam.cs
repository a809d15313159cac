/*
 * When the player enters this trigger, it teleports them to a fixed point with zero velocity and
 * then eases the camera toward a fixed x/y for about one second, keeping the camera's z.
 */
using UnityEngine;
using System.Collections;

public class ChangeAreaCam : MonoBehaviour {

	public GameObject CameraObject;
	public float xOffset = 0;
	public float yOffset = 0;
	public float speed;
	bool trigger;

	public GameObject player;
	public float PlayerXoffset = 0;
	public float PlayerYoffset = 0;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		if (trigger) {
			StartCoroutine(MoveCamera());
	}}
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "Player") {
			trigger = true;
			player.transform.position=new Vector3(PlayerXoffset,PlayerYoffset,-0.6f);
			player.GetComponent<PlayerController>().rigidbody2D.velocity=Vector2.zero;
		}
	}
	/// <summary>
	/// Update starts a new run of this every frame while trigger is set; each run moves the camera
	/// once by deltaTime*speed of the remaining gap (speed 2 at 60 fps closes about 3% per frame).
	/// </summary>
	IEnumerator MoveCamera(){
		CameraObject.transform.position = Vector3.Lerp (CameraObject.transform.position, 
		  new Vector3(xOffset,yOffset,CameraObject.transform.position.z), Time.deltaTime * speed);
		yield return new WaitForSeconds (1);
		trigger=false;
	}
}
