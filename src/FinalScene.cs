/*
 * On start, schedules NextBtn to spring into place after 3 seconds, gives either Bat or Base an
 * opaque white colour depending on GameManager.Instance.BatNo, and shows an ad through
 * TsAdsManager. The public handlers load the main menu or the selection scene, or forward to
 * TsAdsManager.RateUs.
 */
using UnityEngine;

public class FinalScene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.03f, "y", -0.05f, "time", 2f, "delay", 3f, "islocal", true, "easetype", iTween.EaseType.spring));
        if (GameManager.Instance.BatNo == true)
        {
            GameObject.Find("Bat").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            GameObject.Find("Base").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }

		TsAdsManager.ShowChartboost ();

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onMain()
    {
        Application.LoadLevel("1Mainmenu");
    }

    public void onReplay()
    {
		Application.LoadLevel ("3Selection");
    }

    public void onRateUs()
	{
        TsAdsManager.RateUs();
    }
}
