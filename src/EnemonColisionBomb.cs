using UnityEngine;

public class EnemonColisionBomb : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Destroys the parent object, so this trigger has to sit on a child of the enemy it removes.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Bomb"){
			Destroy(this.transform.parent.gameObject);
		}
	}
}
