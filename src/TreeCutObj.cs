/*
 * Coordinates the order of steps in the tree-cutting scene. Counter c indexes the Todrag array and
 * the ToDrag children that receive drag components, and q counts finished axe cuts. TreeCutDrag
 * raises q through axe1Work, whose coroutine then updates Tree1 or Tree2, moves the camera or Van
 * and enables the next draggable. Adding is the single place that advances c, and the static next
 * flag lets a Center2 drop trigger the closing animation in Update.
 */
using UnityEngine;
using System.Collections;

public class TreeCutObj : MonoBehaviour
{
    public static bool next;
    private bool status;
    private GameObject obj1;
    public GameObject[] Todrag;
    public int q;
    /// <summary>
    /// Starts at -1 so that the first Adding call, made in Start, yields index 0.
    /// </summary>
    public int c = -1;

    // Use this for initialization
    void Start()
    {

        GameManager.Instance.Repeat = true;
        GameManager.Instance.RepeatShine = true;
        GameManager.Instance.RepeatGrip = true;
        GameManager.Instance.RepeatBaseCut = true;


        GameManager.Instance.BaseShine = true;
        GameManager.Instance.BaseStickers = true;
        // An interstitial ad is shown on entering the scene; OnNextBtn initialises the next one
        // when leaving.
        showad();
        status = true;
        next = false;
        q = 0;
        // Random.Range with int arguments excludes the upper bound, so one of children 0 to 2
        // plays.
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        Adding();
    }

    // Update is called once per frame
    void Update()
    {
        // Consumes the flag set by a Center2 drop. It is cleared first so the finishing sequence
        // runs once: the Van drives off to x 19.44, and NextBtn springs into place.
        if (next == true)
        {
            next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("Van"), iTween.Hash("x", 19.44f, "speed", 5f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 12.13f, "y", -0.13f, "speed", 6f, "Delay", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        }

    }

    public void Adding()
    {
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        // c equal to 0 is the scene start, so a task sound (one of children 0 to 3) plays only
        // from the second call on.
        c += 1;
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        Todrag[c].gameObject.AddComponent<TreeCutDrag>();
        Todrag[c].gameObject.AddComponent<ScaleBtnEffect>();

    }
    /// <summary>
    /// q rises immediately, while the visual changes wait one second in onWork1. obj1 carries the
    /// partner object into the coroutine.
    /// </summary>
    public void axe1Work(GameObject obj)
    {
        q += 1;
        obj1 = obj;
        StartCoroutine(onWork1());
    }
    IEnumerator onWork1()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("AxeSound").GetComponent<AudioSource>().Stop();
        obj1.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 0f);
        obj1.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 0f);

        // Steps after each cut: q 1 cuts Tree1's upper part and re-adds drag to ToDrag child c
        // with Axe shown again. q 2 finishes Tree1, pans the camera and calls Adding. q 3 does the
        // same as q 1 for Tree2 and Axe1. q 4 finishes Tree2 and returns the camera.
        if (q == 1)
        {
            GameObject.Find("Tree1").GetComponent<treeUpper>().UpperPart();
            GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<TreeCutDrag>();
            GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<ScaleBtnEffect>();
            GameObject.Find("Axe").GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1f);
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

        }
        if (q == 2)
        {
            GameObject.Find("Tree1").GetComponent<treeUpper>().CenterPart();
            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 9.33f, "speed", 4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
            
            Adding();
        }
        if (q ==3)
        {
            GameObject.Find("Tree2").GetComponent<treeUpper>().UpperPart();
            GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<TreeCutDrag>();
            GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<ScaleBtnEffect>();
            GameObject.Find("Axe1").GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1f);
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        }
        if (q ==4)
        {
            GameObject.Find("Tree2").GetComponent<treeUpper>().CenterPart();
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 1.79f, "speed", 4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
            // oncomplete calls onItweenVan on this object once the Van arrives 2 s later, and that
            // calls Adding to enable the next Todrag entry.
            iTween.MoveTo(GameObject.Find("Van"), iTween.Hash("x", 3.69f, "speed", 5f, "delay", 2f, "islocal", true, "easetype", iTween.EaseType.linear,"oncomplete", "onItweenVan", "oncompletetarget", this.gameObject ));

        }

    }
    void onItweenVan()
    {
        Adding();
    }
    void OnNextBtn()
    {
        Application.LoadLevel("3Selection");
        TsAdsManager.InitializeAdmobInterstitial();
    }
    public void showad()
    {
        TsAdsManager.ShowAdmobInterstitial();
    }

}
