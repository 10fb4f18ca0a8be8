/*
 * Runs the sticker step: the belt carries the pieces in, then stopBelt unlocks dragging of the
 * Stamp. Punching punches PStamp down and swaps the first piece child for the second. A second
 * later afterPunch hides PStamp, then either clears GameManager's BaseStickers flag and loads
 * 18BaseStickering, or raises the static next flag that Update consumes to show the Next button.
 */
using UnityEngine;

public class BaseSticker : MonoBehaviour {

    int count;
    public GameObject belt;
    private GameObject obj1;
    bool onetime;

    /// <summary>
    /// Static, so it is shared across instances and scene loads; Start resets it.
    /// </summary>
    public static bool next;

    // Use this for initialization
    void Start()
    {
        count = 0;
        onetime = true;
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play(); 
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        if (!GameManager.Instance.BaseStickers)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        next = false;
        belt.GetComponent<tk2dSpriteAnimator>().Play();
        // iTween calls stopBelt on this object when Pieces reaches local x -6.15.
        iTween.MoveTo(GameObject.Find("Pieces"), iTween.Hash("x", -6.15f, "speed", 5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "stopBelt", "oncompletetarget", this.gameObject));
    }
    void OnNextBtn()
    {
        UnityEngine.Application.LoadLevel("19BasePacking");
    }
    // Update is called once per frame
    void Update()
    {
        if (next)
        {
            next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", -1.357f, "y", -0.5f, "speed", 6f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.easeInQuad));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();            
        }
    }
    void stopBelt()
    {
        count++;
        belt.GetComponent<tk2dSpriteAnimator>().Stop();
        GameObject.Find("Stamp").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Stamp").GetComponent<BaseStickerDrag>().enabled = true;
        GameObject.Find("Stamp").GetComponent<ScaleBtnEffect>().enabled = true;
    }
    void stopBelt2()
    {
        // Unlike stopBelt, this disables the belt animator instead of stopping it, and it unlocks
        // the Brush through its BaseShineDrag component.
        belt.GetComponent<tk2dSpriteAnimator>().enabled = false;
        GameObject.Find("Brush").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Brush").GetComponent<BaseShineDrag>().enabled = true;
        GameObject.Find("Brush").GetComponent<ScaleBtnEffect>().enabled = true;
    }

    void Punching()
    {
        GameObject.Find("PStamp").GetComponent<tk2dButton>().enabled = false; 
        GameObject.Find("PStamp").GetComponent<ScaleBtnEffect>().enabled = false; 
        iTween.Stop(GameObject.Find("PStamp"));
        GameObject.Find("StampSound").GetComponent<AudioSource>().Play(); 
        // PunchPosition shakes PStamp downward by one unit over one second, the same length as the
        // Invoke delay below.
        iTween.PunchPosition(GameObject.Find("PStamp"), iTween.Hash("y", -1f, "time", 1f, "speed", 0.005f, "oncomplete", "", "oncompletetarget", this.gameObject));
        // The swap is immediate, so the stamped piece appears as the punch starts.
        GameObject.Find("Pieces").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("Pieces").transform.GetChild(1).gameObject.SetActive(true);
        Invoke("afterPunch", 1f);
    }
    void afterPunch()
    {
        GameObject.Find("PStamp").SetActive(false);
        if(GameManager.Instance.BaseStickers)
        {
            // Clearing the flag first makes the pass after the scene load end in the else branch.
            GameManager.Instance.BaseStickers = false;
            UnityEngine.Application.LoadLevel("18BaseStickering");
        }
        else
        {
            next = true;
        }
    }
}
