using UnityEngine;

public class door : MonoBehaviour 
{
    
	// Use this for initialization
	void Start() 
	{
	
	}

	
    // Update is called once per frame
    void Update() 
	{
	
	}
	
	
	void OnCollisionEnter2D (Collision2D other)
	{
	
	if (other.gameObject.tag == "Player")
	{
	 // Each touch by a player holding at least one key spends exactly one key and hides the door;
	 // with no keys nothing happens.
	 PlayerController player = other.gameObject.GetComponent<PlayerController>();
	 if (player.ItemManager.keys>0)
	 {
	 player.ItemManager.keys--;
	 gameObject.active = false;
	 }
	}
	}

}
