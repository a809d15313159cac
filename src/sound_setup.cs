/*
 * Toggles background music from a touch button that survives scene loads: each OnTouchDown flips
 * sound and pauses or resumes BG_Sound's audio, while Update shows the matching sprite every
 * frame.
 */
using UnityEngine;
using System.Collections;

public class sound_setup : MonoBehaviour
{
    public Sprite sound_on;
    public Sprite sound_mute;
    bool temp;
    bool sound = true;
   
	// Use this for initialization
	void Start ()
    {
        
	}

    public void Awake()
    {
        DontDestroyOnLoad(this);

        // A copy arriving with a later scene finds two instances and destroys itself, so the first
        // one keeps its sound state.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

	
	// Update is called once per frame
	void Update ()
    {
        
	    if (sound == true)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sound_on;
        }

        if (sound == false)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sound_mute;
        }
	}

    IEnumerator OnTouchDown()
    {
        if (sound == true)
        {
            sound = false;
            GameObject.Find("BG_Sound").audio.Pause();
        }

        else
        {
            sound = true;
            GameObject.Find("BG_Sound").audio.Play();
        }

        yield return null;

    }


}
