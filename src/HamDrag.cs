/*
 * Lets a tool be dragged freely in the plane and returned to where it started. Pressing lifts the
 * tool's sorting order to 50 and shows the matching "P"-prefixed object at half alpha as a
 * preview. Releasing restores the order and position and hides the preview. For the object named
 * "Hammer", entering the target box ends dragging for good and calls Hameering on the BatFix of
 * "Controller".
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class HamDrag : MonoBehaviour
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

        // Order 50 draws the held sprite over lower-ordered sprites; OnMouseUp and OnEnableFalse
        // restore the order saved in Start.
        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;

        // This lookup runs for any name, so every object using this script needs a scene object
        // called "P" plus its own name.
        GameObject.Find("P" + transform.name).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

    }

    /// <summary>
    /// Leaves the object inert: its drag component, effect and collider are removed, its sprite
    /// becomes transparent and its tweens stop.
    /// </summary>
    void OnEnableFalse()
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;

        Destroy(gameObject.GetComponent("HamDrag"));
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


        if (transform.name == "Hammer")
        {
            // The target box is x between 5.17 and 9.05 and y between -3.12 and -0.94, all bounds
            // exclusive; for example, a drag position of (6, -2) passes all four tests.
            if (gameObject.transform.position.x > 5.17f)
            {
                if (gameObject.transform.position.y > -3.12f)
                {
                    if (gameObject.transform.position.x < 9.05f)
                    {
                        if (gameObject.transform.position.y < -0.94f)
                        {
                            OnEnableFalse();
                            GameObject.Find("P" + transform.name).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0f);
                            GameObject.Find("Controller").GetComponent<BatFix>().Hameering();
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


        // Pos is the local position saved in Start, so any release returns the tool there.
        gameObject.transform.localPosition = Pos;
        GameObject.Find("P" + transform.name).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0f);
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }



}
