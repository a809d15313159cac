/*
 * Turns touch events on an on-screen button into player input: pressing or holding sets fireWhat
 * to 1 (fire button) or 2 (bomb button), or direction to directionVal, and releasing or sliding
 * off resets them to 0; a restart button instead reloads level.
 */
using UnityEngine;

public class btn : MonoBehaviour 
{
	private Transform target;
	private PlayerController PC;
	private WeaponController WC;
		
	public GameObject PauseBtn;
    public bool usebombbtn;
    public bool usefirebtn;
	public bool tutorial;
	public GameObject tut_txt;
	private tutorial tut;
	
	public bool usedirectionbtn;
	public int directionVal;
	
	public bool userestartbtn;
	public string level;

    // Use this for initialization
    void Start() 
	{
		// Restart buttons never touch PC or WC, so they skip the Player lookup.
		if (userestartbtn==false)
		{
         	target = GameObject.Find("Player").transform;
		}
      }
	

	
    // Update is called once per frame
    void Update() 
	{
	
		if (this.tutorial!=false)
		{
			tut = tut_txt.GetComponent<tutorial>();
		}
		
		if (userestartbtn==false)
		{
		if (target!=null)
		{
		PC = target.GetComponent<PlayerController>();
		WC = target.GetComponent<WeaponController>();
		}
		}
	}
	
	void OnTouchDown()
    {
		if (usefirebtn)
		{
		WC.fireWhat = 1;
			
			// In the tutorial, the press is also passed to the tutorial script's flags.
			if (this.tutorial==true)
			{
			tut.AisPressed = true;
			}
		
		}
		
		if (userestartbtn)
		{
		Application.LoadLevel(level);
		}
		
		
		if (usebombbtn)
		{
		WC.fireWhat = 2;
			
			if (this.tutorial==true)
			{
			tut.BisPressed = true;
			}
		}
		 
		if (usedirectionbtn)
		{
		PC.direction = directionVal;
		}
	} 
	/// <summary>
	/// Up and Exit both reset to 0, so sliding a finger off the button stops it just as lifting it
	/// does.
	/// </summary>
	void OnTouchUp()
    {
		if (usefirebtn)
		{
		WC.fireWhat = 0;
		}
		
		if (usebombbtn)
		{
		WC.fireWhat = 0;
		}
		
		if (usedirectionbtn)
		{
		PC.direction = 0;
		}
	}
	void OnTouchStay()
    {
		if (usefirebtn)
		{
		WC.fireWhat = 1;
		}
		
		if (userestartbtn)
		{
		Application.LoadLevel(level);
		}
		
		if (usebombbtn)
		{
		WC.fireWhat = 2;
		}
		
		if (usedirectionbtn)
		{
		PC.direction = directionVal;
		}
	}
	void OnTouchExit()
    {
		if (usefirebtn)
		{
		WC.fireWhat = 0;
		}
		
		if (usebombbtn)
		{
		WC.fireWhat = 0;
		}
		
		if (usedirectionbtn)
		{
		PC.direction = 0;
		}
	}
}
