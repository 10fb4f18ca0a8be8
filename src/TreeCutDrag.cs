/*
 * Drives one draggable step of a two-tree cutting sequence. The object's name (Axe, Axe1, Center1
 * or Center2) selects which drop zone it answers to, and for the axes the step counter q on the
 * Controller's TreeCutObj decides which of two zones is live. Pressing raises the sprite and shows
 * a matching child of Indicators as a hint; releasing restores sorting and position and hides that
 * hint. A successful drop hides the hint, retires this component, reveals the "P"-prefixed partner
 * object and hands control back to TreeCutObj through axe1Work, Adding or the static next flag.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

public class TreeCutDrag : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;

    /// <summary>
    /// Captured in Start. Because TreeCutObj adds this component again with AddComponent, each new
    /// instance records whatever local position the object has at that moment, such as the fixed
    /// pose an axe is given after a cut.
    /// </summary>
    public Vector3 Pos;
    public Vector3 cPos;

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

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;

        // Hint mapping: Axe at q 0 and q 1 shows Indicators children 0 and 1, and Axe1 at q 2 and
        // q 3 shows children 2 and 3. Center1 and Center2 show children 4 and 5 regardless of q.
        // OnMouseUp hides the same child using the same tests.
        if (transform.gameObject.name == "Axe" && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 0)
        {
            GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
        }
        if (transform.gameObject.name == "Axe" && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 1)
        {
            GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(true);
        }
        if (transform.gameObject.name == "Axe1" && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 2)
        {
            GameObject.Find("Indicators").transform.GetChild(2).gameObject.SetActive(true);
        }
        if (transform.gameObject.name == "Axe1" && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 3)
        {
            GameObject.Find("Indicators").transform.GetChild(3).gameObject.SetActive(true);
        }
        if (transform.gameObject.name == "Center1")
        {
            GameObject.Find("Indicators").transform.GetChild(4).gameObject.SetActive(true);
        }
        if (transform.gameObject.name == "Center2")
        {
            GameObject.Find("Indicators").transform.GetChild(5).gameObject.SetActive(true);

        }

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    /// <summary>
    /// Retires the draggable: it removes this component, its scale effect and its collider, hides
    /// the sprite and stops its tweens. Unlike the StampDrag version, it leaves the raised sorting
    /// order in place. Destroy is deferred to the end of the frame, so the caller's statements
    /// after this call still run.
    /// </summary>
    void OnEnableFalse()
    {
		Destroy(gameObject.GetComponent<TreeCutDrag>());
        Destroy(gameObject.GetComponent<ScaleBtnEffect>());
        Destroy(gameObject.GetComponent<BoxCollider>());

        gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 0f);
        
        iTween.Stop(gameObject);
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 newPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Z is pinned to 0 so the sprite stays on the scene plane.
        gameObject.transform.position = new Vector3(newPosition.x, newPosition.y, 0);

        // The first axe zone is -0.14 < x < 1.76 and -0.81 < y < 0.31, accepted only while q is 0.
        // A position of (0.5, 0.0) with q at 0 triggers the cut; the same position with q at 1 is
        // ignored here.
        if (gameObject.transform.name == "Axe")
        {
            if (gameObject.transform.position.x > -0.14f)
            {
                if (gameObject.transform.position.y > -0.81f)
                {
                    if (gameObject.transform.position.x < 1.76f)
                    {
                        if (gameObject.transform.position.y < 0.31f && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 0)
                        {
                            GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
                            OnEnableFalse();

                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1f);
                            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1f);
                            // The partner rises to local y 2.25 at speed 0.7. axe1Work raises q by
                            // one at once and, a second later, hides the partner and advances the
                            // tree.
                            iTween.MoveTo(GameObject.Find("P" + gameObject.transform.name), iTween.Hash("y", 2.25f, "speed", 0.7f, "islocal", true, "easetype", iTween.EaseType.linear));
                            GameObject.Find("AxeSound").GetComponent<AudioSource>().Play();
                            GameObject.Find("Controller").GetComponent<TreeCutObj>().axe1Work(GameObject.Find("P" + gameObject.transform.name));
                            // The axe gets a fixed local pose before the next zone test reads its
                            // position. By then q has already been raised by axe1Work, so the
                            // second block checks against the new value.
                            gameObject.transform.localPosition = new Vector3(0.24f, 0f, 0f);
                            gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

                        }
                    }
                }
            }
            // The second axe zone is -0.67 < x < 2.11 and -2.78 < y < -1.72, live only at q 1.
            if (gameObject.transform.position.x > -0.67f)
            {
                if (gameObject.transform.position.y > -2.78f)
                {
                    if (gameObject.transform.position.x < 2.11f)
                    {
                        if (gameObject.transform.position.y < -1.72f && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 1)
                        {
                            GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(false);
                            // The partner and its first child drop to sorting order 3 and are
                            // moved to a fixed local spot before being shown, so this cut appears
                            // at a different place and layer from the first one.
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().SortingOrder = 3;
                            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SortingOrder = 3;

                            OnEnableFalse();

                            GameObject.Find("P"+gameObject.transform.name).transform.localPosition = new Vector3(3.328503f, -0.27f, 0f);

                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1f);
                            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1.0f);
                            iTween.MoveTo(GameObject.Find("P" + gameObject.transform.name), iTween.Hash("y", 2.25f, "speed", 0.7f, "islocal", true, "easetype", iTween.EaseType.linear));
                            GameObject.Find("AxeSound").GetComponent<AudioSource>().Play();
                            GameObject.Find("Controller").GetComponent<TreeCutObj>().axe1Work(GameObject.Find("P" + gameObject.transform.name));
                            gameObject.transform.localPosition = new Vector3(0.24f, 0f, 0f);
                            gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

                        }
                    }
                }
            }
        }
        // Axe1 repeats the two-zone pattern for the second tree: 8.29 < x < 10.57 and -0.82 < y <
        // 0.6 at q 2, then 8.22 < x < 10.72 and -2.9 < y < -1.61 at q 3.
        if (gameObject.transform.name == "Axe1")
        {
            if (gameObject.transform.position.x > 8.29f)
            {
                if (gameObject.transform.position.y > -0.82f)
                {
                    if (gameObject.transform.position.x < 10.57f)
                    {
                        if (gameObject.transform.position.y < 0.6f && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 2)
                        {
                            GameObject.Find("Indicators").transform.GetChild(2).gameObject.SetActive(false);
                            OnEnableFalse();

                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1f);
                            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1f);
                            iTween.MoveTo(GameObject.Find("P" + gameObject.transform.name), iTween.Hash("y", 2.25f, "speed", 0.7f, "islocal", true, "easetype", iTween.EaseType.linear));
                            GameObject.Find("AxeSound").GetComponent<AudioSource>().Play();
                            GameObject.Find("Controller").GetComponent<TreeCutObj>().axe1Work(GameObject.Find("P" + gameObject.transform.name));
                            // Axe1 is reset to local (9.33, 0, 0) for its second cut. The q 3
                            // branch below sets no such pose, and onWork1's q 4 branch adds no new
                            // drag to Axe1.
                            gameObject.transform.localPosition = new Vector3(9.33f, 0f, 0f);
                            gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

                        }
                    }
                }
            }
            if (gameObject.transform.position.x > 8.22f)
            {
                if (gameObject.transform.position.y > -2.9f)
                {
                    if (gameObject.transform.position.x < 10.72f)
                    {
                        if (gameObject.transform.position.y < -1.61f && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 3)
                        {
                            GameObject.Find("Indicators").transform.GetChild(3).gameObject.SetActive(false);
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().SortingOrder = 3;
                            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SortingOrder = 3;

                            OnEnableFalse();

                            GameObject.Find("P" + gameObject.transform.name).transform.localPosition = new Vector3(11.6f, -0.34f, 0f);

                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1f);
                            GameObject.Find("P" + gameObject.transform.name).transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1.0f);
                            iTween.MoveTo(GameObject.Find("P" + gameObject.transform.name), iTween.Hash("y", 2.25f, "speed", 0.7f, "islocal", true, "easetype", iTween.EaseType.linear));
                            GameObject.Find("AxeSound").GetComponent<AudioSource>().Play();
                            GameObject.Find("Controller").GetComponent<TreeCutObj>().axe1Work(GameObject.Find("P" + gameObject.transform.name));

                        }
                    }
                }
            }
        }
        // The Center1 zone is 1.09 < x < 4.52 and -1.65 < y < 0.79, with no q check.
        if (gameObject.transform.name == "Center1")
        {
            if (gameObject.transform.position.x > 1.09f)
            {
                if (gameObject.transform.position.y > -1.65f)
                {
                    if (gameObject.transform.position.x < 4.52f)
                    {
                        if (gameObject.transform.position.y < 0.79f)
                        {
                            GameObject.Find("Indicators").transform.GetChild(4).gameObject.SetActive(false);
                            OnEnableFalse();
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1f);
                            // The camera pans to local x 9.33 straight away, and the Van follows
                            // to x 11.44 after 0.3 s. Adding then advances TreeCutObj's counter c
                            // and makes the next Todrag entry draggable.
                            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 9.33f, "speed", 4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
                            iTween.MoveTo(GameObject.Find("Van"), iTween.Hash("x", 11.44f, "speed", 5f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
                            GameObject.Find("Controller").GetComponent<TreeCutObj>().Adding();
                        }
                    }
                }
            }
        }
        // The Center2 zone is 8.88 < x < 12.83 and -1.69 < y < 0.39, with no q check.
        if (gameObject.transform.name == "Center2")
        {
            if (gameObject.transform.position.x > 8.88f)
            {
                if (gameObject.transform.position.y > -1.69f)
                {
                    if (gameObject.transform.position.x < 12.83f)
                    {
                        if (gameObject.transform.position.y < 0.39f)
                        {
                            GameObject.Find("Indicators").transform.GetChild(5).gameObject.SetActive(false);
                            OnEnableFalse();
                            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1f, 1f);
                            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 9.33f, "speed", 4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
                            iTween.MoveTo(GameObject.Find("Van"), iTween.Hash("x", 11.44f, "speed", 5f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
                            // This static flag is polled by TreeCutObj.Update, which clears it and
                            // runs the finishing sequence once.
                            TreeCutObj.next = true;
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
        // Release returns the object to Pos wherever it was dropped.
        gameObject.transform.localPosition = Pos;

        if (transform.gameObject.name == "Axe" && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 0)
        {
            GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        }
        if (transform.gameObject.name == "Axe" && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 1)
        {
            GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(false);
        }
        if (transform.gameObject.name == "Axe1" && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 2)
        {
            GameObject.Find("Indicators").transform.GetChild(2).gameObject.SetActive(false);
        }
        if (transform.gameObject.name == "Axe1" && GameObject.Find("Controller").GetComponent<TreeCutObj>().q == 3)
        {
            GameObject.Find("Indicators").transform.GetChild(3).gameObject.SetActive(false);
        }
        if (transform.gameObject.name == "Center1")
        {
            GameObject.Find("Indicators").transform.GetChild(4).gameObject.SetActive(false);
        }
        if (transform.gameObject.name == "Center2")
        {
            GameObject.Find("Indicators").transform.GetChild(5).gameObject.SetActive(false);

        }


        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
