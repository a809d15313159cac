/*
 * Walks the player through tutorial prompts on a TextMesh. step1 shows the move hint until W, A, S
 * or D is held via CFInput, then step2 shows the fire hint until Space is held, followed by a
 * death block note. While step4 is set, standing in the trigger shows a door or star note.
 */
using UnityEngine;

public class tutorila : MonoBehaviour {

	public GameObject guide_txt;
	public bool step1;
	public bool step2;
	public bool step3;
	public bool step4;
	public GameObject blue_door;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (step1) {
			guide_txt.GetComponent<TextMesh>().text = "Note: Move the Joystick to move the tank";
			if (CFInput.GetKey (KeyCode.W)||CFInput.GetKey(KeyCode.A)||CFInput.GetKey(KeyCode.S)||CFInput.GetKey(KeyCode.D)){
				step1=false;
				step2=true;
			}
		}
		if (step2) {
			guide_txt.GetComponent<TextMesh>().text = "Note: Press the A button to fire projectile";
			if (CFInput.GetKey (KeyCode.Space)){
				step2=false;
				guide_txt.GetComponent<TextMesh>().text = "Note: Get pass the death block";
			}
		}
	}
	void OnTriggerStay2D(Collider2D other) {
		if(other.gameObject.tag=="Player"&&step4){
			// Which note shows depends on whether the blue_door sprite is currently drawn.
			if (blue_door.GetComponent<SpriteRenderer>().enabled){
				guide_txt.GetComponent<TextMesh>().text="Note: Press the Red button to activate the door";
			}
			if (!blue_door.GetComponent<SpriteRenderer>().enabled){
				guide_txt.GetComponent<TextMesh>().text="Get the star";
			}
		}
	}

}
