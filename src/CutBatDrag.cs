/*
 * Lets a sprite be dragged with the mouse and snapped back on release, raising optional down, move
 * and up events for listeners. Start records the home position and sorting order that OnMouseUp
 * restores. An object named Saw also drives a partner named P plus its name, which half-fades in
 * while the saw is held. When the saw enters a fixed box, it removes its own drag parts and the
 * partner becomes a clickable button.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class CutBatDrag : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    /// <summary>
    /// Never assigned here, so its z is 0 when used as the screen depth.
    /// </summary>
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 Pos;
    public Vector3 cPos;
    public int Sort;
    int a;
    // Use this for initialization
    void Start()
    {
        Pos = transform.localPosition;
        Sort = GetComponent<tk2dSprite>().SortingOrder;
    }

    // Update is called once per frame
    void Update()
    {

    }


    protected void OnMouseDown()
    {
        // Storing the gap between the object and the pointer stops the sprite from jumping to the
        // pointer when the drag starts.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        transform.GetComponent<tk2dSprite>().SortingOrder = 50;
		if (transform.name == "Saw") 
		{
            GameObject.Find("P"+ transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
		}
        if (ActionDownEvent != null) {
            ActionDownEvent();
        }
    }

    protected void OnEnableFalse()
    {
        transform.GetComponent<tk2dSprite>().SortingOrder = Sort;
        // Destroy takes effect at the end of the frame, so the rest of the current OnMouseDrag
        // still runs.
        Destroy(transform.gameObject.GetComponent<CutBatDrag>());
        Destroy(transform.gameObject.GetComponent<ScaleBtnEffect>());
        Destroy(transform.gameObject.GetComponent<BoxCollider>());
        transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
        iTween.Stop(this.gameObject);
    }

    protected void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = new Vector3(curPosition.x, curPosition.y, 0f);

        if (transform.name == "Saw")
        { 
		    // The nested tests form a box with x between 1.51 and 3.5 and y between -1.9 and 0.05,
		    // so a drag to (2.0, -1.0) lands inside.
		    if (transform.position.x > 1.51f)
		    {
		        if (transform.position.y > -1.9f)
		        {
		            if (transform.position.x < 3.5f)
		            {
		                if (transform.position.y < 0.05f)
		                {
		                    OnEnableFalse();    
                            GameObject.Find("P" + transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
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
    protected void OnMouseUp()
    {
        Cursor.visible = true;
        transform.GetComponent<tk2dSprite>().SortingOrder = Sort;
        transform.localPosition = Pos;
        if (transform.name == "Saw")
        {
            GameObject.Find("P" + transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
