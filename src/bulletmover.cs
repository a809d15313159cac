/*
 * Moves a shot along its local up axis at a fixed speed and destroys it on any collision; an
 * Enemy-tagged hit also spawns an explosion and loses health.
 */
using UnityEngine;

public class bulletmover : MonoBehaviour 
{
	public float speed;
	public GameObject Explosion;
	
	private int Damage;
	private EnemyAI enemyAI;
	private EnemyAI_Turret turretAI;
	private PlayerController player;
	// Use this for initialization
	void Start () 
	{
		player = GameObject.Find("Player").GetComponent<PlayerController>();
		
		// Read once at spawn, so a later change to the player's damage only affects new shots.
		Damage = player.damage;
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
	   rigidbody2D.velocity = transform.up * speed; 
	}
	
	void OnCollisionEnter2D (Collision2D other)
	{
    if(other.gameObject.tag == "Enemy")
        {
		Destroy(gameObject);
		Instantiate(Explosion,other.transform.position, other.transform.rotation);
		
		
			enemyAI = other.gameObject.GetComponent<EnemyAI> ();
			
			if (enemyAI!=null)
			{
			enemyAI.health -= Damage;
			}
			
			turretAI = other.gameObject.GetComponent<EnemyAI_Turret> ();
			
			// An object carrying both scripts takes the damage on each of them.
			if (turretAI!=null)
			{
			turretAI.health -= Damage;
			}

		}else{

        Destroy(gameObject);
		
		}
	}
}
