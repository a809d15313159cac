using UnityEngine;

public class EnemyHealth : MonoBehaviour {

	//Max hp
	public int maxHealth;
	[HideInInspector]
	//cur hp
	public int curHealth;
	//positions
	public Vector3 pos;
	//hp offset
	public float xOffset;
	public float yOffset;
	// Hp bar texture
	public Texture aTexture;
	public bool UseHealthBar;
	//Droping materials at death
	public GameObject[] Drops;

	// Use this for initialization
	void Start () 
	{
		curHealth = maxHealth;
	}
	
	// Update is called once per frame
	void Update () {
		// Adding 0 reapplies the clamps every frame, so curHealth stays within 0..maxHealth even
		// when set directly.
		AddjustCurrentHealth(0);
		pos = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x+xOffset, transform.position.y+yOffset, transform.position.z));
		// Screen points count y up from the bottom, while GUI rects count y down from the top, so
		// y is flipped.
		pos.y = Screen.height - pos.y;
		if(curHealth == 0)
		{
			Destroy(gameObject);
			if(Drops.Length > 0)
			{
				GameObject toDrop = Drops[Random.Range(0, Drops.Length)]; //take a random item from the array
				Instantiate (toDrop, transform.position, Quaternion.identity);
			}

		}
	}
	//Izveidot hp bar
	void OnGUI()
	{
		if (UseHealthBar){
			// Bar width in pixels equals curHealth. For example, 50 health draws a bar 50 pixels
			// wide and 4 high.
			GUI.DrawTexture(new Rect(pos.x, pos.y, curHealth, 4), aTexture);
		}
	}
	//Hp min un max lietosana//
	public void AddjustCurrentHealth(int adj)
	{
		curHealth += adj;

		if(curHealth <0)
			curHealth = 0;
		if(curHealth > maxHealth)
			curHealth = maxHealth;
		//Hp < 1 nevar but3
		//Skripts ir pievienots enemy objekta tik hp_min pagaidam netop vajadzigs.
		if(maxHealth < 1)
			maxHealth = 1;
	}
}
