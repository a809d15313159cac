/*
 * Runs a placed bomb's fuse: after timer seconds it turns red, one second later spawns the
 * explosion, and its trigger collider is live for about a tenth of a second before it is
 * destroyed. In that window it damages the player, removes breakable walls and hurts enemies.
 */
using UnityEngine;
using System.Collections;

public class bomb : MonoBehaviour 
{
	public Sprite redbomb;
	public float timer;
	public GameObject explosion;
	public bool trigger;
	
	private int damage = 1000;
	
	private PlayerController player;
	private Transform target;
	
    
	void Start() 
	{
		StartCoroutine(Bombtimer());
			// The collider stays off while the fuse burns so nothing is hit early; Update turns it
			// on once the coroutine sets trigger.
			collider2D.enabled = false;
         target = GameObject.Find("Player").transform;
	}
 
    void Update() 
	{
		if (trigger)
		{
		collider2D.enabled = true;
		}
		
		if (target!=null)
		{
		player = target.GetComponent<PlayerController>();
		}
	}

    IEnumerator Bombtimer() 
	{
        yield return new WaitForSeconds(timer);
		GetComponent<SpriteRenderer>().sprite = redbomb;
		yield return new WaitForSeconds(1);
		
		Instantiate(explosion,transform.position, transform.rotation);
		
		trigger = true;
	    yield return new WaitForSeconds(.1f);
        Destroy(gameObject);
	}
	
	void OnTriggerEnter2D (Collider2D other) 
	{
		if (other.gameObject.tag == "Player")
		{
		player.HealthManager.CurHP -= damage;
		}
		
		if (other.gameObject.tag == "BreakableWalls")
		{
		Destroy(other.gameObject);
		}
		
		if (other.gameObject.tag == "BombTrigger")
		{
		other.transform.parent.gameObject.GetComponent<EnemyAI>().health-=damage;
		}
        }
}
