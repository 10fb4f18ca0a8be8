/*
 * Lets the player drag a tool sprite with the mouse onto a fixed screen region, where it is
 * replaced by the scene object named "P" plus its own name. Start saves the resting local position
 * and sorting order. A press stores the pointer offset and shows that P object as a
 * half-transparent hint, and each drag frame moves the sprite and tests the drop region. A release
 * snaps the sprite back and hides the hint, while a drop removes this component, its collider and
 * ScaleBtnEffect and enables the P object's button.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class BaseShineDrag : MonoBehaviour
{
    /// <summary>
    /// Raised after the hint is shown on press, after the drop test on each drag frame, and after
    /// the snap-back on release; the null checks mean no subscriber is needed.
    /// </summary>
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
        // Keeping the world-space gap between sprite and pointer stops the sprite jumping to
        // centre under the cursor on the first drag frame.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // Sorting order 50 draws the held sprite above the scene; Sort puts the value saved in
        // Start back afterwards.
        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }
    private void OnEnableFalse()
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        // Destroy only takes effect at the end of the frame, so the drag code that called this
        // still runs and can reach the P object.
        Destroy(gameObject.GetComponent<BaseShineDrag>());
        Destroy(gameObject.GetComponent<ScaleBtnEffect>());
        Destroy(gameObject.GetComponent<BoxCollider>());

        gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        iTween.Stop(this.gameObject);
    }
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0.000f);
        // The test runs while dragging, not on release, so the drop fires as soon as the world
        // position is strictly inside x -4.64 to -1.39 and y -3.03 to -0.42, and only for an
        // object named Shiner; the next block does the same for Brush in x 3.69 to 6.68, y -3.15
        // to -0.81.
        if (gameObject.transform.position.x > -4.64f)
        {
            if (gameObject.transform.position.y > -3.03f)
            {
                if (gameObject.transform.position.x < -1.39f)
                {
                    if (gameObject.transform.position.y < -0.42f)
                    {
                        if (gameObject.transform.name == "Shiner")
                        {
                            OnEnableFalse();
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dButton>().enabled = true;
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<ScaleBtnEffect>().enabled = true;
                        }

                    }
                }
            }
        }
        if (gameObject.transform.position.x > 3.69f)
        {
            if (gameObject.transform.position.y > -3.15f)
            {
                if (gameObject.transform.position.x < 6.68f)
                {
                    if (gameObject.transform.position.y < -0.81f)
                    {
                        if (gameObject.transform.name == "Brush")
                        {
                            OnEnableFalse();
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dButton>().enabled = true;
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<ScaleBtnEffect>().enabled = true;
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
        GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }

    void Start()
    {
        Pos = transform.localPosition;
        Sort = GetComponent<tk2dSprite>().SortingOrder;
    }
    void Update()
    {
    }
}
