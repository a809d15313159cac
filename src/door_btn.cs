/*
 * Acts as a one-shot floor button: the first Player-tagged object entering its trigger hides the
 * door sprite, disables its 2D collider, shows the pressed sprite and plays the activation sound.
 */
using UnityEngine;

public class door_btn : MonoBehaviour 
{
    public GameObject door;
    public Sprite btn_up;
    public Sprite btn_pressed;
    bool pressed;

	// Use this for initialization
	void Start ()
    {


	}
	
	// Update is called once per frame
	void Update ()
    {      
        // pressed is never cleared, so the door stays open.
        if (pressed == false)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = btn_up;
        }

	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player"  && pressed == false)
        {
            door.GetComponent<SpriteRenderer>().enabled = false;
            door.collider2D.enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = btn_pressed;
            GameObject.Find("BG_Sound").GetComponent<sound_bank>().btn_activate_door.Play();
            pressed = true;
        }
    }
}
