using UnityEngine;

/// <summary>
/// Fades the screen in as its scene starts. BeginFade(1) fades it to black and returns how many
/// seconds that takes; the alpha is drawn over the screen in OnGUI.
/// </summary>
public class FadeInScene : MonoBehaviour {

	public Texture fadeOutTexture;
	public float fadeSpeed = 0.8f;
	private float alpha = 1.0f;
	private int fadeDir = -1;

	void OnGUI () {
		alpha = Mathf.Clamp01 (alpha + fadeDir * fadeSpeed * Time.deltaTime);
		GUI.color = new Color (0f, 0f, 0f, alpha);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	public float BeginFade (int direction) {
		fadeDir = direction;
		return 1f / fadeSpeed;
	}
}
