/*
 * Runs a press-and-stamp scene as a chain of iTween and Invoke callbacks. Start rolls "Pieces" to
 * its first stop, where stopBelt unlocks the Grip button. Gripping lowers the press, and
 * AterGripping swaps the piece sprite, pans the camera and rolls the pieces on. CamComplete adds
 * drag scripts to Stamp, and Stamping then triggers stampComp and setFalse after short delays. The
 * static next flag hands completion to Update, unless GameManager.Instance.RepeatGrip forces one
 * reload.
 */
using UnityEngine;

public class BatGrip : MonoBehaviour {

	/// <summary>
	/// count counts conveyor stops; only the first unlocks the Grip button.
	/// </summary>
	int count;
	public GameObject belt;
    public GameObject Grip;
    public GameObject GripBat;

    private GameObject obj1;

    private bool onetime;
    /// <summary>
    /// Static, so it outlives a scene load; Start clears it before the run begins.
    /// </summary>
    public static bool next;

	// Use this for initialization
	 void Start () {

		count =0;
        onetime = true;
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

        // The task sound is skipped on a repeated run.
        if (!GameManager.Instance.RepeatGrip)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }

        next = false;
        belt.GetComponent<tk2dSpriteAnimator>().Play();
		// Arrival at local x -4.53 calls stopBelt.
		iTween.MoveTo(GameObject.Find ("Pieces"),iTween.Hash ("x",-4.53f , "speed",5f ,"islocal",true ,"easetype",iTween.EaseType.linear ,"oncomplete","stopBelt" , "oncompletetarget",gameObject  ));

	}

    void Update()
    {
        // Polled so setFalse can finish the task just by setting next; it is cleared first so the
        // ending plays once.
        if (BatGrip.next)
        {
            BatGrip.next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();

            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 7.23f, "y", -0.5f, "speed", 6f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        }
    }


	void stopBelt()
	{
        count ++;
		belt.GetComponent <tk2dSpriteAnimator >().Stop();

        if (count ==1)
        {
            Grip.GetComponent<tk2dButton>().enabled = true;
            Grip.GetComponent<ScaleBtnEffect>().enabled = true;
        }

	}

	void stopBelt2()
	{
        // Here the animator component is disabled, whereas stopBelt only stops its animation.
        belt.GetComponent<tk2dSpriteAnimator>().enabled = false;

    }

    void Gripping()
	{
        GameObject.Find("MachineSound").GetComponent<AudioSource>().Play();
        // The button is turned off before the press moves, so it can't be pressed again mid-move.
        Grip.GetComponent<tk2dButton>().enabled = false;
        Grip.GetComponent<ScaleBtnEffect>().enabled = false;

        iTween.Pause(Grip);

        // After a 0.3 s delay the press drops to local y 1.91 and calls AterGripping on arrival.
        iTween.MoveTo(Grip, iTween.Hash("y", 1.91f, "speed", 2f, "delay", .3f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "AterGripping", "oncompletetarget", this.gameObject));
	}

	void AterGripping()
	{
        // The press goes back up.
        iTween.MoveTo(Grip, iTween.Hash("y", 3.39f, "speed", 2f, "delay", .3f, "islocal", true, "easetype", iTween.EaseType.linear));
        // Making the first child of Pieces opaque and the second transparent swaps which piece
        // sprite shows.
        GameObject.Find("Pieces").transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find ("Pieces").transform.GetChild (1).gameObject.GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,0f);
		// Both moves wait 1 s; the camera's arrival at x 4.65 calls CamComplete, and the arrival
		// of Pieces at x 4.02 calls stopBelt2.
		iTween.MoveTo(GameObject.Find ("tk2dCamera"),iTween.Hash ("x",4.65f , "speed",4f ,"delay",1f ,"islocal",true ,"easetype",iTween.EaseType.linear ,"oncomplete","CamComplete" , "oncompletetarget",gameObject  ));
		iTween.MoveTo(GameObject.Find ("Pieces"),iTween.Hash ("x",4.02f , "speed",5f  ,"delay",1f ,"islocal",true ,"easetype",iTween.EaseType.linear ,"oncomplete","stopBelt2" , "oncompletetarget",gameObject  ));
		belt.GetComponent <tk2dSpriteAnimator >().Play();
        GameObject.Find("MachineSound").GetComponent<AudioSource>().Stop();
	}

	void CamComplete()
	{
        // onetime keeps AddComponent from stacking duplicate drag components on Stamp.
        if (onetime)
        {
            onetime = false;
            GameObject.Find("Stamp").AddComponent<StampDrag>().enabled = true;
            GameObject.Find("Stamp").AddComponent<ScaleBtnEffect>().enabled = true;
        }
	}

	void Stamping()
	{
        GameObject.Find("StampSound").GetComponent<AudioSource>().Play();
        GameObject.Find("PStamp").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("PStamp").GetComponent<ScaleBtnEffect>().enabled = false;

        // Stops PStamp's tweens so the punch below starts from a still object.
        iTween.Stop(GameObject.Find("PStamp"));

        iTween.PunchPosition(GameObject.Find("PStamp"), iTween.Hash("x", -1f, "y", -1.6f, "time", .7f, "islocal", true, "easetype", iTween.EaseType.linear));
        // stampComp runs 0.1 s later, while the 0.7 s punch is still playing.
        Invoke("stampComp", .1f);
      

	}

	void stampComp()
	{
        // Hides the first two children of Pieces and shows the third.
        GameObject.Find("Pieces").transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find ("Pieces").transform.GetChild (1).gameObject.GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,0f);
		GameObject.Find ("Pieces").transform.GetChild (2).gameObject.GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
       
        // setFalse runs 0.5 s after the sprite swap.
        Invoke("setFalse", 0.5f);
       

	}

    void setFalse()
    {
        GameObject.Find("PStamp").SetActive(false);
        // A repeat run clears RepeatGrip and loads "13BatGrip"; the next pass then ends by setting
        // next.
        if (GameManager.Instance.RepeatGrip)
        {
            GameManager.Instance.RepeatGrip = false;
            Application.LoadLevel("13BatGrip");
        }
        else
        {
            next = true;
        }
    }

    void OnNextBtn()
    {
        Application.LoadLevel("14BatPacking");
    }
}
