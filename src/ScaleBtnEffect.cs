using UnityEngine;

/// <summary>
/// The pulse that marks what can be used next. The scripts turn it off and then pause or stop the
/// object's tweens themselves.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Pulses to 1.1 and back every half second, for as long as the object's tweens run.
	iTween.ScaleTo(this.gameObject,iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "loopType",iTween.LoopType.pingPong));
	
	}
}
