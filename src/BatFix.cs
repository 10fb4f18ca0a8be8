/*
 * Runs a gluing-and-hammering scene as a chain of iTween callbacks on this object. Start rolls the
 * "Pieces" conveyor to its first stop, where stopBelt unlocks the Glue button. glue drops the
 * glue, and glueDone rolls the pieces on while FixStand descends. fixDone then carries the pieces
 * to the hammer, and stopBelt2 unlocks dragging the hammer. Hameering starts a looping swing whose
 * completions HammComp counts; the static next flag then carries "finished" to Update, unless
 * GameManager.Instance.Repeat forces one reload.
 */
using UnityEngine;


public class BatFix : MonoBehaviour {

    public GameObject glue1;
    public GameObject glue2;
    public GameObject belt;
    public GameObject handle;

    /// <summary>
    /// g counts glue presses, beltC counts conveyor stops and thok counts hammer-swing completions;
    /// Start resets all three.
    /// </summary>
    int g;
    int beltC;
    int thok;

    /// <summary>
    /// stop lets stopBelt2 enable the hammer only the first time it runs.
    /// </summary>
    bool stop;
    /// <summary>
    /// next is static, so it outlives a scene load; Start clears it so a value left from an earlier
    /// run doesn't trigger the ending at once.
    /// </summary>
    public static bool next;

 


