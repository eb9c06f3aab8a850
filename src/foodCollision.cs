/*
 * Handles feeding: when a food-tagged object enters the trigger, it snaps to this object, shrinks
 * to nothing over 1.4 s and is destroyed, while the mouth animates and every food collider, the
 * hand sprite and the change button are switched off. StopAnimation, two seconds later, closes the
 * mouth and switches the food and the change button back on. A count kept in GameManager brings in
 * the next button.
 */
using UnityEngine;

public class foodCollision : MonoBehaviour {
    GameObject obj;
    public Sprite mouthclose;
    GameObject[] foodArray;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "food")
        {
            Destroy(col.gameObject.GetComponent<Drag>());
            col.gameObject.transform.position = gameObject.transform.position;
            iTween.ScaleTo(col.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 1.4f, "easetype", "linear", "Oncomplete", "DestroyObj", "OncompleteTarget", this.gameObject));
            // obj holds one food at a time, which is enough because all food colliders stay off
            // until StopAnimation.
            obj = col.gameObject;
            GameObject.Find("mouth").GetComponent<Animator>().enabled = true;
            // The 2.0 s delay outlasts the 1.4 s shrink, so the food is gone before colliders
            // return.
            Invoke("StopAnimation", 2.0f);
            GameObject.Find("eatSound").GetComponent<AudioSource>().Play();
            foodArray = GameObject.FindGameObjectsWithTag("food");

            foreach (GameObject f in foodArray)
            {
                f.GetComponent<BoxCollider>().enabled = false;
            }

            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
            // Only food turns the change button off, as StopAnimation turns it back on only for food.
            GameObject.Find("changeBtn").GetComponent<UnityEngine.UI.Button>().enabled = false;

            GameManager.Instance.foodtaken++;
            // The next button slides in once the count passes 3, so on the fourth food.
            if (GameManager.Instance.foodtaken > 3)
            {
                iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 2.21f, "easetype", iTween.EaseType.easeOutElastic));
            }
        }
    }

    /// <summary>
    /// Runs from iTween's Oncomplete once the scale reaches zero.
    /// </summary>
    void DestroyObj()
    {

        Destroy(obj);
        GameObject.Find("delicious").GetComponent<AudioSource>().Play();
    }

    void StopAnimation()
    {
        GameObject.Find("mouth").GetComponent<Animator>().enabled = false;
        GameObject.Find("mouth").GetComponent<SpriteRenderer>().sprite = mouthclose;
        // The list is fetched again because the eaten food has been destroyed by now.
        foodArray = GameObject.FindGameObjectsWithTag("food");
        foreach(GameObject f in foodArray)
        {
            f.GetComponent<BoxCollider>().enabled = true;
        }
        GameObject.Find("changeBtn").GetComponent<UnityEngine.UI.Button>().enabled = true;

    }
}
