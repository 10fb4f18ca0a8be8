/*
 * Controls a machine with a single on/off button. OnButton toggles the check flag: turning on
 * animates both animators, starts the machine sound and moves ToDrag along x, while turning off
 * pauses that move and stops the animations. Completion comes from outside through the static next
 * flag, which CollisionDetect sets. Update then stops everything, pans the camera back to x 0 and
 * springs the next button in.
 */
using UnityEngine;

public class BufferBaseObj : MonoBehaviour
{
    public static bool next;
    /// <summary>
    /// True means the machine is off, so the next OnButton call turns it on.
    /// </summary>
    bool check;
    public GameObject kuchii;
    public GameObject belt;
    public GameObject OnBtn;
	// Use this for initialization
 	void Start () 
    {
        check = true;
        next = false;
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
	}
    void OnNextBtn() 
    {
        Application.LoadLevel("15BaseCut");
    }
	// Update is called once per frame
    void Update()
    {

        if (next)
        {

            next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 0f, "speed", 4.0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.37, "y", -0.13f, "speed", 6.0f, "Delay", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("MachineSound").GetComponent<AudioSource>().Stop();
            // Forces the button art back to off, since the machine may still be running when next
            // is raised.
            OnBtn.GetComponent<tk2dSprite>().SetSprite(OnBtn.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("off button"));
            kuchii.GetComponent<tk2dSpriteAnimator>().Stop();
            belt.GetComponent<tk2dSpriteAnimator>().Stop();
        }
    }
    void OnButton()
    {
        GameObject.Find("ButtonsOn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
        GameObject.Find("MachineSound").GetComponent<AudioSource>().Play();
        if (check)
        {
            check = false;
            GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
            OnBtn.GetComponent<tk2dSprite>().SetSprite(OnBtn.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("on button"));
            kuchii.GetComponent<tk2dSpriteAnimator>().Play();
            belt.GetComponent<tk2dSpriteAnimator>().Play();
            iTween.MoveTo(GameObject.Find("ToDrag"), iTween.Hash("x", 22.12f, "speed", 4.0f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
            // Resume lets a move that was paused by the off branch carry on.
            iTween.Resume(GameObject.Find("ToDrag"));
            
        }
        else
        {
            // This branch leaves MachineSound playing; only the completion path in Update stops
            // it.
            check = true;
            iTween.Pause(GameObject.Find("ToDrag"));
            OnBtn.GetComponent<tk2dSprite>().SetSprite(OnBtn.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("off button"));
            kuchii.GetComponent<tk2dSpriteAnimator>().Stop();
            belt.GetComponent<tk2dSpriteAnimator>().Stop();
        }
    }
}
