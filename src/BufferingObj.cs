/*
 * Runs a machine step driven by one on/off button and finished from outside. OnButton flips check
 * between two states. Turning on starts both animators, the machine sound and the ToDrag move;
 * turning off pauses and stops them. CollisionDetect raises the static next flag once two slices
 * have left its trigger. Update answers by stopping the machine, panning the camera to x 0 and
 * springing the next button in, and OnNextBtn loads 8LineBat.
 */
using UnityEngine;

public class BufferingObj : MonoBehaviour {
    /// <summary>
    /// Shared with CollisionDetect, which sets it. Start resets it because a static keeps its value
    /// across scene loads, and a leftover true would fire at once.
    /// </summary>
    public static bool next;
    bool check;
    public GameObject kuchii;
    public GameObject belt;
    public GameObject OnBtn;
// Use this for initialization
    void Start()
    {
        check = true;
        next = false;
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
    void Update()
    {

        if (next)
        {

            next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 0f, "speed", 4.0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.37, "y", -0.13f,  "speed", 6.0f, "Delay", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("MachineSound").GetComponent<AudioSource>().Stop();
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
            // This move has no oncomplete callback, so the step ends only when next is raised.
            iTween.MoveTo(GameObject.Find("ToDrag"), iTween.Hash("x", 22.12f, "speed", 4.0f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.Resume(GameObject.Find("ToDrag"));

        }
        else
        {
            check = true;
            iTween.Pause(GameObject.Find("ToDrag"));
            OnBtn.GetComponent<tk2dSprite>().SetSprite(OnBtn.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("off button"));
            // MachineSound was started at the top of this call, so stopping it here leaves the
            // machine silent while off.
            GameObject.Find("MachineSound").GetComponent<AudioSource>().Stop();
            kuchii.GetComponent<tk2dSpriteAnimator>().Stop();
            belt.GetComponent<tk2dSpriteAnimator>().Stop();
        }
    }
    void OnNextBtn() 
    {
        Application.LoadLevel("8LineBat");
    }
}
