/*
 * Steps the player through building a bat handle by making one object of Todrag draggable at a
 * time. Adding advances c and adds BatHanDrag and ScaleBtnEffect to Todrag[c], and BatHanDrag
 * calls Adding, glue or Rubber when a piece is dropped. glue and Rubber count their uses in g and
 * r, keep the target in obj1, and start a coroutine that reveals a clipped layer and then calls
 * Adding, so the next piece unlocks only after the pour. Setting the static next ends the task:
 * Update pans the camera to x 0 and brings in the next button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BatHanObj : MonoBehaviour {

    public static bool next;
    public GameObject[] Todrag;
    /// <summary>
    /// c is the Todrag index of the piece currently draggable; it starts at -1 so the first Adding
    /// call lands on 0.
    /// </summary>
    public int c = -1;
    public int g;
    public int r;
    /// <summary>
    /// obj1 holds the preview object of the latest glue or Rubber call; the coroutines read it
    /// again after their waits.
    /// </summary>
    private GameObject obj1;

    /// <summary>
    /// Home positions of the Rubber and Glue bottles, read in Start and restored after each pour.
    /// </summary>
    Vector3 rubberBottel;
    Vector3 glueBottel;

    void Start()
    {
        rubberBottel = GameObject.Find("Rubber").transform.localPosition;
        glueBottel = GameObject.Find("Glue").transform.localPosition;
        g = 0;
        r = 0;
        BatHanObj.next = false;
        // This first call unlocks Todrag[0]; with c then 0, it plays particles but no task sound.
        Adding();
    }

    void Update()
    {
        if (BatHanObj.next)
        {
            BatHanObj.next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 0f, "speed", 4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
            // NextBtn slides in after a 2 s delay with a spring ease.
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.37, "y", -0.13f, "speed", 6f, "Delay", 2f, "islocal", true, "easetype", iTween.EaseType.spring));

            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        }
    }
	
	
    public void Adding()
    {
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

        // Each call advances one step, so Todrag needs at least as many entries as there are
        // Adding calls.
        c++;
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
		
        Todrag[c].gameObject.AddComponent<BatHanDrag>();
        Todrag[c].gameObject.AddComponent<ScaleBtnEffect>();
    }


  public void glue(GameObject obj)
    {
        g++;
        obj1 = obj;
        // Lifts the preview object to local y 4.469 at speed 1.2 while the coroutine fills the
        // layer.
        iTween.MoveTo(obj, iTween.Hash("y", 4.469f, "speed", 1.2f, "islocal", true, "easetype", iTween.EaseType.linear));
		StartCoroutine(PutGlue());
    }

	private IEnumerator PutGlue()
	{
		// g selects the layer: glueLayer, glueLayer2, glueLayer3 or glueLayer4 for g from 1 to 4;
		// any other value does nothing.
		if (g == 1) 
		{
			// Grows the clip rect's height from 0 in steps of 0.02 every 0.05 s, about fifty steps
			// or roughly 2.5 s, so the layer appears gradually.
			for(float i=0; i<=1;i+=0.02f)
			{
				yield return new WaitForSeconds(0.05f);
				GameObject.Find ("glueLayer").GetComponent <tk2dClippedSprite >().ClipRect = new Rect (0,0,1,i);
				// Runs on the last step, when i is close to 1: the bottle returns home and shows
				// again, the preview is hidden, and after 0.65 s the preview is parked at a fixed
				// position before Adding unlocks the next piece.
				if(i>0.9999995f)
				{
					GameObject.Find ("Glue").transform.localPosition = glueBottel;
					GameObject.Find ("Glue").GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
					obj1.GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,0f);
					yield return new WaitForSeconds (0.65f);
					obj1.transform.localPosition = new Vector3 (2.402f,0.7f,0);
                    Adding();
				}
			}
		}

		if (g == 2) 
		{
			for(float i=0; i<=1;i+=0.02f)
			{
				yield return new WaitForSeconds(0.05f);
				GameObject.Find ("glueLayer2").GetComponent <tk2dClippedSprite >().ClipRect = new Rect (0,0,1,i);
				if(i>0.9999995f)
				{
					obj1.GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,0f);
					GameObject.Find ("Glue").transform.localPosition = glueBottel;
					GameObject.Find ("Glue").GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
					yield return new WaitForSeconds (0.65f);
					obj1.transform.localPosition = new Vector3 (2.56858f,0.7f,0);
                   Adding();
				}
			}
		}
		if (g == 3) 
		{
			for(float i=0; i<=1;i+=0.02f)
			{
				yield return new WaitForSeconds(0.05f);
				GameObject.Find ("glueLayer3").GetComponent <tk2dClippedSprite >().ClipRect = new Rect (0,0,1,i);
				if(i>0.9999995f)
				{
					obj1.GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,0f);
					GameObject.Find ("Glue").transform.localPosition = glueBottel;
					GameObject.Find ("Glue").GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
					yield return new WaitForSeconds (0.65f);
					obj1.transform.localPosition = new Vector3 (2.617f,0.7f,0);
                    Adding();
				}
			}
		}

		// The fourth pour skips the 0.65 s wait and leaves obj1 where it is.
		if (g == 4) 
		{
			for(float i=0; i<=1;i+=0.02f)
			{
				yield return new WaitForSeconds(0.05f);
				GameObject.Find ("glueLayer4").GetComponent <tk2dClippedSprite >().ClipRect = new Rect (0,0,1,i);
				if(i>0.9999995f)
				{
					obj1.GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,0f);
					GameObject.Find ("Glue").transform.localPosition = glueBottel;
					GameObject.Find ("Glue").GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
                    Adding();
				}
			}
		}
	}

    public void Rubber(GameObject obj)
    {
        r++;
        obj1 = obj;
        iTween.MoveTo(obj, iTween.Hash("y", 4.469f, "speed", 1.2f, "islocal", true, "easetype", iTween.EaseType.linear));
		StartCoroutine(PutRubber());
    }
		
	private IEnumerator PutRubber()
	{
		// Same scheme as PutGlue, with r selecting rubberLayer or rubberLayer2.
		if (r == 1) 
		{
			for(float i=0; i<=1;i+=0.02f)
			{
				yield return new WaitForSeconds(0.05f);
				GameObject.Find ("rubberLayer").GetComponent <tk2dClippedSprite >().ClipRect = new Rect (0,0,1,i);
				if(i>0.9999995f)
				{
					obj1.GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,0f);
					GameObject.Find ("Rubber").transform.localPosition = rubberBottel;
					GameObject.Find ("Rubber").GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
					yield return new WaitForSeconds (0.65f);
					obj1.transform.localPosition = new Vector3 (2.58f,0.7f,0);
                    Adding();
				}
			}
		}

		// The second rubber pour, like the fourth glue pour, calls Adding without the wait or
		// repositioning.
		if (r == 2) 
		{
			for(float i=0; i<=1;i+=0.02f)
			{
				yield return new WaitForSeconds(0.05f);
				GameObject.Find ("rubberLayer2").GetComponent <tk2dClippedSprite >().ClipRect = new Rect (0,0,1,i);
				if(i>0.9999995f)
				{
					obj1.GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,0f);
					GameObject.Find ("Rubber").transform.localPosition = rubberBottel;
					GameObject.Find ("Rubber").GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
                    Adding();
				}
			}
		}
	}
    void OnNextBtn()
    {
        Application.LoadLevel("11BatFix");
    }
}
