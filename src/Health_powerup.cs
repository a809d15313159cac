using UnityEngine;

public class Health_powerup : MonoBehaviour
{
		private Transform target;
		private PlayerController player;
		public int RestoreAmount;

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
						// CurHP can briefly exceed MaxHP here. PlayerController.Update clamps it
						// back on its next frame.
						player.HealthManager.CurHP += RestoreAmount;
				}
		
		}
}
