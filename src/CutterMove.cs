using UnityEngine;

public class CutterMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Ping-pongs between the current y and -0.23 forever; nothing here stops it.
    /// </summary>
    public void CutterStart()
    {
            iTween.MoveTo(gameObject, iTween.Hash("y", -0.23f, "speed", 2f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
    }
}
