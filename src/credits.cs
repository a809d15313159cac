using UnityEngine;

/// <summary>
/// The same script serves the open button (credit_btn) and the close control (credit_menu).
/// creditsShown records whether the panel is showing.
/// </summary>
public class credits : MonoBehaviour 
{
    public bool credit_btn;
    public bool credit_menu;
    public GameObject credit;
    private bool creditsShown;
	// Use this for initialization
	void Start () 
    {
        credit.renderer.enabled = false;
        credit.collider.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // While the panel is open, the three menu buttons lose their colliders every frame so
        // touches cannot reach them behind it.
        if (creditsShown == true)
        {
            GameObject.Find("level_select_btn").collider.enabled = false;
            GameObject.Find("quit_btn").collider.enabled = false;
            GameObject.Find("creditsButton").collider.enabled = false;
        }
        if (creditsShown == false)
        {
            GameObject.Find("level_select_btn").collider.enabled = true;
            GameObject.Find("quit_btn").collider.enabled = true;
            GameObject.Find("creditsButton").collider.enabled = true;
        }
	}

    void OnTouchDown()
    {
        // If both flags are set, one touch opens and then closes the panel, leaving it hidden.
        if (credit_btn == true)
        {
            credit.renderer.enabled = true;
            credit.collider.enabled = true;
            creditsShown = true;
        }

        if (credit_menu == true)
        {
            credit.renderer.enabled = false;
            credit.collider.enabled = false;
            creditsShown = false;

        }
    }
}
