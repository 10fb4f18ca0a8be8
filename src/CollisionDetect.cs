/*
 * Counts tagged slices leaving this trigger and swaps each one's sprite. One second after the
 * second exit, it raises next on both buffering scripts.
 */
using UnityEngine;
using System.Collections;

public class CollisionDetect : MonoBehaviour
{
    int count;
    // Use this for initialization
    void Start()
    {
        count = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
        IEnumerator OnTriggerExit(Collider col)
        {
            if (col.transform.tag == "Slices")
            {
                count++;
                col.transform.gameObject.GetComponent<tk2dSprite>().SetSprite(col.transform.gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("before cleaning"));
                // count keeps growing past 2, so only the exit that makes it exactly 2 raises the
                // flags.
                if (count == 2)
                {
                    yield return new WaitForSeconds(1f);
                    BufferingObj.next = true;
                    BufferBaseObj.next = true;
                }
            }
          
        }
   
}
