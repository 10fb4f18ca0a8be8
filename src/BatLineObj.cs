/*
 * Walks a marker along a row of line positions after the pieces slide in. Start moves Pieces, and
 * on arrival Activation stops the belt and enables the Marker's drag parts. DrawLine and AfterLine
 * call each other through iTween oncomplete callbacks and share the index i. Together they move
 * PMarker through 28 entries of Lines, showing each line as it is passed. The row is run twice:
 * the first finish moves the pieces on and resumes the marker through FinalWork, and the second
 * ends in TaskComplete, which raises the static next flag that Update polls.
 */
using UnityEngine;

public class BatLineObj : MonoBehaviour
{
    public GameObject[] Lines;
    public GameObject PMarker;
    int i;
    bool firstCheck;
    /// <summary>
    /// Static so other code can raise it; Update clears it on the frame it is seen, so the
    /// completion effects play once per raise.
    /// </summary>
    public static bool next;
	// Use this for initialization
 	void Start () 
    {
       
        next = false;
        firstCheck = false;
        iTween.MoveTo(GameObject.Find("Pieces"),iTween.Hash("x", 0.3f, "speed", 6.0f,"delay", 1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","Activation","oncompletetarget",this.gameObject));
        i = 0;
	}
	
	// Update is called once per frame
    void Update()
    {
        if (next)
        {

            next = false;
            // Random.Range with ints excludes the upper bound, so TaskSounds needs at least four
            // children and FinalParticles below needs three.
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.37, "y", -0.13f, "speed", 6.0f, "Delay", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        }

    }
    void Activation()
    {
        GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
        GameObject.Find("Marker").GetComponent<LineBatDrag>().enabled = true;
        GameObject.Find("Marker").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Marker").GetComponent<ScaleBtnEffect>().enabled = true;
    }
    public void DrawLine() 
    {
        // Lines must hold at least 28 entries, since i reaches 27 here. On the first call i is 0,
        // so no line is shown and the marker just travels to Lines[0].
        if (i < 28)
        {
            if (i > 0)
            {
                Lines[i].SetActive(true);
            }

            iTween.MoveTo(PMarker, iTween.Hash("x", Lines[i].transform.localPosition.x, "y", Lines[i].transform.localPosition.y, "speed", 7.0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "AfterLine", "oncompletetarget", this.gameObject));
        }
    }
    void AfterLine()
    {
        // Trace: once the move to Lines[0] finishes, i becomes 1, Lines[0] turns on and the marker
        // heads to Lines[1]. DrawLine then shows Lines[1] and re-targets that same spot, and its
        // completion brings AfterLine back with i at 2.
        i++;
        if (i < 28)
        {
            Lines[i - 1].SetActive(true);
            iTween.MoveTo(PMarker, iTween.Hash("x", Lines[i].transform.localPosition.x, "y", Lines[i].transform.localPosition.y, "speed", 7.0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "DrawLine", "oncompletetarget", this.gameObject));
        }
        else
        {
            GameObject.Find("PMarker").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("PMarker").GetComponent<ScaleBtnEffect>().enabled = false;
            iTween.Pause(GameObject.Find("PMarker"));
            // ResetAll sets i back to 0 and hides every line, so the second pass starts from an
            // empty row.
            ResetAll();
            // firstCheck separates the two passes: the first sends Pieces to x 8.34 and re-enables
            // the marker through FinalWork, and the second sends them to 15.32 and finishes
            // through TaskComplete.
            if (!firstCheck)
            {
                firstCheck = true;
                GameObject.Find("Wood1").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
                iTween.MoveTo(GameObject.Find("Pieces"), iTween.Hash("x", 8.34f, "speed", 6.0f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "FinalWork", "oncompletetarget", this.gameObject));
            }
            else
            {
                GameObject.Find("Wood2").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
                iTween.MoveTo(GameObject.Find("Pieces"), iTween.Hash("x", 15.32f, "speed", 6.0f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "TaskComplete", "oncompletetarget", this.gameObject));
            }
        }
    }
    void FinalWork()
    {
        GameObject.Find("PMarker").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("PMarker").GetComponent<ScaleBtnEffect>().enabled = true;
        iTween.Resume(GameObject.Find("PMarker"));
    }
    void TaskComplete()
    {
        
        GameObject.Find("PMarker").SetActive(false);
        GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
        next = true;

      
    }
    void ResetAll()
    {
        i = 0;
        foreach (GameObject game in Lines)
        {
            game.SetActive(false);
        }
    }
    void OnNextBtn()
    {
        Application.LoadLevel("9BatCutting");
        TsAdsManager.ShowUnityAd();
    }
}
