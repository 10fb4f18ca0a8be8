/*
 * Sets the game-wide GameManager flags to true when this screen starts and, on either selection,
 * loads the bat or ball scene and records the choice in BatNo.
 */
using UnityEngine;

public class SelectBat : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GameManager.Instance.Repeat = true;
        GameManager.Instance.RepeatShine = true;
		GameManager.Instance.RepeatGrip = true;
		GameManager.Instance.RepeatBaseCut = true;

		GameManager.Instance.BaseShine = true;
		GameManager.Instance.BaseStickers = true;
        GameManager.Instance.BaseCircle = true;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void BatSelect()
	{
		Application.LoadLevel ("4WoodSlab");
        // Still assigned, since this line runs in the same call after LoadLevel returns.
        GameManager.Instance.BatNo = true;
	}
	void BaseballSelect()
	{
		Application.LoadLevel ("5RoundSlab");
        GameManager.Instance.BatNo = false;

	}
}
