/*
 * Makes a sprite draggable with the mouse and, for objects tagged "Slices", checks a drop zone
 * while dragging. Start records the home position and sorting order. OnMouseDown raises the sprite
 * and half-shows a preview object named "P" plus this object's name. OnMouseDrag follows the
 * cursor and, inside the zone, calls the BatHanObj on "Controller" according to this object's
 * name. OnMouseUp snaps back home and hides the preview, while a successful drop removes this
 * component, its ScaleBtnEffect and its collider.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider ))]
public class BatHanDrag : MonoBehaviour {
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	

	private Vector3 screenPoint;
	/// <summary>
	/// offset is the gap between object and cursor at grab time, so dragging keeps that gap rather
	/// than snapping the object's centre to the cursor.
	/// </summary>
	private Vector3 offset;

	/// <summary>
	/// Pos and Sort hold the home local position and the original sorting order, both restored on
	/// release.
	/// </summary>
	public Vector3 Pos;
	public Vector3 cPos;
    public int Sort;

	int counter =0;
    // Use this for initialization
    void Start()
    {
        Pos = transform.localPosition;
        Sort = GetComponent<tk2dSprite>().SortingOrder;


    }


	// Update is called once per frame
	void Update () {
	
	}



	 void OnMouseDown()
	{

			offset = gameObject.transform.position 
				- Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z));
			// Order 50 draws the held sprite above the others.
			gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
		if (gameObject.transform.tag == "Slices") 
		{
			GameObject.Find ("P"+ gameObject.transform.name).GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,.5f);
		}

			if(ActionDownEvent != null)
			{
				ActionDownEvent();
			}
	
	
	}

	void OnEnableFalse()
	{
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        // Destroy takes effect at the end of the frame, so the rest of the current OnMouseDrag
        // still runs; after that the object gets no more mouse callbacks from this script.
        Destroy(gameObject.GetComponent<BatHanDrag>());
        Destroy(gameObject.GetComponent<ScaleBtnEffect>());
        Destroy(gameObject.GetComponent<BoxCollider>());
        gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        iTween.Stop(gameObject);
    }

	void OnMouseDrag()
	{			
			 
			Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);			
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			// x and y follow the cursor while z is forced to 0.
			gameObject.transform.position = new Vector3 (curPosition.x, curPosition.y, 0f);


		if (gameObject.transform.tag == "Slices") 
		{
			// The zone is world x between 1.21 and 4.32 and y between -1.83 and 2.55, all
			// exclusive; for example, (2.0, 0.5) is inside and (4.5, 0.5) is not.
			if (gameObject.transform.position.x > 1.21f)
			{
				if (gameObject.transform.position.y > -1.83f)
				{
					if (gameObject.transform.position.x < 4.32f)
					{
						if (gameObject.transform.position.y < 2.55f)
						{
							// Handle1 and Handle2 unlock the next piece via Adding, Glue and
							// Rubber start a pour on the preview object, and Handle3 sets
							// BatHanObj.next; a Slices object with any other name does nothing in
							// the zone.
							if(gameObject.transform.name =="Handle1")
							{
                                OnEnableFalse();
								// The opaque preview marks the piece as placed; with this
								// component removed, OnMouseUp no longer resets it to transparent.
								GameObject.Find ("P"+ gameObject.transform.name).GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
								GameObject.Find ("Controller").GetComponent<BatHanObj>().Adding();
							}
							if(gameObject.transform.name =="Glue")
							{
                                OnEnableFalse();
                                GameObject.Find("P" + gameObject.transform.name).GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
								GameObject.Find ("Controller").GetComponent<BatHanObj>().glue(GameObject.Find ("P"+ gameObject.transform.name));
							}
							if(gameObject.transform.name =="Rubber")
							{
                                OnEnableFalse();
                                GameObject.Find("P" + gameObject.transform.name).GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
								GameObject.Find ("Controller").GetComponent<BatHanObj>().Rubber(GameObject.Find ("P"+ gameObject.transform.name));
							}
							if(gameObject.transform.name =="Handle2")
							{
                                OnEnableFalse();
                                GameObject.Find("P" + gameObject.transform.name).GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,1f);
								GameObject.Find ("Controller").GetComponent<BatHanObj>().Adding();
							}
							if(gameObject.transform.name =="Handle3")
							{
                                OnEnableFalse();
                                GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                BatHanObj.next = true;
							}
						
						}
					}
				}
			}
		}


			if(ActionMoveEvent != null)
			{
				ActionMoveEvent();
			}
	
	
	}


	void  OnMouseUp()
	{



        Cursor.visible = true;
		
		gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
		// Any release that isn't a successful drop returns the object to its home position.
		gameObject.transform.localPosition = Pos;
		if (gameObject.transform.tag == "Slices") 
		{
			GameObject.Find ("P"+ gameObject.transform.name).GetComponent <tk2dSprite >().color = new Color (1f,1f,1f,0f);
		}

			if(ActionUpEvent != null)
			{
				ActionUpEvent();
			}


	}


}
