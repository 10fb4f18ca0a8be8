using UnityEngine;

public class rating : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Pulses wider than tall (1.32 by 1.05), ping-ponging every half second.
	iTween.ScaleTo(this.gameObject,iTween.Hash("x", 1.32f, "y", 1.05f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType",iTween.LoopType.pingPong));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
