/*
 * Drag handler for the Blower and Shiner tools: the sprite follows the pointer, and when it enters
 * its tool's target rectangle it removes its own drag components, reveals the object named P plus
 * its name and passes that object to BatShine on Controller. A release that did not reach the
 * target snaps the sprite back to where it started and hides the P object again.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ShineDrag : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    private Vector3 screenPoint;
    private Vector3 offset;

    /// <summary>
    /// Local start position captured in Start and restored on release.
    /// </summary>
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
      
        // Keeps the grab point under the pointer so the sprite does not jump to the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
		// Shows the target at half alpha as a hint while dragging.
		GameObject.Find ("P"+transform.name).GetComponent<tk2dSprite>().color = new Color (1f,1f,1f,0.5f);
        if (ActionDownEvent != null)
            ActionDownEvent();
    }
    /// <summary>
    /// Strips the drag script, scale effect and collider so the tool cannot be dragged again,
    /// restores its sort order and hides it.
    /// </summary>
    void OnEnableFalse()
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        Destroy(gameObject.GetComponent<ShineDrag>());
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
       
		// Accepts a drop only strictly inside x -4.57 to 0.21 and y -2.93 to -0.15; for example
		// (-2, -1) is accepted, while (-2, 0) is not, since y is above -0.15.
		if (transform.name == "Blower") 
		{
			if (gameObject.transform.position.x > -4.57f) 
			{
				if (gameObject.transform.position.y > -2.93f)
				{
					if (gameObject.transform.position.x  < 0.21f)
					{
						if (gameObject.transform.position.y < -0.15f) 
						{
							OnEnableFalse();
							GameObject.Find ("P"+transform.name).GetComponent<tk2dSprite>().color = new Color (1f,1f,1f,1f);
							GameObject.Find ("P"+transform.name).transform.GetChild(0).gameObject.SetActive (true);
							GameObject.Find("Controller").GetComponent<BatShine>().Blowing(GameObject.Find ("P"+transform.name));

						}
					}
				}
			}
		}
		// The Shiner's target spans x 4.59 to 7.34 and y -2.9 to -0.35, bounds excluded.
		if (transform.name == "Shiner")
		{
			if (gameObject.transform.position.x > 4.59f)
			{
				if (gameObject.transform.position.y > -2.9f)
				{
					if (gameObject.transform.position.x < 7.34f)
					{
						if (gameObject.transform.position.y < -0.35f)
						{
							OnEnableFalse();
							GameObject.Find ("P"+transform.name).GetComponent<tk2dSprite>().color = new Color (1f,1f,1f,1f);
							GameObject.Find ("P"+transform.name).transform.GetChild(0).gameObject.SetActive (true);
							GameObject.Find ("Controller").GetComponent<BatShine>().Shining(GameObject.Find ("P"+transform.name));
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

        // Snaps back to the start position saved in Start.
        gameObject.transform.localPosition = Pos;
		GameObject.Find ("P"+transform.name).GetComponent<tk2dSprite>().color = new Color (1f,1f,1f,0f);
		if (ActionUpEvent != null)
			ActionUpEvent();

    }
}