    // Use this for initialization
    void Start()
    {
        // Random.Range with int arguments excludes the upper bound, so this picks one of children
        // 0 to 2 of FinalParticles.
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();


        // On a repeated run (Repeat set) the opening task sound is skipped.
        if (!GameManager.Instance.Repeat)
        {

            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        g = 0;
        beltC = 0;
        thok = 0;
        stop = true;
        BatFix.next = false;
        belt.GetComponent <tk2dSpriteAnimator >().Play();
	    // When Pieces reaches local x -6.52, iTween calls stopBelt on this object, which stops the
	    // belt animation started above.
	    iTween.MoveTo(GameObject.Find ("Pieces"),iTween.Hash ("x",-6.52f , "speed",5f ,"islocal",true ,"easetype",iTween.EaseType.linear ,"oncomplete","stopBelt" , "oncompletetarget",gameObject  ));
	}

	void OnNextBtn()
	{
		Application.LoadLevel ("12BatShine");    
	}

	// Update is called once per frame
	void Update () {

        // Polled each frame so HammComp can end the task just by setting the flag; clearing it
        // first makes the ending play once.
        if (BatFix.next)
        {
            BatFix.next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            // Slides NextBtn into view after a 1 s delay with a spring ease.
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 7.23f, "y", -0.5f, "speed", 6f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));

            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

          }
	}

	void stopBelt()
	{
        beltC++;
		belt.GetComponent <tk2dSpriteAnimator >().Stop();
        // stopBelt also runs when the second conveyor move started in glueDone finishes; beltC is
        // then 2, so only the first stop enables the Glue button.
        if (beltC == 1)
        {
            GameObject.Find("Glue").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Glue").GetComponent<ScaleBtnEffect>().enabled = true;
        }
	}

	void stopBelt2()
	{
        belt.GetComponent<tk2dSpriteAnimator>().Stop();
        // Enables the collider, HamDrag and ScaleBtnEffect on the first child of HammerStand, at
        // most once per scene run.
        if (stop)
        {
            stop = false;
            GameObject.Find("HammerStand").transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("HammerStand").transform.GetChild(0).gameObject.GetComponent<HamDrag>().enabled = true;
            GameObject.Find("HammerStand").transform.GetChild(0).gameObject.GetComponent<ScaleBtnEffect>().enabled  = true;
        }

	}


	void glue()
	{
        // The button is switched off before the drop starts, so further presses can't queue more
        // moves or raise g mid-drop.
        GameObject.Find("Glue").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Glue").GetComponent<ScaleBtnEffect>().enabled = false;

        // Pauses tweens already running on Glue so the drop below doesn't compete with them.
        iTween.Pause(GameObject.Find("Glue"));

        g++;
        iTween.MoveTo(GameObject.Find("Glue"), iTween.Hash("y", .52f, "speed", 2.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "glueDone", "oncompletetarget", this.gameObject));

	}



	void glueDone()
	{
        iTween.MoveTo(GameObject.Find("Glue"), iTween.Hash("y", 2.81f, "speed", 2.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		// On the first press (g == 1) the scene moves on: glue1 appears, the camera pans to x 0
		// and the belt carries Pieces to x -2.53, where stopBelt stops it again.
		if (g == 1) 
		{
			glue1.SetActive (true);
			iTween.MoveTo(GameObject.Find ("tk2dCamera"),iTween.Hash ("x",0f , "speed",3f ,"islocal",true ,"easetype",iTween.EaseType.linear  ));
			belt.GetComponent <tk2dSpriteAnimator >().Play();
			iTween.MoveTo(GameObject.Find ("Pieces"),iTween.Hash ("x",-2.53f , "speed",4f ,"islocal",true ,"easetype",iTween.EaseType.linear ,"oncomplete","stopBelt" , "oncompletetarget",gameObject  ));
            // FixStand calls fixDone when it arrives, and fixDone sends it back up.
            iTween.MoveTo(GameObject.Find("FixStand"), iTween.Hash("y", 1.3f, "speed", 2.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "fixDone", "oncompletetarget", this.gameObject));
            


		}
		// glue2 is shown only once g has reached 2.
		if (g == 2)
		{
            glue2.SetActive(true);
		}
	}



	void fixDone()
	{
		// Hides FixStand's first child before the stand rises back to y 3.9.
		GameObject.Find ("FixStand").transform.GetChild (0).gameObject.SetActive (false);
        iTween.MoveTo(GameObject.Find("FixStand"), iTween.Hash("y", 3.9f, "speed", 2.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		// With g still 1, this shows Bat1's second child, pans the camera to x 4.63 and carries
		// Pieces to x 3.34, whose arrival calls stopBelt2.
		if (g == 1)
		{
			GameObject.Find ("Bat1").transform.GetChild(1).gameObject.SetActive (true);
			iTween.MoveTo(GameObject.Find ("tk2dCamera"),iTween.Hash ("x",4.63f , "speed",3f ,"islocal",true ,"easetype",iTween.EaseType.linear  ));
			belt.GetComponent <tk2dSpriteAnimator >().Play();
			iTween.MoveTo(GameObject.Find ("Pieces"),iTween.Hash ("x",3.34f , "speed",4f ,"islocal",true ,"easetype",iTween.EaseType.linear ,"oncomplete","stopBelt2" , "oncompletetarget",gameObject  ));
		}
	}

	/// <summary>
	/// Public entry point for hammering; it plays the hammer sound and makes THammer visible by
	/// setting its alpha to 1.
	/// </summary>
	public void Hameering()
	{
       
        GameObject.Find("HammerSound").GetComponent<AudioSource>().Play();
		GameObject.Find ("THammer").GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
       
        // Switches off the hammer's collider and drag scripts when HamDrag is present, so the
        // hammer can't be grabbed while it swings.
        if (GameObject.Find("HammerStand").transform.GetChild(0).gameObject.GetComponent<HamDrag>())
        {
            
            GameObject.Find("HammerStand").transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("HammerStand").transform.GetChild(0).gameObject.GetComponent<HamDrag>().enabled = false;
            GameObject.Find("HammerStand").transform.GetChild(0).gameObject.GetComponent<ScaleBtnEffect>().enabled= false;
        }
        iTween.Pause(GameObject.Find("HammerStand"));


		// Rotates THammer to z 88 at 190 degrees per second with ping-pong looping; HammComp is
		// the completion callback that thok counts.
		iTween.RotateTo(GameObject.Find  ("THammer"),iTween.Hash ("z",88f ,"speed",190f , "easetype",iTween.EaseType.linear ,"loopType",iTween.LoopType.pingPong ,"oncomplete","HammComp" , "oncompletetarget",gameObject ));
	}

	void HammComp()
	{
		thok++;

        // Each call moves handle 0.15 left of its current local x; for example, starting from
        // 1.00, three calls take it to 0.55.
        iTween.MoveTo(handle, iTween.Hash("x", handle.transform.localPosition.x - .15f, "speed", 5f, "islocal", true, "easetype", iTween.EaseType.linear));
		// The third completion stops the swing, hides THammer with alpha 0 and stops the sound.
		if(thok ==3)
		{
			iTween.Stop(GameObject.Find ("THammer"));
			GameObject.Find("THammer").GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,0f);
            GameObject.Find("HammerSound").GetComponent<AudioSource>().Stop();
          

            // A repeat run clears Repeat and loads "11BatFix"; with Repeat now false, the
            // following pass ends by setting next.
            if (GameManager.Instance.Repeat)
            {
                GameManager.Instance.Repeat = false;
                Application.LoadLevel("11BatFix");
            }
            else
            {
                next = true;
            }
        }
	}

}
