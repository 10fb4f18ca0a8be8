using UnityEngine;

public class GearMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rotates only while the belt animation is enabled and playing, so the gears follow the
        // conveyor.
        if (GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Playing && GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().enabled)
        {
            // 20*20 gives 400 degrees per second, clockwise.
            transform.Rotate(0, 0, -Time.deltaTime * 20 * 20);
        }
	}
}
