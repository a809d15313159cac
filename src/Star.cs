using UnityEngine;

public class Star : MonoBehaviour {

public GameObject player;
public GameObject Victory_txt;
public GameObject Victory_return;
public GameObject Defeat;
//Animations
	private Animator anim_Vic_txt;
	private Animator anim_Vic_return;
	private Animator anim_defeat;
	// Use this for initialization
	void Start () {
		//Animātori
		anim_Vic_txt = Victory_txt.GetComponent<Animator>();
		anim_Vic_return = Victory_return.GetComponent<Animator>();
		anim_defeat = Defeat.GetComponent<Animator>();
	
	}
	
	// Update is called once per frame
	void Update () {
		//Stix kad player = iznices
		if(player == null){
			// A destroyed player compares equal to null in Unity, so defeat starts once the player
			// is gone.
			anim_defeat.SetBool("PlayAnim", true);}

	}
	//Stixkad player savac kopa zvaigosnu
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "Player")
		{
			// Destroy is deferred, so the victory steps below still run.
			Destroy(gameObject);
			//Stixana input, aktivizesana animacija
			if(player != null)	{	
			// Turning off PlayerController stops its input handling after the star is taken.
			player.GetComponent<PlayerController>().enabled = false;}
		
			anim_Vic_txt.SetBool("PlayAnim", true);
			anim_Vic_return.SetBool("PlayAnim", true);
		
		}
	}
}
