/*
 * Runs a two-round sawing sequence that is driven by iTween completion callbacks. Start slides the
 * "Pieces" group in. When it arrives, Activation stops the belt and enables the components on
 * "Saw". DrawLine then moves PSaw to Lines[i], and its completion calls AfterLine, which advances
 * i and moves PSaw on with DrawLine as the next completion, so the two alternate until i reaches
 * 28. At set counts AfterLine flings one child of Wood1 in the first round or of Wood2 in the
 * second, chosen by firstCheck. After the last point, round one moves Pieces on to FinalWork and
 * round two ends in TaskComplete, whose static next flag Update turns into the finishing effects.
 */
using UnityEngine;

public class CutBatObj : MonoBehaviour
{
    /// <summary>
    /// Target points for PSaw, visited in index order; indices 0 to 27 are read, so the array needs
    /// at least 28 entries.
    /// </summary>
    public GameObject[] Lines;
    public GameObject PSaw;
    /// <summary>
    /// Index of the next point in Lines; only AfterLine advances it and ResetAll sets it back to 0,
    /// so it runs from 0 to 28 in each round.
    /// </summary>
    int i;
    /// <summary>
    /// False during the first round, when Wood1 children are flung, and true during the second,
    /// when Wood2 children are; only the end-of-round branch of AfterLine sets it.
    /// </summary>
    bool firstCheck;
    /// <summary>
    /// Public and static, so any script can raise it; TaskComplete sets it and Update clears it
    /// after one run of the finishing effects.
    /// </summary>
    public static bool next;
    GameObject piece;
    // Use this for initialization
    void Start()
    {
        // Static fields keep their value across scene loads, so it is cleared here to stop a
        // leftover true from firing the effects at once.
        next = false;
        firstCheck = false;
        // oncompletetarget sends the Activation callback to this object; without it iTween would
        // look for Activation on the tweened "Pieces" object.
        iTween.MoveTo(GameObject.Find("Pieces"), iTween.Hash("x", 0.3f, "speed", 6f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Activation", "oncompletetarget", gameObject));
        i = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (next)
        {
            // Cleared first so the effects below play once per raise rather than every frame.
            next = false;
            // The integer overload of Random.Range excludes its upper bound, so this picks child 0
            // to 3 of TaskSounds.
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.37, "y", -0.13f, "speed", 6f, "Delay", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
            // Picks child 0, 1 or 2 of FinalParticles.
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("Lines").SetActive(false);
            GameObject.Find("CutSound").GetComponent<AudioSource>().Stop();
        }
    }

    void Activation()
    {
        // GearMove rotates only while the belt animator is playing and enabled, so stopping it
        // here also stops those gears.
        GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
        GameObject.Find("Saw").GetComponent<CutBatDrag>().enabled = true;
        GameObject.Find("Saw").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Saw").GetComponent<ScaleBtnEffect>().enabled = true;
    }

    public void DrawLine()
    {
        GameObject.Find("CutSound").GetComponent<AudioSource>().Play();
        // The bound keeps the Lines[i] lookup inside the array.
        if (i < 28)
        {
            iTween.MoveTo(PSaw, iTween.Hash("x", Lines[i].transform.localPosition.x, "y", Lines[i].transform.localPosition.y, "speed", 7f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "AfterLine", "oncompletetarget", gameObject));
        }
    }

    void AfterLine()
    {
        // i is counted up before the checks, so a value of 12 means the move to Lines[11] has just
        // finished; that is when the first Wood child is flung.
        i++;
        if (firstCheck == false)
        {
            if (i == 12)
            {
                // Sends the child toward local (7.64, -4) over 5 seconds with spring easing, while
                // a separate looping rotation turns it toward 1080 degrees, which is three full
                // turns, and back.
                iTween.MoveTo(GameObject.Find("Wood1").transform.GetChild(0).gameObject, iTween.Hash("x", 7.64f, "y", -4f, "time", 5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));
                iTween.RotateTo(GameObject.Find("Wood1").transform.GetChild(0).gameObject, iTween.Hash("z", 1080f, "speed", 150f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
            }
            if (i == 13)
            {
                iTween.MoveTo(GameObject.Find("Wood1").transform.GetChild(1).gameObject, iTween.Hash("x", 7.64f, "y", -4f, "time", 5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));
                iTween.RotateTo(GameObject.Find("Wood1").transform.GetChild(1).gameObject, iTween.Hash("z", 1080f, "speed", 150f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
            }
            if (i == 24)
            {
                iTween.MoveTo(GameObject.Find("Wood1").transform.GetChild(2).gameObject, iTween.Hash("x", 7.64f, "y", -4f, "time", 5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));
                iTween.RotateTo(GameObject.Find("Wood1").transform.GetChild(2).gameObject, iTween.Hash("z", 1080f, "speed", 150f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
            }
            if (i == 27)
            {
                iTween.MoveTo(GameObject.Find("Wood1").transform.GetChild(3).gameObject, iTween.Hash("x", 7.64f, "y", -4f, "time", 5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));
                iTween.RotateTo(GameObject.Find("Wood1").transform.GetChild(3).gameObject, iTween.Hash("z", 1080f, "speed", 150f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
            }
        }
        // Only the end-of-round branch below changes firstCheck, so on any call the Wood1 block or
        // the Wood2 block acts, never both.
        if (firstCheck == true)
        {
            if (i == 12)
            {
                iTween.MoveTo(GameObject.Find("Wood2").transform.GetChild(0).gameObject, iTween.Hash("x", 7.64f, "y", -4f, "time", 5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));
                iTween.RotateTo(GameObject.Find("Wood2").transform.GetChild(0).gameObject, iTween.Hash("z", 1080f, "speed", 150f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
            }
            if (i == 13)
            {
                iTween.MoveTo(GameObject.Find("Wood2").transform.GetChild(1).gameObject, iTween.Hash("x", 7.64f, "y", -4f, "time", 5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));
                iTween.RotateTo(GameObject.Find("Wood2").transform.GetChild(1).gameObject, iTween.Hash("z", 1080f, "speed", 150f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
            }
            if (i == 24)
            {
                iTween.MoveTo(GameObject.Find("Wood2").transform.GetChild(2).gameObject, iTween.Hash("x", 7.64f, "y", -4f, "time", 5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));
                iTween.RotateTo(GameObject.Find("Wood2").transform.GetChild(2).gameObject, iTween.Hash("z", 1080f, "speed", 150f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
            }
            if (i == 27)
            {
                iTween.MoveTo(GameObject.Find("Wood2").transform.GetChild(3).gameObject, iTween.Hash("x", 7.64f, "y", -4f, "time", 5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));
                iTween.RotateTo(GameObject.Find("Wood2").transform.GetChild(3).gameObject, iTween.Hash("z", 1080f, "speed", 150f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
            }
        }
        // At 28 no further tween is chained, which ends the DrawLine/AfterLine alternation for
        // this round.
        if (i < 28)
        {
            iTween.MoveTo(PSaw, iTween.Hash("x", Lines[i].transform.localPosition.x, "y", Lines[i].transform.localPosition.y, "speed", 7f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "DrawLine", "oncompletetarget", gameObject));
        }
        else
        {
            GameObject.Find("PSaw").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("PSaw").GetComponent<ScaleBtnEffect>().enabled = false;
            // Holds any tweens on PSaw until FinalWork resumes them.
            iTween.Pause(GameObject.Find("PSaw"));
            GameObject.Find("CutSound").GetComponent<AudioSource>().Stop();
            // Sets i back to 0 and hides every Lines object; hidden objects keep their local
            // positions, so the second round reuses the same points.
            ResetAll();
            if (firstCheck == false)
            {
                // Flipped here so that the next round's counts fling Wood2 children.
                firstCheck = true;
                GameObject.Find("PSaw").transform.localPosition = new Vector3(1.11f, 0.43f, 0.0f);
                GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
                // Round one carries Pieces to x 8.34 and hands off to FinalWork; round two carries
                // them to 15.32 and hands off to TaskComplete.
                iTween.MoveTo(GameObject.Find("Pieces"), iTween.Hash("x", 8.34f, "speed", 6f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "FinalWork", "oncompletetarget", gameObject));
            }
            else
            {
                GameObject.Find("PSaw").transform.localPosition = new Vector3(1.11f, 0.43f, 0.0f);
                GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
                iTween.MoveTo(GameObject.Find("Pieces"), iTween.Hash("x", 15.32f, "speed", 6f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "TaskComplete", "oncompletetarget", gameObject));
            }
        }
    }

    /// <summary>
    /// Reverses the end of round one: it stops the belt, re-enables PSaw's button and effect, and
    /// resumes the tweens paused on PSaw.
    /// </summary>
    void FinalWork()
    {
        GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
        GameObject.Find("PSaw").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("PSaw").GetComponent<ScaleBtnEffect>().enabled = true;
        iTween.Resume(GameObject.Find("PSaw"));
    }

    /// <summary>
    /// Ends round two by hiding PSaw and disabling the belt animator, then raises next so that
    /// Update plays the completion effects on a later frame.
    /// </summary>
    void TaskComplete()
    {
        GameObject.Find("PSaw").SetActive(false);
        GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
        GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().enabled = false;
        next = true;
    }

    void ResetAll()
    {
        i = 0;
        foreach (GameObject obj in Lines)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Loads the scene named 10BatHandle, replacing the current scene.
    /// </summary>
    void OnNextBtn()
    {
        Application.LoadLevel("10BatHandle");
    }





}
