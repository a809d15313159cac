using UnityEngine;

public class WeaponController : MonoBehaviour {
	//Inspektora
	public float fireRate;
	private float nextFire;
	public float fireRateBomb;
	private float nextFireBomb;
	public GameObject ammo;
	public GameObject bomb;
	public Transform source;
	/// <summary>
	/// This object's PlayerController. The bomb count is read and decremented there.
	/// </summary>
	private PlayerController player;
	[HideInInspector]
	public int fireWhat;
	
	
	
	
	// Use this for initialization
	void Start () {
		//character controler scripta 
		player = GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () {
		//Space bar vai animacijas speles noteikta
		if(Input.GetKey (KeyCode.Space) && Time.time > nextFire || fireWhat == 1 && Time.time > nextFire)
		{
			// The next shot is allowed fireRate seconds after this one, for both Space and
			// fireWhat 1.
			nextFire = Time.time + fireRate;
			Instantiate(ammo, source.position, source.rotation);
		}
		//Taustina if bomb mainigais ((Amount collected)) != 0
		if(player.ItemManager.Bomb > 0)
		{
		//e || input Keycode animacijas vai speles noteikta
			if(Input.GetKeyDown (KeyCode.E) || fireWhat == 2 && Time.time > nextFireBomb)
			{
				// && binds tighter than ||, so the E key fires without waiting for nextFireBomb.
				// Only fireWhat 2 waits for it.
				nextFireBomb = Time.time + fireRateBomb;
				Instantiate(bomb, source.position, Quaternion.identity);
				//Atnemt no ((Amount collected)) 1x bombas vertibu
				player.ItemManager.Bomb -= 1;
			}
		}
		
		
		
	}
}
