/*
 * Routes touches to scene objects: on frames with any touch, each touch is raycast from this
 * object's camera against touchInputMask, and the hit object is sent OnTouchDown, OnTouchStay,
 * OnTouchUp or OnTouchExit by phase. Objects hit on the previous touch frame but not on this one
 * get OnTouchExit.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchInput : MonoBehaviour 
{
	private GameObject[] touchesOld;
	private RaycastHit hit;
	private List<GameObject> touchList = new List<GameObject>();
	public LayerMask touchInputMask;

	void Update ()
	{
		if(Input.touchCount > 0)
		{
			// The snapshot is taken before touchList is cleared, because it is the only record of
			// the previous frame's hits.
			touchesOld = new GameObject[touchList.Count];
			touchList.CopyTo(touchesOld);
			touchList.Clear();
			
			foreach(Touch touch in Input.touches)
			{
				Ray ray = camera.ScreenPointToRay(touch.position);
				if(Physics.Raycast(ray,out hit, Mathf.Infinity, touchInputMask))
				{
					GameObject recipient = hit.transform.gameObject;
					touchList.Add(recipient);
					
					if(touch.phase == TouchPhase.Began)
					{
						recipient.SendMessage("OnTouchDown", hit.point, SendMessageOptions.DontRequireReceiver);
					}
					
					if(touch.phase == TouchPhase.Ended)
					{
						recipient.SendMessage("OnTouchUp", hit.point, SendMessageOptions.DontRequireReceiver);
					}
					
					if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
					{
						recipient.SendMessage("OnTouchStay", hit.point, SendMessageOptions.DontRequireReceiver);
					}
					
					if(touch.phase == TouchPhase.Canceled)
					{
						recipient.SendMessage("OnTouchExit", hit.point, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			foreach(GameObject g in touchesOld)
                {
                        // hit.point here is whatever point the last successful raycast of this
                        // frame left.
                        if(!touchList.Contains(g)) 
                                g.SendMessage("OnTouchExit", hit.point, SendMessageOptions.DontRequireReceiver);
                }
			
		}
	}          
}
