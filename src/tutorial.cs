/*
 * Steps the tutorial message through its stages by checking game state each frame. Leaving the
 * start trigger shows the fire prompt and A button, firing reveals the enemy, its destruction
 * prompts the bomb pickup, and the B button appears once no pickup remains. Later checks in Update
 * overwrite earlier ones, so the last true condition sets the text.
 */
using UnityEngine;

public class tutorial : MonoBehaviour 
{
	public GameObject tutorial_msg_txt;
	
	private TextMesh message;
	
	[HideInInspector]
	public bool AisPressed;
	[HideInInspector]
	public bool BisPressed;
	
	public GameObject Enemy;
	public GameObject trophy;
	
	private Transform target;
	
	private GameObject bombico;
	
	public GameObject Abtn;
	public GameObject Bbtn;
	
	private GameObject bomb;
	// Use this for initialization
	void Start () 
	{
	
	message = tutorial_msg_txt.GetComponent<TextMesh>(); 
	message.text = "Move the Joystick to run the Tank";
	
	Enemy.active = false;
	
	Abtn.active=false;
	Bbtn.active=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (AisPressed==false)
		{
		if(Input.GetKey(KeyCode.Space)||CFInput.GetKey(KeyCode.Space))
		{
		AisPressed=true;
		} 
		}
		
		if(AisPressed==true)
		{
		if (Enemy!=null)
		{
		Enemy.active = true;
		}
		
		if (target!=null)
			{
		target = GameObject.Find("enemy").transform;
		}
		
		}
		
		if (Enemy!=null)
		{
		if (Enemy.active == true)
		{
		message.text = "Destroy the enemy";
		}
		}
			
	if (Enemy==null)
	{
	 if (bombico!=null)
	 {
	message.text = "Get the bomb";
	 }
	 
	 bombico = GameObject.Find("bomb_itm(Clone)");
	 	
	 if (bombico == null)
	 {
	 	Bbtn.active=true;
	 	message.text = "Blow the rocks using the bomb";
	 	
		bomb = GameObject.Find("bomb(Clone)");	
	 }
	}
		
		// bomb is only looked up while no pickup exists, so after B is pressed and the placed bomb
		// is gone the text moves on to the trophy.
		if (BisPressed == true && bomb==null)
		{
		message.text = "Get the Trophy";
		}
		
		
		if (trophy ==null)
		{
		message.text = "Congratulation You Completed the level";
		}
		
	}
	
	
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
		message.text = "Press A to fire your weapon";
		Abtn.active=true;
		}
		
	}

}
