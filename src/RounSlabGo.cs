using UnityEngine;

public class RounSlabGo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnNextBtn()
	{
		// Scene name must match an entry in the build settings.
		Application.LoadLevel("7BufferingBasebal");
	}
}
