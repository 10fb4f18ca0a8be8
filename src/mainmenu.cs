/*
 * Runs the main menu scene. Start keeps one background sound playing and checks a GameManager
 * flag: when it is false, the flag is set and the logo sequence starts; otherwise the menu is
 * moved into view and StartMenuObjects animates it at once. Button handlers load the game scene or
 * call the rating routine.
 */
using UnityEngine;


public class mainmenu : MonoBehaviour {

	public GameObject play;
	public GameObject rateus;
	
	public GameObject eye1;
	public GameObject eye2;
	
	
	void Start () {
	
		if(!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying)
		 {
			GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
		}
		
		// Setting the flag here means any later Start that finds it true skips the logo and shows
		// the menu directly.
		if(!GameManager.Instance.b_IsFirstTime)
		{
		GameManager.Instance.b_IsFirstTime=true;
		GameObject.Find("LogoObject").GetComponent<Logo>().StartLogo();
		}
		else
		{
		// Puts the menu at the origin so the animated logo and buttons appear on screen without
		// the logo sequence.
		GameObject.Find("MainMenu").transform.position=new Vector2(0,0);
		StartMenuObjects();
		
		}
		Screen.fullScreen=false;	
	}
	
	public void StartMenuObjects()
	{
		// Logo and buttons slide to their local positions with spring easing; the buttons start
		// after 2.2 seconds, after the logo's 1 second delay and 2 second move.
		iTween.MoveTo(GameObject.Find("Logo"),iTween.Hash("x", -2.037176f, "y", 0.6196759f, "time", 2.0f, "delay", 1.0f, "islocal", true, "easetype",iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("Play"),iTween.Hash("x", 2.56f, "y", -2.21f, "speed", 2.5f, "delay", 2.2f, "islocal", true, "easetype",iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("RateUs"),iTween.Hash("x", -2.5f, "y", -2.21f, "speed", 2.5f, "delay", 2.2f, "islocal", true, "easetype",iTween.EaseType.spring));
		
		iTween.ScaleTo(GameObject.Find("Play"),iTween.Hash("x", 1.05f, "y", 1.05f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType",iTween.LoopType.pingPong));
		
		iTween.RotateTo(GameObject.Find("RateUs"),iTween.Hash("z", 10.0f, "speed", 15.0f, "easetype", iTween.EaseType.linear, "loopType",iTween.LoopType.pingPong));
		
		GameObject.Find("BladeSound").GetComponent<AudioSource>().Play();
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Set again every frame rather than only once in Start.
		Screen.orientation=ScreenOrientation.LandscapeLeft ;
	
	}
	
	public void OnPlay()
	{
		Application.LoadLevel("2TreeCutting");
	}
	
	public void OnRateUs()
	{
			TsAdsManager.RateUs();
	
	}

}
