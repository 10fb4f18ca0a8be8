/*
 * Shows and hides an exit confirmation panel by tweening it. Escape moves the panel to the origin
 * over 0.3 seconds, sets GameManager's b_ExitDialogEnable and disables the Play and RateUs
 * buttons. BtnNo reverses all three, sending the panel to x 10, and BtnYes quits the application.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour
{

    void Update()
    {
        // GetKey is true on every frame the key is held, so the tween restarts on each of those
        // frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "easeType", iTween.EaseType.easeOutQuad, "time", 0.3f, "oncomplete", string.Empty, "oncompletetarget", gameObject));
            GameManager.Instance.b_ExitDialogEnable = true;
            GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("RateUs").GetComponent<tk2dButton>().enabled = false;
        }
    }

    void BtnYes()
    {
		Application.Quit ();
    }

    void BtnNo()
    {
        GameManager.Instance.b_ExitDialogEnable = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(10, 0, 0), "easeType", iTween.EaseType.easeOutQuad, "time", 0.3f, "oncomplete", string.Empty, "oncompletetarget", gameObject));
        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("RateUs").GetComponent<tk2dButton>().enabled = true;
    }

}
