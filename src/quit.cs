using UnityEngine;

public class quit : MonoBehaviour 
{
    
	// Use this for initialization
	void Start() 
	{
	
	}

	
    // Update is called once per frame
    void Update()
    {
		// Only the first touch is checked, and only on the frame it begins.
		if (Input.touchCount>0)
		{
			Touch touch = Input.touches[0];
			if (touch.phase==TouchPhase.Began)
			{
		    	if (guiTexture.HitTest(touch.position))
				{
		  			Application.Quit();
				}
			}
		}
		
	}
}
