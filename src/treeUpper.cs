/*
 * Animates the two parts of a cut tree apart with iTween, each part moved and rotated by its own
 * public method.
 */
using UnityEngine;

public class treeUpper : MonoBehaviour {

	void Start () {
	
	}

	public GameObject upperPart;
	public GameObject lowerPart;
	
	public void UpperPart()
	{
		// The upper part waits 0.2 seconds, then slides linearly to a fixed local position while
		// turning to -140 degrees on z.
		iTween.MoveTo(upperPart,iTween.Hash("x", 4.58844f, "y", -0.88536f, "speed", 7.0f, "delay", 0.2f, "islocal", true, "easetype",iTween.EaseType.linear));
		iTween.RotateTo(upperPart,iTween.Hash("z", -140f,"speed", 110f,"easetype", iTween.EaseType.linear));
	
	
	}
	
	public void CenterPart()
	{
		iTween.MoveTo(lowerPart,iTween.Hash("x", -0.14f ,"y", -2.11f,"speed", 2f, "delay", 0.2f, "islocal", true, "easetype",iTween.EaseType.linear));
		iTween.RotateTo(lowerPart,iTween.Hash("z", 97.53f,"speed", 120f  ,"easetype", iTween.EaseType.linear));


	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
