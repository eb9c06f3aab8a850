/*
 * Drag-and-drop for the props in the care scenes. A press records the offset from pointer to
 * object so the object does not jump, saves its start position in GameManager.oldPos, and starts
 * per-object effects chosen by tag or name. Dragging makes the object follow the pointer, and
 * release snaps it back to oldPos and undoes those effects. Because oldPos is one shared field,
 * only one object can be dragged at a time without losing a start position.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour {
    /// <summary>
    /// Raised on press, on each drag frame and on release so other scripts can react; each is
    /// checked for null, so none needs a subscriber.
    /// </summary>
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;
    private Quaternion bibOldRotation;
    /// <summary>
    /// World-space y bounds, applied only to the shower.
    /// </summary>
    float max_y = 5.5f;
    float min_y = 3.3f;

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        GameManager.Instance.oldPos = gameObject.transform.position;
        if (gameObject.tag == "food")
        {
            // While held, food draws at order 9 under Canvas; release puts it back at order 6
            // under food.
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 9;
            gameObject.transform.SetParent(GameObject.Find("Canvas").transform);
        }
        if(gameObject.name == "brush" || gameObject.name == "washer")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 12;
          
            // Stops any running tween on the brush or washer so it does not fight the drag.
            iTween.Stop(gameObject);
            if(gameObject.name == "washer")
            {
                gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

                gameObject.transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("spraysound").GetComponent<AudioSource>().Play();
            }
            else
            {
                GameObject.Find("brush2").GetComponent<SpriteRenderer>().sortingOrder = 12;
            }
        }
        if(gameObject.name == "soap")
        {
            iTween.Stop(GameObject.Find("soap"));
        }
        if(gameObject.name == "shower")
        {
            gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
           
            GameObject.Find("Shower sound").GetComponent<AudioSource>().Play();
        }
        if(gameObject.name == "towel")
        {
            iTween.Stop(gameObject);
        }
    }
   
    void OnMouseDrag()
    {
        
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) +offset;
        transform.position = curPosition;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
        if(gameObject.name == "shower")
        {
            
            // Keeps the shower between y 3.3 and 5.5: dragging to y 6.2 leaves it at 5.5. The
            // clamp also sets z to 0.
            if (gameObject.transform.position.y > max_y)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, max_y, 0);
            }
            if (gameObject.transform.position.y < min_y)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, min_y, 0);
            }

             
        }
    }
    void OnMouseUp()
    {
        Cursor.visible = true;

        if (ActionUpEvent != null)
        {
            // Raised before the snap-back, so subscribers still see the position where the object
            // was dropped.
            ActionUpEvent();

        }
        
        // Every dragged object returns to where it was picked up.
        gameObject.transform.position = GameManager.Instance.oldPos;
        if (gameObject.tag == "food")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 6;
            gameObject.transform.SetParent(GameObject.Find("food").transform);
        }
        if (gameObject.name == "brush" || gameObject.name == "washer")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;
          
            if (gameObject.name == "washer")
            {
                gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
                GameObject.Find("spraysound").GetComponent<AudioSource>().Stop();
            }
            else
            {
                GameObject.Find("brush2").GetComponent<SpriteRenderer>().sortingOrder = 4;
            }
        }
        if(gameObject.name == "soap")
        {
            // Restarts the soap's ping-pong pulse to 1.07 scale, which the press had stopped.
            iTween.ScaleTo(GameObject.Find("soap"), iTween.Hash("x", 1.07f, "y", 1.07f, "speed", 1f, "easetype", "linear", "looptype", "PingPong"));
        }
        if(gameObject.name == "shower")
        {
            gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            GameObject.Find("Shower sound").GetComponent<AudioSource>().Stop();
        }
       
    }
}
