/*
 * Runs a two-tool task on a conveyor: the belt carries the pieces in, the player applies the
 * Shiner and then the Brush, and a Next button appears. Start moves Pieces along x, and on arrival
 * stopBelt unlocks dragging of Shiner. Shining fades in the second child of Pieces and then
 * carries the pieces on to stopBelt2, which unlocks Brush. Brushing fades in the third child and
 * calls wait a second later, which either clears GameManager's BaseShine flag and loads the
 * 17BaseShine scene or raises the static next flag that Update consumes once.
 */
using UnityEngine;
using System.Collections;

public class BaseShineObj : MonoBehaviour {

    int count;
    public GameObject belt;
    private GameObject obj1;
    bool onetime;

    /// <summary>
    /// Static, so it is shared by every instance and outlives a scene load; Start clears it so a
    /// stale true cannot show the Next button straight away.
    /// </summary>
    public static bool next;

	// Use this for initialization
	void Start () {
        count = 0;
        onetime = true;
        // Random.Range with int arguments excludes the maximum, so this plays one of the first
        // three particle children; the task sounds use 0 to 4, picking one of four.
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play(); 
        if (!GameManager.Instance.BaseShine)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play(); 
        }
        next = false;
        belt.GetComponent<tk2dSpriteAnimator>().Play();
        // iTween calls stopBelt on this object once Pieces reaches local x -6 at speed 5.
        iTween.MoveTo(GameObject.Find("Pieces"), iTween.Hash("x", -6f, "speed", 5f,  "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "stopBelt", "oncompletetarget", this.gameObject));
	}
    void OnNextBtn()
    {
        UnityEngine.Application.LoadLevel("18BaseStickering");
        TsAdsManager.ShowUnityAd();
    }
	// Update is called once per frame
	void Update () {
        if(next)
        {
            // Cleared first so the button move, sound and particles happen once per request rather
            // than every frame.
            next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 7.23f, "y",-0.5f, "speed", 6f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.easeInQuad)); 
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play(); 
        }
	}
    void stopBelt()
    {
        count++;
        belt.GetComponent<tk2dSpriteAnimator>().Stop();
        GameObject.Find("Shiner").GetComponent<BoxCollider>().enabled = true; 
        GameObject.Find("Shiner").GetComponent<BaseShineDrag>().enabled = true;
        GameObject.Find("Shiner").GetComponent<ScaleBtnEffect>().enabled = true; 
    }
    void stopBelt2()
    {
        belt.GetComponent<tk2dSpriteAnimator>().enabled = false;
        GameObject.Find("Brush").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Brush").GetComponent<BaseShineDrag>().enabled = true;
        GameObject.Find("Brush").GetComponent<ScaleBtnEffect>().enabled = true;
    }
    void Shining()
    {
        GameObject.Find("SpraySound").GetComponent<AudioSource>().Play();
        GameObject.Find("PShiner").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("PShiner").GetComponent<ScaleBtnEffect>().enabled = false;
        iTween.Stop(GameObject.Find("PShiner"));
        GameObject.Find("PShiner").transform.GetChild(0).gameObject.SetActive(true);
        // Ping-pong slides PShiner back and forth toward local x 1.94 while the shine coroutine
        // runs.
        iTween.MoveTo(GameObject.Find("PShiner"), iTween.Hash("x", 1.94f, "speed", 2f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
        StartCoroutine(shine());
    }
    IEnumerator shine()
    {
        // Each step waits 0.12 s and sets alpha to i, which rises by 0.015, so the fade takes
        // about 67 steps, roughly eight seconds. The finish block runs on the step where i passes
        // 0.98 (about 0.99), and the next i exceeds 1 and ends the loop. If the sprite is already
        // fully opaque, the loop ends without waiting.
        for (float i = 0; i <= 1; i = i + 0.015f)
        {
            if (GameObject.Find("Pieces").transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color.a < 1)
            {
                yield return new WaitForSeconds(0.12f);
                GameObject.Find("Pieces").transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, i);
                if(GameObject.Find("Pieces").transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color.a > 0.98f)
                {
                    GameObject.Find("Pieces").transform.GetChild(0).gameObject.SetActive(false);
                    GameObject.Find("PShiner").SetActive(false);
                    // The finish pans the camera and carries the pieces on to local x 2.84, where
                    // stopBelt2 unlocks the Brush.
                    iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 3.78f, "speed", 4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
                    belt.GetComponent<tk2dSpriteAnimator>().Play();
                    iTween.MoveTo(GameObject.Find("Pieces"), iTween.Hash("x", 2.84f, "speed", 5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "stopBelt2", "oncompletetarget", this.gameObject));
                    GameObject.Find("SpraySound").GetComponent<AudioSource>().Stop();
                }
            }
        }
    }
    void Brushing()
    {
        GameObject.Find("PBrush").GetComponent<tk2dButton>().enabled = false; 
        GameObject.Find("PBrush").GetComponent<ScaleBtnEffect>().enabled = false; 
        iTween.Stop(GameObject.Find("PBrush")); 
        iTween.MoveTo(GameObject.Find("PBrush"), iTween.Hash("x", 9.95f, "speed", 2f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
        StartCoroutine(brush());
    }
    IEnumerator brush()
    {
        // Same timing as shine, applied to the third child of Pieces.
        for (float i = 0; i <= 1; i = i + 0.015f)
        {
            if (GameObject.Find("Pieces").transform.GetChild(2).gameObject.GetComponent<tk2dSprite>().color.a < 1)
            {
                yield return new WaitForSeconds(0.12f);
                GameObject.Find("Pieces").transform.GetChild(2).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, i);
                if (GameObject.Find("Pieces").transform.GetChild(2).gameObject.GetComponent<tk2dSprite>().color.a > 0.98f)
                {
                    GameObject.Find("Pieces").transform.GetChild(0).gameObject.SetActive(false);
                    GameObject.Find("Pieces").transform.GetChild(1).gameObject.SetActive(false);
                    GameObject.Find("PBrush").SetActive(false);
                    Invoke("wait", 1f);
                }
            }
        }
    }

    void wait()
    {
        // The flag is cleared before the scene load, so the next call takes the else branch and
        // shows the Next button.
        if(GameManager.Instance.BaseShine)
        {
            GameManager.Instance.BaseShine = false;
            UnityEngine.Application.LoadLevel("17BaseShine");
        }
        else
        {
            next = true;
        }
    }
}
