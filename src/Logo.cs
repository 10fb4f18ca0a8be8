using UnityEngine;

/// <summary>
/// First menu load only: shows the logo for a moment, then puts the menu in place and brings its
/// objects in, as later loads do at once.
/// </summary>
public class Logo : MonoBehaviour {

	public void StartLogo()
	{
		GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		Invoke("EndLogo", 2f);
	}

	void EndLogo()
	{
		GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("MainMenu").transform.position = new Vector2(0, 0);
		GameObject.Find("MainMenu").GetComponent<mainmenu>().StartMenuObjects();
	}
}
