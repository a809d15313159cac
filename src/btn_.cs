/*
 * Drives a menu button that plays a next or back sound, fades the screen and then loads the scene
 * named by level or quits the application. A touch starts FadeonLoadLevel unless quit is set. Each
 * path waits for its click sound to finish, starts the camera's fade, forces the time scale back
 * to 1 and waits out the fade before switching. With use_playerprefs, the LC flags choose which
 * LevelController completion fields are set to 1 before the load.
 */
using UnityEngine;
using System.Collections;

public class btn_ : MonoBehaviour 
{
	private Transform target;
	
	public string level;
	public bool quit;
	public bool next_sfx;
	public bool back_sfx;
	
	/// <summary>
	/// Read at indices 0 to 15 when use_playerprefs is on, so it needs at least 16 entries; entry i
	/// marks level i+1 complete, entry 0 also marks the tutorial, and entry 15 sets no field.
	/// </summary>
	public bool[] LC;
	public bool use_playerprefs;
	[HideInInspector]
	public bool active_gomc;
	
	
	// Use this for initialization
	void Start () 
	{
		Debug.Log("I exist");
	}
	
	// Update is called once per frame
	void Update () 
	{	

	}
	IEnumerator OnTouchDown () 
	{
		Debug.Log("touch");
		// Non-quit buttons hand everything to FadeonLoadLevel; with neither next_sfx nor back_sfx
		// set, that coroutine does nothing.
		if (quit != true)
		{
			StartCoroutine(FadeonLoadLevel());
			
		}
		
		if (quit == true)
		{

			GameObject.Find("BG_Sound").GetComponent<sound_bank>().btn_menu_back.Play();
	
			// Polls once per frame until the back sound ends, so the quit waits for the whole
			// click.
			while (GameObject.Find("BG_Sound").GetComponent<sound_bank>().btn_menu_back.isPlaying)
			{
				yield return new WaitForSeconds(0);
			}
			
			// BeginFade(1) starts the fade and returns its length in seconds, which is used as the
			// wait below.
			float fadeTime = GameObject.Find("Main Camera").GetComponent<FadeInScene>().BeginFade(1);
			
			// WaitForSeconds runs on scaled time, so in a paused game (time scale 0) the wait
			// would never end; restoring 1 here lets the fade delay elapse.
			if (Time.timeScale==0)
			{
			Time.timeScale=1;
			}
				
			
			yield return new WaitForSeconds(fadeTime);
			Application.Quit();
		}
	}

	
	void OnTouchUp () 
	{		
	}
	void OnTouchStay () 
	{	
	}
	void OnTouchExit () 
	{
	}	
	
	IEnumerator FadeonLoadLevel () 
	{
		
		// The two sound flags select independent branches; a button with both set runs the next
		// branch and then the back branch.
		if (next_sfx == true)
		{
				
			GameObject.Find("BG_Sound").GetComponent<sound_bank>().btn_menu_next.Play();

			while (GameObject.Find("BG_Sound").GetComponent<sound_bank>().btn_menu_next.isPlaying)
			{
				yield return new WaitForSeconds(0);
			}
			
			float fadeTime = GameObject.Find("Main Camera").GetComponent<FadeInScene>().BeginFade(1);
			
			if (Time.timeScale==0)
			{
			Time.timeScale=1;
			}
				
			
			yield return new WaitForSeconds(fadeTime);
			
			
			// Example: with only LC[2] true, lvl3_complete becomes 1 and the moving sound is
			// stopped; several true entries set several fields.
			if (use_playerprefs == true)
			{
				
			if (LC[0]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().tutorial_complete=1; GameObject.Find("LevelController").GetComponent<LevelController>().lvl1_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[1]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl2_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[2]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl3_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[3]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl4_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[4]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl5_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[5]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl6_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[6]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl7_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[7]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl8_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[8]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl9_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[9]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl10_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[10]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl11_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[11]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl12_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[12]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl13_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[13]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl14_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			if (LC[14]==true){ GameObject.Find("LevelController").GetComponent<LevelController>().lvl15_complete=1;GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}
			// The last entry only stops the moving sound and marks no level.
			if (LC[15]==true){ GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop(); GameObject.Find("BG_Sound").GetComponent<sound_bank>().moving.Stop();}

			
			
			}
			// Comes after the completion fields, so they are written before the scene switch is
			// requested.
			Application.LoadLevel(level);
			
			
		}
		
		// The same sound, fade and unpause sequence as the next branch, with no level progress
		// recorded.
		if (back_sfx == true)
		{
			GameObject.Find("BG_Sound").GetComponent<sound_bank>().btn_menu_back.Play();
	
			while (GameObject.Find("BG_Sound").GetComponent<sound_bank>().btn_menu_back.isPlaying)
			{
				yield return new WaitForSeconds(0);
			}
			
			float fadeTime = GameObject.Find("Main Camera").GetComponent<FadeInScene>().BeginFade(1);
			
			if (Time.timeScale==0)
			{
			Time.timeScale=1;
			}
				
			
			yield return new WaitForSeconds(fadeTime);
		
			Application.LoadLevel(level);
		}
	}
}
