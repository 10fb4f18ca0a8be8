/*
 * Drag handler for the wood pieces: the sprite follows the pointer, an indicator shows while Wood1
 * or Wood2 is held, and when either enters the drop rectangle its drag components are removed and
 * the object named P plus its name is revealed and handed to SlabBatObj.woodMove. Releasing
 * anywhere else snaps the piece back to its start.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class SlabBatDrag : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    private Vector3 screenPoint;
    private Vector3 offset;

    public Vector3 Pos;
    public Vector3 cPos;
    public int Sort;
    int a;

    void Start()
    {
        Pos = transform.localPosition;
        Sort = GetComponent<tk2dSprite>().SortingOrder;
    }
    void Update()
    {

    }
    void OnMouseDown()
    {
        
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
		// Only Wood1 and Wood2 switch on the first indicator child.
		if (transform.name == "Wood1" || transform.name == "Wood2") 
		{
			GameObject.Find ("Indicators").transform.GetChild(0).gameObject.SetActive (true);
		}

        if (ActionDownEvent != null)
            ActionDownEvent();
    }
    void OnEnableFalse()
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        Destroy(gameObject.GetComponent<SlabBatDrag>());
        Destroy(gameObject.GetComponent<ScaleBtnEffect>());
        Destroy(gameObject.GetComponent<BoxCollider>());
        gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        iTween.Stop(gameObject);

    }
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
		// The drop rectangle is x -3.34 to -0.02 and y -1.73 to 0.41, bounds excluded; (-1, 0) is
		// accepted, (-1, 0.5) is not.
		if (gameObject.transform.position.x > -3.34f) 
        {
			if (gameObject.transform.position.y > -1.73f)
        {
			if (gameObject.transform.position.x  < -0.02f)
        {
			if (gameObject.transform.position.y < 0.41f) 
				{
				// Other names can be dragged into the rectangle but are never accepted and return
				// on release.
				if (transform.name == "Wood1" || transform.name == "Wood2") 
				{
					GameObject.Find ("Indicators").transform.GetChild(0).gameObject.SetActive (false);
            OnEnableFalse();
			GameObject.Find ("P"+transform.name).GetComponent<tk2dSprite>().color = new Color (1f,1f,1f,1f);
            // Passes the P object, not this sprite, so woodMove moves the revealed copy.
            GameObject.Find("Controller").GetComponent<SlabBatObj>().woodMove(GameObject.Find ("P"+transform.name));

				}
			}
		}
		}
		}

        if (ActionMoveEvent != null)
            ActionMoveEvent();
       
    }
    void OnMouseUp()
    {

        Cursor.visible = true;
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;

        // Resets to the local position saved in Start.
        gameObject.transform.localPosition = Pos;
		if (transform.name == "Wood1" || transform.name == "Wood2") 
		{
			GameObject.Find ("Indicators").transform.GetChild(0).gameObject.SetActive (false);
		}
		if (ActionUpEvent != null)
			ActionUpEvent();

    }
}
