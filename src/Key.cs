using UnityEngine;

public class Key : MonoBehaviour
{
		private Transform target;
		private PlayerController player;
		public int Amount = 1;

	// Use this for initialization
	void Start ()
		{
				//Atrast target servera startā
				target = GameObject.Find ("Player").transform;
		}
	
	// Update is called once per frame
	void Update ()
		{
				// The player's PlayerController is looked up every frame for the collision
				// handler.
				if (target != null)
					player = target.GetComponent<PlayerController> ();
		}

		void OnCollisionEnter2D (Collision2D other)
		{
				if (other.gameObject.tag == "Player") {
						Destroy (gameObject);
						// keys is a float, so Amount is widened on adding.
						player.ItemManager.keys += Amount;
				}
		
		}
}
