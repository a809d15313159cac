using UnityEngine;

public class Restart : MonoBehaviour {
	public string level;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount >0)
		{
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Began)
			{
				// Only the first touch, and only on the frame it begins, can trigger the reload.
				if(guiTexture.HitTest(touch.position))
				{
					Application.LoadLevel(level);               
				}
			}
		}
	}
}
