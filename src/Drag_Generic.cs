/*
 * Shower drag that rinses soap off the face. It moves like Drag with y kept between 3.3 and 5.5,
 * but it does not snap back on release, and it runs spray particles and sound while held. Each
 * OnMouseDrag frame lowers the alpha of soap-on-face by 0.005, so from full opacity about 200
 * frames of holding finish the rinse. The rinse then sets the bath and cleaned flags, plays praise
 * audio, sends the shower up out of view and asks bathingBath to ready the towel.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag_Generic : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;
    private Color tempColor;
    float max_y = 5.5f;
    float min_y = 3.3f;
    void OnMouseDown()
    {
        GameManager.Instance.oldPos = gameObject.transform.position;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        

        gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        GameObject.Find("Shower sound").GetComponent<AudioSource>().Play();
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position =curPosition;
        
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        if (gameObject.transform.position.y > max_y)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, max_y, 0);
        }
        if (gameObject.transform.position.y < min_y)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, min_y, 0);
        }
        tempColor = GameObject.Find("soap-on-face").GetComponent<SpriteRenderer>().color;
        // OnMouseDrag runs every frame the button stays down, so the rinse advances with time
        // held, not with distance moved.
        tempColor.a -= 0.005f;
        GameObject.Find("soap-on-face").GetComponent<SpriteRenderer>().color = tempColor;
        if (tempColor.a <= 0)
        {
            GameManager.Instance.isBathDone = true;
            GameObject.Find("fantastic you did it").GetComponent<AudioSource>().Play();
            GameManager.Instance.isGirlCleaned = true;
            // Removes this drag from the shower, so the rinse finishes only once.
            Destroy(gameObject.GetComponent<Drag_Generic>());
            // Destroying the component takes effect at the end of the frame, so the steps below
            // still run; the shower then tweens up to y = 8.
            iTween.MoveTo(gameObject, iTween.Hash("y", 8.0f, "speed", 3.0f, "easetype", "linear"));
            gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            GameObject.Find("Shower sound").GetComponent<AudioSource>().Stop();
            FindObjectOfType<bathingBath>().ReadyTowel();
        }

    }

    void OnMouseUp()
    {
        // Release clamps y again but leaves the shower where it was dropped.
        if (gameObject.transform.position.y > max_y)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, max_y, 0);
        }
        if (gameObject.transform.position.y < min_y)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, min_y, 0);
        }
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        

        gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Shower sound").GetComponent<AudioSource>().Stop();
    }
}
