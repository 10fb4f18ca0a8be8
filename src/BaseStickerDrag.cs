/*
 * Drag-and-drop for the Stamp. A press stores the pointer offset, lifts the sprite to sorting
 * order 50 and shows the "P" plus name object at half alpha, and dragging then follows the
 * pointer. A release snaps the Stamp back to the position and sorting order saved in Start and
 * hides the hint. Entering the drop region removes the drag, collider and ScaleBtnEffect
 * components and enables the P object's button.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class BaseStickerDrag : MonoBehaviour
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
        GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }
    /// <summary>
    /// Restores the sort order and hides this sprite; the Destroy calls take effect only at the end
    /// of the frame, so the caller's following lines still run.
    /// </summary>
    private void OnEnableFalse()
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        Destroy(gameObject.GetComponent<BaseStickerDrag>());
        Destroy(gameObject.GetComponent<ScaleBtnEffect>());
        Destroy(gameObject.GetComponent<BoxCollider>());

        gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        iTween.Stop(this.gameObject);
    }
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Z is forced to 0 so the dragged sprite stays on the scene plane whatever depth the
        // camera conversion returns.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0.000f);
        // Checked on every drag frame, so the drop fires on entering x -4.96 to -3.34 and y -2.57
        // to -0.86 (strict bounds), and only for an object named Stamp.
        if (gameObject.transform.position.x > -4.96f)
        {
            if (gameObject.transform.position.y > -2.57f)
            {
                if (gameObject.transform.position.x < -3.34f)
                {
                    if (gameObject.transform.position.y < -0.86f)
                    {
                        if (gameObject.transform.name == "Stamp")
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
        // Restores the local position captured in Start, so a release outside the region returns
        // the Stamp to where it began.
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
