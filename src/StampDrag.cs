/*
 * Lets the player drag a sprite and drop it onto a target area. A drop inside that area by an
 * object named "Stamp" retires the draggable and reveals a partner object, whose name is "P" plus
 * this object's name. Pressing raises the sprite above others and shows the partner at half alpha
 * as a hint. Releasing restores the stored sort order and home position and hides the partner
 * again. Listeners can subscribe to the three events, each raised after its mouse phase has been
 * handled.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

public class StampDrag : MonoBehaviour
{
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	/// <summary>
	/// Home position in local space, captured in Start and put back on every release.
	/// </summary>
	public Vector3 Pos;
	public Vector3 cPos;
	
	/// <summary>
	/// Original sprite sorting order, read in Start. OnMouseDown sets 50 for the duration of a
	/// drag, and release or retirement restores this value.
	/// </summary>
	public int Sort;
	private int a;

    private void Start()
    {
        Pos = transform.localPosition;
        Sort = GetComponent<tk2dSprite>().SortingOrder;
    }

    private void Update()
    {
        
    }
	
	void OnMouseDown ()
	{
        // Stores the gap between the object and the pointer's world point, so OnMouseDrag keeps
        // the same grab point instead of snapping the object's origin to the pointer.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;

        GameObject.Find("P"+transform.gameObject.name).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 0.5f);

       
		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}

    /// <summary>
    /// Retires the draggable: it restores sorting, removes this component, its scale effect and its
    /// collider so the object can no longer be clicked, hides the sprite and stops its tweens.
    /// Destroy takes effect after the current frame, so the caller's following statements still
    /// run.
    /// </summary>
    void OnEnableFalse()
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
		Destroy(gameObject.GetComponent<StampDrag>());
        Destroy(gameObject.GetComponent<ScaleBtnEffect>());
        Destroy(gameObject.GetComponent<BoxCollider>());

        gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 0f);
        
        iTween.Stop(gameObject);
    }
	
	void OnMouseDrag ()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 newPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// Z is pinned to 0 so the dragged sprite stays on the scene plane, whatever depth
		// ScreenToWorldPoint returns.
		gameObject.transform.position = new Vector3(newPosition.x, newPosition.y, 0);

        // The drop zone is the open box 3.08 < x < 5.15, -1.04 < y < 0.79 in world space. For
        // example, (4.0, 0.0) passes all four tests, while (5.2, 0.0) fails the x upper bound and
        // the stamp keeps following the pointer.
        if (gameObject.transform.name == "Stamp")
        {
            if (gameObject.transform.position.x > 3.08f)
            {
                if (gameObject.transform.position.y > -1.04f)
                {
                    if (gameObject.transform.position.x < 5.15f)
                    {
                        if (gameObject.transform.position.y < 0.79f)
                        {
                           
                            OnEnableFalse();

                            // The partner becomes fully opaque and gets its button and scale
                            // effect enabled, turning it into the placed, clickable result.
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1f);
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
	
	void OnMouseUp ()
	{
        Cursor.visible = true;
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        // Snaps back to the home position on release, wherever the pointer ended.
        gameObject.transform.localPosition = Pos;
        GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 0f);
			
		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
}
