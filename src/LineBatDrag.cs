/*
 * Drags its object freely and, on release, returns it to the position and sorting order saved in
 * Start, raising down, move and up events along the way. Only an object named "Marker" has a goal.
 * Pressing it shows "PMarker" at half alpha as a preview. Dragging it into the target box removes
 * its own drag, shows PMarker fully opaque and turns on PMarker's tk2dButton and ScaleBtnEffect.
 * Objects with other names simply drag and snap back.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class LineBatDrag : MonoBehaviour
{
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 Pos;
    public Vector3 cPos;
    public int Sort;
    int a;
    // Use this for initialization
    void Start()
    {

        Pos = this.transform.localPosition;
        Sort = this.GetComponent<tk2dSprite>().SortingOrder;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)); //-- Can be changed

        // Order 50 draws the held sprite above lower-ordered sprites; OnMouseUp and OnEnableFalse
        // put back the saved order.
        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        if (transform.name == "Marker")
        {
            GameObject.Find("P" + transform.name).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);
        }
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

    }

    /// <summary>
    /// Called once the drop succeeds: it restores the sorting order, removes this component, its
    /// effect and its collider, so the Marker can no longer be dragged, and makes its sprite
    /// transparent.
    /// </summary>
    void OnEnableFalse()
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;

        Destroy(gameObject.GetComponent("LineBatDrag"));
        Destroy(gameObject.GetComponent("ScaleBtnEffect"));
        Destroy(gameObject.GetComponent("BoxCollider"));
        gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0f);
        iTween.Stop(gameObject);

    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);


        if (transform.name == "Marker")
        {

            // The target box is x between 1.51 and 3.5 and y between -1.9 and 0.05, all exclusive;
            // for example, (2.5, -1) is inside, while (3.6, -1) fails the x bound.
            if (gameObject.transform.position.x > 1.51f)
            {
                if (gameObject.transform.position.y > -1.9f)
                {
                    if (gameObject.transform.position.x < 3.5f)
                    {
                        if (gameObject.transform.position.y < 0.05f)
                        {
                            OnEnableFalse();
                            // Replaces the half-alpha preview with a fully opaque PMarker whose
                            // button and effect are switched on.
                            GameObject.Find("P" + transform.name).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1f);
                            GameObject.Find("P" + transform.name).GetComponent<tk2dButton>().enabled = true;
                            GameObject.Find("P" + transform.name).GetComponent<ScaleBtnEffect>().enabled = true;

                        }
                    }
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

        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;

        gameObject.transform.localPosition = Pos;
        if (transform.name == "Marker")
        {
            GameObject.Find("P" + transform.name).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0f);
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }



}
