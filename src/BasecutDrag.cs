/*
 * Drag-and-drop for three cutting-scene tools, BaseBat, Cutter and BaseBatC, which share one
 * component whose behaviour branches on the object's name. Each tool has a "P" plus name target,
 * shown at half alpha while the tool is held, and its own drop region, tested on every drag frame.
 * A drop removes this component, the ScaleBtnEffect and the collider, then starts that tool's next
 * step, such as enabling OnButton or calling BaseCutObj on the Controller object. A release snaps
 * the tool back to the local position and sorting order saved in Start and hides its target.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class BasecutDrag : MonoBehaviour
{
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    private Vector3 screenPoint;
    public Vector3 Pos;
    public Vector3 cPos;
    public int Sort;

    private int a;
    Vector3 offset;
    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        // The targets differ in type. BaseBat's target is a tk2dClippedSprite, Cutter's visible
        // parts are its first child and that child's first child, and BaseBatC's is a plain
        // tk2dSprite. Any other name gets no hint.
        if (gameObject.transform.name == "BaseBat")
        {
            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dClippedSprite>().color = new Color(1f, 1f, 1f, 0.5f);
        }
        if (gameObject.transform.name == "Cutter")
        {
            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
        }
        if (gameObject.transform.name == "BaseBatC")
        {
           
            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
        }
        
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }
    private void OnEnableFalse()
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        Destroy(gameObject.GetComponent<BasecutDrag>());
        Destroy(gameObject.GetComponent<ScaleBtnEffect>());
        Destroy(gameObject.GetComponent<BoxCollider>());

        gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        iTween.Stop(this.gameObject);
    }
    /// <summary>
    /// Same as OnEnableFalse but also hides this object's first child; only the Cutter drop uses
    /// it.
    /// </summary>
    private void OnEnableFalse2()
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        Destroy(gameObject.GetComponent<BasecutDrag>());
        Destroy(gameObject.GetComponent<ScaleBtnEffect>());
        Destroy(gameObject.GetComponent<BoxCollider>());

        gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        iTween.Stop(this.gameObject);
    }
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0.000f);
        // The regions overlap (x 1.34 to 2.48 lies in both the BaseBat and Cutter boxes), so the
        // name checks decide which action runs. BaseBat needs x -2.25 to 2.48 and y -1.93 to 0.69.
        if (gameObject.transform.position.x > -2.25f)
        {
            if (gameObject.transform.position.y > -1.93f)
            {
                if (gameObject.transform.position.x < 2.48f)
                {
                    if (gameObject.transform.position.y < 0.69f)
                    {
                        if (gameObject.transform.name == "BaseBat")
                        {
                            OnEnableFalse();
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dClippedSprite>().color = new Color(1f, 1f, 1f, 1f);
                            GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true); 
                            // Pans the camera to local x 0.04 and enables OnButton so the next
                            // step can be pressed.
                            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 0.04f, "speed", 4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
                            GameObject.Find("OnButton").GetComponent<tk2dButton>().enabled = true;
                            GameObject.Find("OnButton").GetComponent<ScaleBtnEffect>().enabled = true;
                        }
                    }
                }
            }
        }
        if (gameObject.transform.position.x > 1.34f)
        {
            if (gameObject.transform.position.y > -2.56f)
            {
                if (gameObject.transform.position.x < 4.16f)
                {
                    if (gameObject.transform.position.y < -0.21f)
                    {
                        if (gameObject.transform.name == "Cutter")
                        {
                            OnEnableFalse2();
                            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                            // Starts the CutterMove on the placed copy's first child, then hands
                            // over to the controller's Cutting method.
                            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).gameObject.GetComponent<CutterMove>().CutterStart();
                            GameObject.Find("Controller").GetComponent<BaseCutObj>().Cutting();
                        }

                    }
                }
            }
        }
        if (gameObject.transform.position.x > 3.99f)
        {
            if (gameObject.transform.position.y > -2.81f)
            {
                if (gameObject.transform.position.x < 7.82f)
                {
                    if (gameObject.transform.position.y < -0.82f)
                    {
                        // BaseBatC drops in x 3.99 to 7.82 and y -2.81 to -0.82, after which the
                        // controller's RepeatCheck runs.
                        if (gameObject.transform.name == "BaseBatC")
                        {
                            OnEnableFalse();
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                            GameObject.Find("Controller").GetComponent<BaseCutObj>().RepeatCheck();
                        }
                    }
                }
            }
        }
        

        // Subscribers hear the move after any drop handling, so on the frame of a drop the
        // object's components are already marked for destruction.
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }


    }

    void OnMouseUp()
    {
        Cursor.visible = true;
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        gameObject.transform.localPosition = Pos;
        // Each release hides the same target parts that OnMouseDown revealed for that name.
        if (gameObject.transform.name == "BaseBat")
        {
            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dClippedSprite>().color = new Color(1f, 1f, 1f, 0f);
        }
        if (gameObject.transform.name == "Cutter")
        {
            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }
        if (gameObject.transform.name == "BaseBatC")
        {
            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }

    void Start()
    {
        // Captured once, so Pos and Sort are the resting position and layer that every release and
        // drop go back to.
        Pos = transform.localPosition;
        Sort = GetComponent<tk2dSprite>().SortingOrder;
    }
    void Update()
    {
    }
}
