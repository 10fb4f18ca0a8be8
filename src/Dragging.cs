/*
 * Drags this object sideways with the pointer while pinning its world y at -1.302159 and z at 0,
 * and raises the down, move and up events for subscribers. An object named "PMixer" is clamped to
 * x between -0.69 and 0.46, and during the drag it fades in "imageShake" until OnEnableFalse
 * removes the drag. Objects tagged "ObtToDrag" snap back to the position and sorting order saved
 * in Start when released.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Dragging : MonoBehaviour
{
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 Pos;
    public Vector3 cPos;
    public int Sort;
    public GameObject draggingObj;
    /// <summary>
    /// Holds 0 or 1, marking whether cPos holds a captured position to compare against during the
    /// PMixer drag.
    /// </summary>
    int a;
    bool shaking;
    // Use this for initialization
    void Start()
    {
        shaking = true;
        Pos = this.transform.localPosition;
        Sort = this.GetComponent<tk2dSprite>().SortingOrder;

    }

    // Update is called once per frame
    void Update()
    {


    }

    void OnMouseDown()
    {
        // Stores the gap between the object and the pointer, so the grabbed point stays under the
        // pointer instead of the object's centre jumping to it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)); //-- Can be changed

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnEnableFalse()
    {
        // Destroy takes effect at the end of the frame, so the rest of the current OnMouseDrag,
        // including ActionMoveEvent, still runs.
        Destroy(gameObject.GetComponent("Dragging"));
        Destroy(gameObject.GetComponent("ScaleBtnEffect"));
        iTween.Stop(gameObject);

    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        gameObject.transform.position = new Vector3(curPosition.x, -1.302159f, 0);

        if (transform.name == "PMixer")
        {
            if (curPosition.x < -0.69f)
            {
                gameObject.transform.position = new Vector3(-0.69f, -1.302159f, 0);
            }
            else if (curPosition.x > 0.46f)
            {
                gameObject.transform.position = new Vector3(0.46f, -1.302159f, 0);
            }
            // When a is 0, the current position is captured and the frame counts toward the fade.
            // A later frame that sees a different position clears shaking and a, so the frame
            // after that captures again. Continuous movement therefore fades on alternate frames,
            // and a still pointer fades on every frame.
            if (a == 0)
            {
                cPos = transform.localPosition;
                shaking = true;
                a = 1;

            }
            if (cPos != transform.localPosition)
            {
                a = 0;
                shaking = false;
            }
            if (shaking == true)
            {
                if (GameObject.Find("imageShake").GetComponent<tk2dSprite>().color.a <= 1f)
                {
                    // Each counted frame adds 0.005 to alpha, so going from 0 to 1 takes 200 of
                    // them.
                    GameObject.Find("imageShake").GetComponent<tk2dSprite>().color = new Color(1f, 1, 1, GameObject.Find("imageShake").GetComponent<tk2dSprite>().color.a + 0.005f);
                }
                else
                {
                    OnEnableFalse();

                }

            }

        }

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        if (gameObject.transform.tag == "ObtToDrag")
        {
            gameObject.transform.localPosition = Pos;
            gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }



}
