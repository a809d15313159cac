/*
 * Toggles pause on each press of P by flipping the time scale between 1 and 0 and showing the
 * pause screen.
 */
using UnityEngine;
using System.Collections;


public class pause : MonoBehaviour 
{
	public GameObject PauseScrn;
	private Transform target; 
	
	
    // Use this for initialization
    void Start() 
	{
		StartCoroutine(PauseCoroutine());
	}

	
    // Update is called once per frame
    void Update() 
	{
	
	}

	IEnumerator PauseCoroutine () 
	{
		while(true)
	{
		    if(CFInput.GetKeyDown (KeyCode.P))
			{			
  				 if (Time.timeScale==0)
				 {
					Time.timeScale=1;
					PauseScrn.active=false;
				 }else{
				 	Time.timeScale=0;				
					PauseScrn.active=true;

				 }
			}
		// A null yield resumes next frame even at time scale 0, so unpausing still works.
		yield return null;
	}
}

 
}
