/*
 * Drags its object freely and, on release, returns it to the position and sorting order saved in
 * Start. Pieces named "Wood1" or "Wood2" show the first child of "Indicators" while held. When
 * such a piece enters the target box, it hides that indicator and removes its own drag. It then
 * makes the matching "P"-prefixed object opaque and passes that object to woodMove on the
 * PackBatObj of "Controller". Objects with other names can enter the box without effect.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class PackBatDrag : MonoBehaviour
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

        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;

        // The wood names are checked here, in the box test and on release, so adding another
        // draggable piece means updating all three places.
        if ((transform.name == "Wood1") || (transform.name == "Wood2"))
        {
            GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
        }

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

    }

    void OnEnableFalse()
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;

        Destroy(gameObject.GetComponent("PackBatDrag"));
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


        // The target box is x between -3.34 and -0.02 and y between -1.73 and 0.41, all exclusive;
        // for example, (-1, 0) passes, while (0, 0) fails the x bound. The test runs for every
        // name but only acts for the wood pieces.
        if (gameObject.transform.position.x > -3.34f)
        {
            if (gameObject.transform.position.y > -1.73f)
            {
                if (gameObject.transform.position.x < -0.02f)
                {
                    if (gameObject.transform.position.y < 0.41f)
                    {
                        if ((transform.name == "Wood1") || (transform.name == "Wood2"))
                        {
                            GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
                            // Removes this component at the end of the frame, so no later drag
                            // frame reaches this box test again.
                            OnEnableFalse();

                            GameObject.Find("P" + transform.name).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1f);

                            // woodMove receives the "P"-prefixed object, not this piece, which
                            // OnEnableFalse has just made transparent.
                            GameObject.Find("Controller").GetComponent<PackBatObj>().woodMove(GameObject.Find("P" + transform.name));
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

        // Returns the piece to the local position saved in Start.
        gameObject.transform.localPosition = Pos;
        if ((transform.name == "Wood1") || (transform.name == "Wood2"))
        {
            GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        }

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }



}
