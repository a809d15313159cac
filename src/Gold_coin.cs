using UnityEngine;

public class Gold_coin : MonoBehaviour {
	private Transform target;
	private PlayerController pc;
	public int GoldAmount ;
	
	// Use this for initialization
	void Start () {
		//Atrast target servera startā
		target = GameObject.Find("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// The PlayerController is looked up every frame, and the collision handler uses the latest
		// result.
		if(target != null)
			pc = target.GetComponent<PlayerController>();
	}
	//Ievelk coleiderus player un piešķirās naudu. 
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "Player")
		{
			Destroy(gameObject);
			// Gold is a float, so the int amount is widened on adding.
			pc.ItemManager.Gold += GoldAmount;
		}
	}
}
