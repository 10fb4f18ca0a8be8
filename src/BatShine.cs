/*
 * Runs a two-tool finishing step on a belt. Start plays the opening effects and runs the belt
 * until Pieces stops, and each arrival calls stopBelt, whose counter unlocks the blower on the
 * first stop and the shiner on the second. Blowing and Shining animate the given tool and hand off
 * through iTween callbacks, sharing the obj1 field so the callback knows which object to hide.
 * GameManager's RepeatShine flag decides whether finishing the shine reloads this scene or raises
 * the static next flag that Update turns into the completion effects.
 */
using UnityEngine;
using System.Collections;

public class BatShine : MonoBehaviour {
    /// <summary>
    /// Counts belt stops; only the values 1 and 2 unlock a tool, and any later stop just halts the
    /// belt.
    /// </summary>
    int count;
    public GameObject belt;
    public GameObject blower;
    public GameObject shiner;
    /// <summary>
    /// Holds the object passed to the latest Blowing or Shining call, so the matching completion
    /// callback hides that object.
    /// </summary>
    GameObject obj1;
    public static bool next;
	// Use this for initialization
    void Start()
    {
        count = 0;
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        // The task sound is played only while RepeatShine is false.
        if (GameManager.Instance.RepeatShine == false)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        next = false;
        belt.GetComponent<tk2dSpriteAnimator>().Play();
        iTween.MoveTo(GameObject.Find("Pieces"), iTween.Hash("x",  -4.53f, "speed", 5.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "stopBelt", "oncompletetarget", this.gameObject));
    }
    void OnNextBtn()
    {
        Application.LoadLevel("13BatGrip");
    }
	// Update is called once per frame
    void Update()
    {
        if (next)
        {
            
            next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 7.23f, "y", -0.5f,"speed", 6.0f,"Delay",1f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        }
        
    }
    void stopBelt()
    {
        count++;
        belt.GetComponent<tk2dSpriteAnimator>().Stop();
        if (count == 1)
        {
            blower.GetComponent<BoxCollider>().enabled = true;
            blower.GetComponent<ScaleBtnEffect>().enabled = true;
            blower.GetComponent<ShineDrag>().enabled = true;
        }
        if (count == 2)
        {
            shiner.GetComponent<BoxCollider>().enabled = true;
            shiner.GetComponent<ScaleBtnEffect>().enabled = true;
            shiner.GetComponent<ShineDrag>().enabled = true;
            belt.GetComponent<tk2dSpriteAnimator>().Stop();
            
        }
    }


    public void Blowing(GameObject obj)
    {
        obj1 = obj;
        GameObject.Find("BlowerSound").GetComponent<AudioSource>().Play();
        iTween.MoveTo(obj, iTween.Hash("x", 7.56f, "time", 2f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "blowComplete", "oncompletetarget", this.gameObject));
    }
    void blowComplete()
    {
        // Restarting the belt sends Pieces to x 3.02, and its arrival calls stopBelt again, which
        // with count at 2 unlocks the shiner. The camera moves along to x 4.68 over the same
        // stretch.
        belt.GetComponent<tk2dSpriteAnimator>().Play();
        obj1.transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(GameObject.Find("Pieces"), iTween.Hash("x", 3.02f, "speed", 5.0f, "islocal", true,"delay",0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "stopBelt", "oncompletetarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 4.68f, "speed", 5.0f, "islocal", true, "delay", 0.5f, "easetype", iTween.EaseType.linear));
        obj1.SetActive(false);
        GameObject.Find("BlowerSound").GetComponent<AudioSource>().Stop();

    }


    public void Shining(GameObject obj)
    {
        obj1 = obj;
        GameObject.Find("SpraySound").GetComponent<AudioSource>().Play();
        // At speed 0.38 this move is slow, and sh reveals the bat in parallel while it runs.
        iTween.MoveTo(obj, iTween.Hash("x", 15.4f, "speed", 0.38f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "shineComplete", "oncompletetarget", this.gameObject));
        StartCoroutine(sh());
    }
    void shineComplete()
    {
        obj1.transform.GetChild(0).gameObject.SetActive(false);
        obj1.SetActive(false);
        GameObject.Find("SpraySound").GetComponent<AudioSource>().Stop();
        // The flag is cleared before the reload, so the reloaded scene finishes through next
        // instead of reloading again.
        if (GameManager.Instance.RepeatShine == true)
        {
            GameManager.Instance.RepeatShine = false;
            Application.LoadLevel("12BatShine");
        }
        else
        {
            next = true;
        }
    }
    IEnumerator sh() 
    {
        // Widens Bat1's clip rect from 0 toward full width in 0.02 steps, one every 0.2 seconds:
        // about 50 steps, or roughly 10 seconds.
        float x = 0;
        while (x <= 1)
        {
            yield return new WaitForSeconds(0.2f);
            GameObject.Find("Bat1").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, x, 1);
            x += 0.02f;
        }
    }
}
