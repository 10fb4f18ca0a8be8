using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the cut stage: BaseBat goes on the machine, its button unlocks the Cutter, the cut runs
/// over PBaseBat, then BaseBatC is carried to its box.
/// </summary>
public class BaseCutObj : MonoBehaviour {

    /// <summary>
    /// Static so RepeatCheck can hand off the finish to Update, which plays the end effects once and
    /// then clears it.
    /// </summary>
    public static bool next;

	// Use this for initialization
	void Start () {
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        // The task voice is skipped while RepeatBaseCut marks the first of the two passes.
        if (!GameManager.Instance.RepeatBaseCut)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        next = false;
        GameObject.Find("BaseBat").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("BaseBat").GetComponent<BasecutDrag>().enabled = true;
        GameObject.Find("BaseBat").GetComponent<ScaleBtnEffect>().enabled = true;
	}
    void OnNextBtn()
    {
        UnityEngine.Application.LoadLevel("17BaseShine");
    }
	// Update is called once per frame
	void Update () {
        if (next)
        {
            next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.37f, "y", -0.13f, "speed", 6f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        }
	}
    /// <summary>
    /// Called from the OnButton button once BaseBat is on the machine; turning the button off first
    /// keeps a second tap from unlocking again.
    /// </summary>
    void OnButton()
    {
        GameObject.Find("OnButton").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("OnButton").GetComponent<ScaleBtnEffect>().enabled = false;
        iTween.Stop(GameObject.Find("OnButton"));
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("Cutter").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Cutter").GetComponent<BasecutDrag>().enabled = true;
        GameObject.Find("Cutter").GetComponent<ScaleBtnEffect>().enabled = true;
    }
    /// <summary>
    /// Called by BasecutDrag once the Cutter is in place and its blade runs.
    /// </summary>
    public void Cutting()
    {
        StartCoroutine(cut());
    }
    IEnumerator cut()
    {
        // Widens PBaseBat's clip by 0.02 every 0.05 s, about 3.4 s for the whole cut.
        for (float i = 0; i <= 1; i += 0.02f)
        {
            yield return new WaitForSeconds(0.05f);
            GameObject.Find("PBaseBat").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, i, 1);
        }
        // CutterMove ping-pongs the blade and nothing else stops it, so it is stopped and put away
        // here.
        GameObject blade = GameObject.Find("PCutter").transform.GetChild(0).gameObject;
        iTween.Stop(blade);
        blade.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        blade.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("BaseBatC").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("BaseBatC").GetComponent<BasecutDrag>().enabled = true;
        GameObject.Find("BaseBatC").GetComponent<ScaleBtnEffect>().enabled = true;
    }
    /// <summary>
    /// Called by BasecutDrag when BaseBatC lands in its box; same one-time reload rule as the shine
    /// and sticker stages, using the RepeatBaseCut flag.
    /// </summary>
    public void RepeatCheck()
    {
        if (GameManager.Instance.RepeatBaseCut)
        {
            GameManager.Instance.RepeatBaseCut = false;
            UnityEngine.Application.LoadLevel("15BaseCut");
        }
        else
        {
            next = true;
        }
    }
}
