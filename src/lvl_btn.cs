/*
 * Drives one level-select button. Every frame it reads completion flags from the scene's
 * LevelController to choose the Lock or open sprite and to decide whether the button can be used.
 * Touching an unlocked button plays a sound, fades the screen and loads the scene named in
 * lvl_load. LevelNumber picks the flag: 1 to 15 map to lvlN_complete, while 0 and -1 are tutorial
 * buttons that hide once tutorial_complete is 1.
 */
using UnityEngine;
using System.Collections;

public class lvl_btn : MonoBehaviour {
	
	public LevelController LevelControllerRef;
	public string lvl_load;
	public int LevelNumber;
	public Sprite Lock;
	public Sprite open;
	private SpriteRenderer SR;
	/// <summary>
	/// Set by Update from the completion flags and read by OnTouchDown; a touch loads lvl_load only
	/// while this is true.
	/// </summary>
	bool unlock;

	// Use this for initialization
	void Start () {
		LevelControllerRef = GameObject.Find ("LevelController").GetComponent<LevelController> ();
		SR = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Button 0 never changes sprite; it stays usable until the tutorial is complete, then its
		// renderer and collider are turned off so it can no longer be touched.
		if (LevelNumber == 0) {
			if (LevelControllerRef.tutorial_complete == 1) {
				GetComponent<SpriteRenderer> ().enabled = false;
				collider.enabled = false;
			} else {
				unlock = true;
			}
		}
		// Button -1 is never unlocked here; OnTouchDown handles its touch separately.
		if (LevelNumber == -1) {
			if (LevelControllerRef.tutorial_complete == 1) {
				GetComponent<SpriteRenderer> ().enabled = false;
				collider.enabled = false;
			} 
		}


		// A value of 1 in lvlN_complete opens button N; any other value shows the Lock sprite and
		// blocks loading.
		if (LevelNumber == 1) {
			if (LevelControllerRef.lvl1_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 2) {
			if (LevelControllerRef.lvl2_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 3) {
			if (LevelControllerRef.lvl3_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 4) {
			if (LevelControllerRef.lvl4_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 5) {
			if (LevelControllerRef.lvl5_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 6) {
			if (LevelControllerRef.lvl6_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 7) {
			if (LevelControllerRef.lvl7_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 8) {
			if (LevelControllerRef.lvl8_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 9) {
			if (LevelControllerRef.lvl9_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 10) {
			if (LevelControllerRef.lvl10_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 11) {
			if (LevelControllerRef.lvl11_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 12) {
			if (LevelControllerRef.lvl12_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 13) {
			if (LevelControllerRef.lvl13_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 14) {
			if (LevelControllerRef.lvl14_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}

		if (LevelNumber == 15) {
			if (LevelControllerRef.lvl15_complete == 1) {
				SR.sprite = open;
				unlock = true;
			} else {
				SR.sprite = Lock;
				unlock = false;
			}
		}


	}

	void OnTouchDown(){
		if(unlock) {
			StartCoroutine (FadeonLoadLevel ());
			GameObject.Find ("BG_Sound").GetComponent<sound_bank> ().btn_menu_next.Play ();
		}
		// Touching button -1 sets tutorial_complete and lvl1_complete to 1, so on the next Update
		// buttons 0 and -1 hide and button 1 shows open.
		if (LevelNumber == -1) {
			LevelControllerRef.tutorial_complete = 1;
			LevelControllerRef.lvl1_complete=1;
			GetComponent<SpriteRenderer> ().enabled = false;
			collider.enabled = false;
			GameObject.Find ("BG_Sound").GetComponent<sound_bank> ().btn_menu_next.Play ();
		}
	}


	IEnumerator FadeonLoadLevel(){
		// The value BeginFade returns is used as the number of seconds to wait before loading.
		float fadeTime = GameObject.Find("Main Camera").GetComponent<FadeInScene>().BeginFade(1);
		
		// WaitForSeconds counts scaled time, so with timeScale 0 the wait below would never end;
		// restoring 1 lets the load go ahead.
		if (Time.timeScale == 0) {
			Time.timeScale = 1f;
		}
		
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel(lvl_load);
	}
}
