/*
 * Drives the wood-slab machine: StartMachine tweens ToDrag, and each tween's completion calls
 * btncomp, which either makes the next ToDrag child draggable through Adding or, after three
 * completions, ends the task. A piece dropped by SlabBatDrag enters woodMove, whose moving and
 * iWood steps animate it through the machine and end with another ToDrag tween that calls btncomp
 * again. Static flags pass the finish and running states to Update, which spins the fan and plays
 * the end sequence, and to the bulb loop.
 */
using UnityEngine;
using System.Collections;

public class SlabBatObj : MonoBehaviour {

	/// <summary>
	/// Static handoff from btncomp to Update, which clears it and runs the finish camera and
	/// next-button tweens once.
	/// </summary>
	public static bool next;
	/// <summary>
	/// Static; true while the machine runs, which spins the fan and keeps the bulb loop going.
	/// </summary>
	public static bool OnStatus;
	private bool machineStart;
	/// <summary>
	/// Starts at -1 so the first Adding call enables child 0.
	/// </summary>
	public int c = -1;
	public GameObject[] lightBulb;
	public GameObject fan;
	/// <summary>
	/// Counts completed ToDrag tweens; 3 ends the task.
	/// </summary>
	int q;
	GameObject obj1;

	void Start ()
	{
		q = 0;
		OnStatus = false;
		machineStart = true;
		GameObject.Find ("FinalParticles").transform.GetChild(Random.Range (0 , 3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find ("ParSound").GetComponent<AudioSource>().Play ();
		GameObject.Find ("Indicators").transform.GetChild (1).gameObject.SetActive (true);
	}



	void Update ()
	{
	

		if (next) 
		{
			next = false;
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0 , 4)).gameObject.GetComponent<AudioSource>().Play();
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x" , 0.0f , "speed", 4.0f , "delay", 0f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack));
			// The next button slides in after a 2 second delay.
			iTween.MoveTo (GameObject.Find ("NextBtn"), iTween.Hash ("x" , 3.37 , "y" ,-0.13f , "speed", 6.0f, "Delay", 2.0f ,"islocal", true , "easetype", iTween.EaseType.easeInOutSine ));	
			GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0 , 3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find ("ParSound").GetComponent<AudioSource>().Play ();
		}
		if (OnStatus)
		{
				// 400 degrees per second clockwise around z, scaled by frame time.
				fan.transform.Rotate(0 ,0,-Time.deltaTime*20* 20);
		}
		
	}
	public void Adding()
	{
		GameObject.Find ("FinalParticles").transform.GetChild(Random.Range (0 , 3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find ("ParSound").GetComponent<AudioSource>().Play ();
		c++;
		// No task sound on the first piece, when c has just become 0.
		if (c != 0) 
		{
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0 , 4)).gameObject.GetComponent<AudioSource>().Play();
		}
		// c has to be a valid child index of ToDrag.
		GameObject.Find ("ToDrag").transform.GetChild (c).gameObject.AddComponent <SlabBatDrag>();
		GameObject.Find ("ToDrag").transform.GetChild (c).gameObject.AddComponent <ScaleBtnEffect>();
	}
	void ResetAll()
	{
		foreach (GameObject obj in lightBulb) 
		{
			obj.SetActive(false);
		}
	}
	/// <summary>
	/// Switches the bulbs on one every 0.3 seconds, then after 0.4 seconds turns all off; 5 bulbs
	/// give a 1.9 second cycle. It repeats while OnStatus stays true, so clearing the flag ends the
	/// loop after the current cycle.
	/// </summary>
	IEnumerator starting()
	{
		for (int i=0; i<lightBulb.Length; i++) 
		{
			yield return new WaitForSeconds (0.3f);
			lightBulb [i].SetActive (true);
		}
		yield return new WaitForSeconds (0.4f);
		ResetAll ();
		if (OnStatus) {
			StartCoroutine (starting ());
		}
		
	}
	public void StartMachine()
	{
		// The click sound plays on every press, the machine sound only when starting.
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
		if(machineStart)
		{
			GameObject.Find ("MachineSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Indicators").transform.GetChild (1).gameObject.SetActive (false);
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x" , -3.53 , "speed", 3.5f , "delay", 0f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack));	
			// Completing this tween calls btncomp with q going from 0 to 1, which enables the
			// first piece.
			iTween.MoveTo (GameObject.Find ("ToDrag"), iTween.Hash ("x" , -5.82 , "time" ,2.0f ,"delay",1f ,"islocal", true , "easetype", iTween.EaseType.easeInOutBack , "oncomplete" , "btncomp" , "oncompletetarget" , gameObject ));	
			GameObject.Find ("LeftMach").transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find ("OnButton").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("OnButton").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("on (button)"));
			machineStart = false;
			OnStatus = true;
			StartCoroutine (starting ());
			// The button is disabled after starting, so the else branch runs only once it is
			// enabled again.
			GameObject.Find ("OnButton").GetComponent<tk2dButton>().enabled = false;
		}
		else
		{
			GameObject.Find ("OnButton").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("OnButton").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("off (button)"));
			OnStatus = false;
			machineStart = true;
		}
	}
	/// <summary>
	/// Trace: the first call sets q=1 and enables child 0; after the first piece q=2 enables child
	/// 1; after the second piece q=3 finishes instead of adding.
	/// </summary>
	void btncomp ()
	{
		q++;
		GameObject.Find ("LeftMach").transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find ("RightMach").transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
		if (q < 3) 
		{
			Adding ();
		}
		if (q == 3) 
		{
			GameObject.Find ("FinalParticles").transform.GetChild(Random.Range (0 , 3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find ("ParSound").GetComponent<AudioSource>().Play ();
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0 , 4)).gameObject.GetComponent<AudioSource>().Play();
			// Update handles the finish on the next frame.
			next = true;
			GameObject.Find ("MachineSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("OnButton").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("OnButton").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("off (button)"));
			OnStatus = false;
		}
	}
	public void woodMove(GameObject obj)
	{
		// obj1 is shared with moving and iWood, so it must stay the same piece until iWood has
		// run.
		obj1 = obj;
		StartCoroutine (moving());
		// Stopped again in iWood once the piece finishes.
		GameObject.Find ("Machine2Sound").GetComponent<AudioSource> ().Play ();
	}
	IEnumerator moving()
	{
	iTween.MoveTo (obj1 ,iTween.Hash ("x" ,11.31 , "speed", 3.5f , "delay", 0f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack) );
	iTween.MoveTo (GameObject.Find ("tk2dCamera"),iTween.Hash ("x" ,4.14f , "speed", 3.5f , "delay", 0.2f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack) );

	// Gives the piece and camera tweens time to run before the second stage.
	yield return new WaitForSeconds (2.0f);
	GameObject.Find ("I"+obj1.transform.name).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	// Its oncomplete calls iWood on this object.
	iTween.MoveTo (GameObject.Find ("I"+obj1.transform.name),iTween.Hash ("x" ,16.15 , "speed", 3.5f , "delay", 0f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack , "oncomplete" , "iWood" , "oncompletetarget" , gameObject) );
	}

	void iWood ()
	{
		GameObject.Find ("Machine2Sound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("I"+obj1.transform.name).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find ("P"+obj1.transform.name).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		// Skipped on the second piece, since the task then ends and Update sends the camera to x
		// 0.
		if (q != 2) 
		{
	iTween.MoveTo (GameObject.Find ("tk2dCamera"),iTween.Hash ("x" ,-3.53 , "speed", 3.5f , "delay", 0.7f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack) );
		}
		// LeftMach resumes only after the first piece; btncomp stops it each time.
		if (q == 1) 
		{
	 		GameObject.Find ("LeftMach").transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		}
	// Completion calls btncomp, advancing q.
	iTween.MoveTo (GameObject.Find ("ToDrag"),iTween.Hash ("x" ,1.75 , "time", 2.0f , "delay", 0.1f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack, "oncomplete" , "btncomp" , "oncompletetarget" , gameObject  ) );
	}
	/// <summary>
	/// Loads the scene named 6Buffering.
	/// </summary>
	void OnNextBtn()
	{
		Application.LoadLevel("6Buffering");
	}

}
