/*
 * Runs a machine sequence in which the children of ToDrag become draggable one at a time, each
 * accepted piece is animated through the machine, and the task ends after three ToDrag tweens have
 * completed. StartMachine begins the chain with a ToDrag tween whose completion callback btncomp
 * either enables the next piece through Adding or, on its third call, finishes the task. woodMove,
 * moving and iWood carry one piece through, and iWood's closing tween calls btncomp again, so
 * tween callbacks set the order of every step. The static flags next and OnStatus carry state from
 * these callbacks to Update and to the bulb coroutine.
 */
using UnityEngine;
using System.Collections;

public class PackBatObj : MonoBehaviour {
	
	/// <summary>
	/// Static, so it is shared by all instances; btncomp sets it and Update consumes it.
	/// </summary>
	public static bool next;
	/// <summary>
	/// Static running flag: while true, Update spins both fans and starting keeps relooping.
	/// </summary>
	public static bool OnStatus;
	/// <summary>
	/// True when the next StartMachine call should start the machine rather than switch it off.
	/// </summary>
	private bool machineStart;
	/// <summary>
	/// Index of the ToDrag child last made draggable; starting at -1 makes the first Adding call
	/// target child 0.
	/// </summary>
	public int c = -1;
	public GameObject[] lightBulb;
	public GameObject fan;
	public GameObject fan2;
	/// <summary>
	/// Number of completed ToDrag tweens; reaching 3 ends the task.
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
		// Shows the second indicator child; StartMachine hides it again when the machine starts.
		GameObject.Find ("Indicators").transform.GetChild (1).gameObject.SetActive (true);
	}

	void Update ()
	{
		if (next) 
		{
			// Cleared first so the finish sequence runs on this frame only.
			next = false;
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0 , 4)).gameObject.GetComponent<AudioSource>().Play();
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x" , 0.0f , "speed", 4.0f , "delay", 0f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack));
			iTween.MoveTo (GameObject.Find ("NextBtn"), iTween.Hash ("x" , 2.3698 , "y" ,0.1123f , "speed", 6.0f, "Delay", 2.0f ,"islocal", true , "easetype", iTween.EaseType.easeInOutSine ));	
			GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0 , 3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find ("ParSound").GetComponent<AudioSource>().Play ();
		}
		if (OnStatus)
		{
				// 20*20 gives 400 degrees per second clockwise around z, independent of frame
				// rate.
				fan.transform.Rotate(0 ,0,-Time.deltaTime*20* 20);
                fan2.transform.Rotate(0, 0, -Time.deltaTime * 20 * 20);
		}
		
	}
	public void Adding()
	{
		GameObject.Find ("FinalParticles").transform.GetChild(Random.Range (0 , 3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find ("ParSound").GetComponent<AudioSource>().Play ();
		c++;
		// The first call, when c has just become 0, skips the task sound; later calls play one.
		if (c != 0) 
		{
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0 , 4)).gameObject.GetComponent<AudioSource>().Play();
		}
		// c must stay below ToDrag's child count, since GetChild takes an in-range index.
		GameObject.Find ("ToDrag").transform.GetChild (c).gameObject.AddComponent <PackBatDrag>();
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
	/// Lights the bulbs one every 0.3 seconds, waits 0.4 seconds, turns all off, and repeats while
	/// OnStatus is true; with 4 bulbs a cycle takes 4*0.3+0.4 = 1.6 seconds. Clearing OnStatus ends
	/// the loop only at the end of a cycle.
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
		GameObject.Find ("MachineSound").GetComponent<AudioSource> ().Play ();
		if(machineStart)
		{
			GameObject.Find ("Indicators").transform.GetChild (1).gameObject.SetActive (false);
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x" , -3.53 , "speed", 3.5f , "delay", 0f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack));	
			// Its oncomplete calls btncomp on this object, which makes the first piece draggable.
			iTween.MoveTo (GameObject.Find ("ToDrag"), iTween.Hash ("x" , -5.82 , "time" ,2.0f ,"delay",1f ,"islocal", true , "easetype", iTween.EaseType.easeInOutBack , "oncomplete" , "btncomp" , "oncompletetarget" , gameObject ));	
			GameObject.Find ("LeftMach").transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
			GameObject.Find ("OnButton").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("OnButton").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("on liver"));
			machineStart = false;
			OnStatus = true;
			StartCoroutine (starting ());
			// With the button disabled, the else branch can only run once its tk2dButton is
			// enabled again.
			GameObject.Find ("OnButton").GetComponent<tk2dButton>().enabled = false;
		}
		else
		{
			GameObject.Find ("OnButton").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("OnButton").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("off (button)"));
			machineStart = true;
			OnStatus = false;
		}
	}
	/// <summary>
	/// Called at the end of every ToDrag tween. Trace: StartMachine's tween gives q=1 and enables
	/// child 0; the tween after the first piece gives q=2 and enables child 1; the tween after the
	/// second gives q=3 and finishes.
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
			GameObject.Find ("MachineSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("OnButton").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("OnButton").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("off liver"));
			// Stops the fans at once and lets the bulb loop end after its current cycle.
			OnStatus = false;
			// Update sees this on the next frame, moves the camera to x 0 and brings in the next
			// button.
			next = true;
		}
	}
	/// <summary>
	/// Stores the piece in obj1 for moving and iWood, so a second call before iWood runs replaces
	/// the piece they act on.
	/// </summary>
	public void woodMove(GameObject obj)
	{
		obj1 = obj;
		StartCoroutine (moving());
	}
	IEnumerator moving()
	{
	iTween.MoveTo (obj1 ,iTween.Hash ("x" ,11.31 , "speed", 3.5f , "delay", 0f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack) );
	iTween.MoveTo (GameObject.Find ("tk2dCamera"),iTween.Hash ("x" ,4.14f , "speed", 3.5f , "delay", 0.2f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack) );
		
	yield return new WaitForSeconds (2.0f);
	GameObject.Find ("I"+obj1.transform.name).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	// Its oncomplete calls iWood on this object.
	iTween.MoveTo (GameObject.Find ("I"+obj1.transform.name),iTween.Hash ("x" ,16.15 , "speed", 3.5f , "delay", 0f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack , "oncomplete" , "iWood" , "oncompletetarget" , gameObject) );
	}

	void iWood ()
	{
		GameObject.Find ("I"+obj1.transform.name).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find ("P"+obj1.transform.name).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		// On the second piece q is 2, so the camera stays put; the following btncomp ends the task
		// and Update moves the camera to x 0 instead.
		if (q != 2) 
		{
	iTween.MoveTo (GameObject.Find ("tk2dCamera"),iTween.Hash ("x" ,-3.53 , "speed", 3.5f , "delay", 0.7f, "islocal", true, "easetype" ,iTween.EaseType.easeInOutBack) );
		}
		// Only after the first piece does the left machine animate again, since btncomp stops it
		// each time.
		if (q == 1) 
		{
			GameObject.Find ("LeftMach").transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		}
	// Always ends with a ToDrag tween whose completion calls btncomp, which advances q.
	iTween.MoveTo (GameObject.Find ("ToDrag"), iTween.Hash ("x" , 1.75 , "time" ,2.0f ,"delay",0.1f ,"islocal", true , "easetype", iTween.EaseType.easeInOutBack , "oncomplete" , "btncomp" , "oncompletetarget" , gameObject ));	
	}
	/// <summary>
	/// Loads the scene named FinalScene.
	/// </summary>
	void OnNextBtn()
	{
		Application.LoadLevel("FinalScene");
	}

}
