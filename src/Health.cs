/*
 * Shows health as copies of heartGUI laid out in rows, each heart worth healthPerHeart points.
 * AddHearts clones and places the hearts, raises maxHealth and refills currentHealth, while
 * modifyHealth changes and clamps currentHealth; both then call UpdateHearts to repaint every
 * heart.
 */
using UnityEngine;
using System.Collections;

public class Health : MonoBehaviour {

	//start hp
	public int startHealth;
	public int healthPerHeart;
	private int maxHealth;
	public int currentHealth;
	public Texture[] heartImages;
	private ArrayList hearts = new ArrayList();
	public GUITexture heartGUI;
	public float maxHeartsOnRow;
	private float spacingX;
	private float spacingY;
	public Vector3 pos;
	public float xOffset;
	public float yOffset;
	// Use this for initialization
	void Start () {
		spacingX = heartGUI.pixelInset.width;
		spacingY = -heartGUI.pixelInset.height;
		// Integer division drops any remainder: startHealth 35 with healthPerHeart 10 gives 3
		// hearts and maxHealth 30.
		AddHearts(startHealth / healthPerHeart);
	}
	//izveidot sirdis
	public void AddHearts(int n)
	{
		//sfera for sirdis
		for(int i = 0; i<n; i++)
		{
			//hierahija
			Transform _heartGUI = ((GameObject)Instantiate(heartGUI.gameObject, transform.position, Quaternion.identity)).transform;
			_heartGUI.parent = this.transform;
			// With maxHeartsOnRow 5 and 7 hearts already placed, the new heart goes to row 1,
			// column 2; spacingY is negative, so each later row sits one heart-height lower.
			int rowNumber = Mathf.FloorToInt(hearts.Count / maxHeartsOnRow);
			int columnNumber = (int)(hearts.Count - (rowNumber * maxHeartsOnRow));
			//sirdsu position
			_heartGUI.GetComponent<GUITexture>().pixelInset = new Rect(columnNumber * spacingX, rowNumber * spacingY, 36, 32);
			_heartGUI.GetComponent<GUITexture>().texture = heartImages[0];
			//sirdsu pievienosana
			hearts.Add(_heartGUI);
		}
		//hp 
		maxHealth = maxHealth + (n * healthPerHeart);
		currentHealth = maxHealth;
		UpdateHearts();
	}

	//hp atnemsana u
	public void modifyHealth(int amount)
	{
		currentHealth += amount;
		currentHealth = Mathf.Clamp(currentHealth, 0, maxHealth);
		UpdateHearts();
		
	}

	private void UpdateHearts()
	{
		//veids ka dalas
		bool isDone = false;
		int i = 0;
		// Hearts fully covered by currentHealth get the last image, the first heart that is not
		// full gets an image by its fraction, and every heart after it gets image 0.
		foreach(Transform heart in hearts)
		{
			if(isDone)
			{
				heart.guiTexture.texture = heartImages[0];
			}
			else
			{
				i++;
				//Sirdis ir pilna
				if(currentHealth >= (i * healthPerHeart))
				{
					heart.guiTexture.texture = heartImages[heartImages.Length - 1];
				}
				//Sirdss ir tuksa
				else
				{
					int heartFraction = healthPerHeart - (healthPerHeart * i - currentHealth);
					// Example with healthPerHeart 10, 5 images and currentHealth 21: at i = 3,
					// heartFraction = 10 - (30 - 21) = 1, and 1 * 5 / 10 = 0.
					int imageIndex = heartFraction * heartImages.Length / healthPerHeart;
					// Keeps a heart with any health left from looking empty, so in the 21 case the
					// third heart shows image 1.
					if(imageIndex == 0 && heartFraction > 0)
					imageIndex = 1;
					heart.guiTexture.texture =heartImages[imageIndex];
					isDone = true;
				}
			
			}
		}
	}
}
