/*
 * Holds the game's shared AudioSources on one object that survives scene loads; other scripts
 * reach it by finding the BG_Sound object.
 */
using UnityEngine;

public class sound_bank : MonoBehaviour {

	public AudioSource btn_menu_next;
	public AudioSource btn_menu_back;

	public AudioSource death;
	public AudioSource fire;
	public AudioSource lazer;
	public AudioSource moving;
	public AudioSource player_explode;
	public AudioSource projectile_explode;
	public AudioSource star_obtain;
	public AudioSource victory;
	public AudioSource btn_activate_door;


	public void Awake(){
		DontDestroyOnLoad (this);
		// When a loaded scene brings a second copy, the count is above 1 and that newcomer
		// destroys itself.
		if(FindObjectsOfType(GetType()).Length>1)
		{
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
