using UnityEngine;

/// <summary>
/// Applies alpha every frame with a white tint, which overwrites any other color set on this
/// SpriteRenderer.
/// </summary>
public class opacity_editor : MonoBehaviour {

	public float alpha;
	private SpriteRenderer SR;

	// Use this for initialization
	void Start () {
		SR = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		SR.color = new Color (1f, 1f, 1f, alpha);
	}
}
