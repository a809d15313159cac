using UnityEngine;
using System.Collections;

public class intro : MonoBehaviour {
	// Use this for initialization
	void Start () {
        StartCoroutine(FadeonLoadLevel());

	}

    // Update is called once per frame
    void Update() {


    }

    void Awake()
    {

    }


    IEnumerator FadeonLoadLevel()
    {
        yield return new WaitForSeconds(2f); // wait is so that no black frames before fade in
        float fadeTime = GameObject.Find("Main Camera").GetComponent<FadeInScene>().BeginFade(1);
        // Waits for the duration BeginFade returns, so the menu loads only after the fade
        // completes.
        yield return new WaitForSeconds(fadeTime);
        Application.LoadLevel("MainMenu");
    }
	

}
