using UnityEngine;

/// <summary>
/// Bullets and pickups change CurHP directly. Update clamps it to 0..MaxHP every frame.
/// </summary>
[System.Serializable]
public class HealthManager
{
	public int MaxHP;
	public int CurHP;
	public GameObject hp_txt;
	
}

/// <summary>
/// Pickup and bomb counters, each shown through its own TextMesh object.
/// </summary>
[System.Serializable]
public	class ItemManager
{
	//skaiti
	public float Gold;
	//item txt obj
	public GameObject gold_txt;
	//skaiti
	public int Bomb;
	//item txt obj
	public GameObject bomb_txt;
	//skaiti
	public float keys;
	//item txt obj
	public GameObject key_txt;
}

public class PlayerController : MonoBehaviour
{
		//Inspektora
		//speletaja grieksnas
		public float speed;
		public int damage;
		public GameObject explosion;
		//Hp manager
		public HealthManager HealthManager;
		//Item manager
		public ItemManager ItemManager;
		private Animator anim;
		//animācijas
		//atr
		[HideInInspector]
		public int direction;
		// Use this for initialization
		void Start ()
		{
				anim = GetComponent<Animator>();
		}
	
	// Update is called once per frame
	void Update ()
		{
				// Clamp first, so a heal above MaxHP is never displayed.
				if (HealthManager.CurHP >= HealthManager.MaxHP) {
						HealthManager.CurHP = HealthManager.MaxHP;
				}

				if (HealthManager.CurHP <= 0) {
						HealthManager.CurHP = 0;
						// Destroy is deferred, so transform is still valid for the explosion
						// spawned next.
						Destroy (this.gameObject);
						Instantiate (explosion, transform.position, transform.rotation);
				}
				//teksta parvedums mainigos pret hp
				TextMesh HP_txt = HealthManager.hp_txt.GetComponent<TextMesh> ();
				HP_txt.text = HealthManager.CurHP.ToString ();
				//teksta parvedums mainigos pret gold
				TextMesh Gold_txt = ItemManager.gold_txt.GetComponent<TextMesh> ();
				Gold_txt.text = ItemManager.Gold.ToString ();
				//teksta parvedums mainigos pret bomb
				TextMesh Bomb_txt = ItemManager.bomb_txt.GetComponent<TextMesh> ();
				Bomb_txt.text = ItemManager.Bomb.ToString ();
				//teksta parvedums mainigos pret mom
				TextMesh Key_txt = ItemManager.key_txt.GetComponent<TextMesh> ();
				Key_txt.text = ItemManager.keys.ToString ();
		}

		void FixedUpdate ()
		{

				Vector2 movement_vector = Vector2.zero;
				//atr = input
				if (Input.GetKey (KeyCode.W) || CFInput.GetKey(KeyCode.W) || direction == 1) {
						movement_vector = Vector2.up.normalized * speed;
						rigidbody2D.velocity = movement_vector;
						// The rotation turns the sprite's up axis toward the direction of travel.
						transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);
						anim.SetBool("Moving", true);
				} else if (Input.GetKey (KeyCode.S) || CFInput.GetKey(KeyCode.S) || direction == 2) {
						movement_vector = (-Vector2.up).normalized * speed;
						rigidbody2D.velocity = movement_vector;
						transform.rotation = Quaternion.AngleAxis (180, Vector3.forward);
						anim.SetBool("Moving", true);
				} else if (Input.GetKey (KeyCode.A) || CFInput.GetKey(KeyCode.A) || direction == 3) {
						movement_vector = (-Vector2.right).normalized * speed;
						rigidbody2D.velocity = movement_vector;
						transform.rotation = Quaternion.AngleAxis (90, Vector3.forward);
						anim.SetBool("Moving", true);
				} else if (Input.GetKey (KeyCode.D) || CFInput.GetKey(KeyCode.D) || direction == 4) {
						movement_vector = Vector2.right.normalized * speed;
						rigidbody2D.velocity = movement_vector;
						transform.rotation = Quaternion.AngleAxis (-90, Vector3.forward);
						anim.SetBool("Moving", true);
				} else {
						// Velocity is set to zero when nothing is pressed, so the player stops at
						// once without sliding.
						rigidbody2D.velocity = Vector2.zero;
					anim.SetBool("Moving", false);
				}

		}
		//player kristana bez otra playera ne ir ali uzkust
		void OnCollisionEnter2D (Collision2D other)
		{
				if (other.gameObject.tag == "Enemy") {
				
				}
		}

}
