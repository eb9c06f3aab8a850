/*
 * Drives a bathing sequence in which the same script sits on several objects and acts by its
 * object's own name. On the soap, dots that enter the trigger are destroyed and counted, and at
 * 245 the soap returns to a stored position and all dots are cleared. On the water shower, drops
 * the shower stays over gain opacity until fourteen are full; then the shower stops, lifts away
 * and hands over to the soap through AttachDragGeneric. On the towel, drops fade out until
 * fourteen are gone, then the towel leaves and crossBath moves in. The counters are per instance,
 * so each object counts only its own contacts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bathingBath : MonoBehaviour {
    int dotcounter;
    Color tempclr;
    int dropcounter;

    // Use this for initialization
    void Start()
    {
        // Forces a 2:3 camera aspect (16/24) whatever the screen shape.
        Camera.main.aspect = 16.0f / 24.0f;
        iTween.MoveTo(GameObject.Find("shower"), iTween.Hash("y", 4.44f, "isLocal", true, "easetype", iTween.EaseType.easeOutElastic, "speed", 2f));
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "dot" && gameObject.name == "soap")
        {
             Destroy(col.gameObject);
             dotcounter = dotcounter + 1;
            GameObject.Find("soap rub").GetComponent<AudioSource>().Play();

        }

        // This is checked on every trigger entry, but only the soap raises the count, so it fires
        // on the 245th dot; disabling the collider stops further entries.
        if (dotcounter >= 245)
        {
            iTween.MoveTo(GameObject.Find("shower"), iTween.Hash("x", -0.33f, "y", 4.44f, "isLocal", true, "easetype", iTween.EaseType.easeOutElastic, "speed", 2f));
            GetComponent<BoxCollider>().enabled = false;
            dotcounter = 0;
            // The soap goes back to the position held in GameManager.Instance.oldPos.
            iTween.MoveTo(this.gameObject, iTween.Hash("position", GameManager.Instance.oldPos, "speed", 3f, "easetype", iTween.EaseType.easeInOutCirc));
            Destroy(GetComponent<Drag>());

            GameObject[] allDots = GameObject.FindGameObjectsWithTag("dot");
            foreach (GameObject a in allDots)
            {
                Destroy(a);

            }
            GameObject.Find("soap rub").GetComponent<AudioSource>().Stop();
        }
    }

    /// <summary>
    /// OnTriggerStay runs on every physics step while overlapping, so the alpha changes below are
    /// per step, not per second.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        print("Stay collider " + col.gameObject + " GameObject Name " + gameObject.name);

        //Fade And Disable Collider
        if (col.gameObject.tag == "drop" && gameObject.name == "WaterShower")
        {
            tempclr = col.gameObject.GetComponent<SpriteRenderer>().color;
            tempclr.a = tempclr.a + 0.02f;
            col.gameObject.GetComponent<SpriteRenderer>().color = tempclr;


            // Disabling the drop's collider once it is opaque stops it being counted twice;
            // starting from alpha 0, it takes about 50 steps of 0.02 to get here.
            if (col.gameObject.GetComponent<SpriteRenderer>().color.a >= 1.0f)
            {
                col.GetComponent<BoxCollider>().enabled = false;
                dropcounter = dropcounter + 1;

                // Greater than 13 means the fourteenth finished drop triggers this; the reset lets
                // a later round count from zero.
                if (dropcounter > 13)
                {
                    this.gameObject.GetComponent<ParticleSystem>().Stop();

                    GameObject.Find("Shower sound").GetComponent<AudioSource>().Stop();
                    Destroy(GameObject.Find("shower").GetComponent<Drag>());
                    // When the lift ends, iTween calls AttachDragGeneric on this object.
                    iTween.MoveTo(GameObject.Find("shower"), iTween.Hash("y", 9.80f, "speed", 3f, "easetype", "linear", "OnComplete", "AttachDragGeneric", "OncompleteTarget", this.gameObject));
                    dropcounter = 0;
                }


            }
        }

        //For Towel

        //Fade And Disable Collider
        if (col.gameObject.tag == "drop" && gameObject.name == "towel")
        {
            tempclr = col.gameObject.GetComponent<SpriteRenderer>().color;
            tempclr.a = tempclr.a - 0.01f;
            col.gameObject.GetComponent<SpriteRenderer>().color = tempclr;


            // The towel branch mirrors the shower but lowers alpha by 0.01 per step, so a drop at
            // alpha 1 takes about 100 steps to clear.
            if (col.gameObject.GetComponent<SpriteRenderer>().color.a <= 0.0f)
            {
                col.GetComponent<BoxCollider>().enabled = false;
                dropcounter = dropcounter + 1;

                if (dropcounter > 13)
                {
                    Destroy(this.gameObject.GetComponent<Drag>());
                    iTween.MoveTo(GameObject.Find("towel"), iTween.Hash("y", 9.80f, "speed", 4f, "easetype", "linear"));
                    iTween.MoveTo(GameObject.Find("crossBath"), iTween.Hash("x", 2.72f, "speed", 3f, "Easetype", iTween.EaseType.easeOutElastic));
                }


            }
        }
    }

    /// <summary>
    /// Called by iTween once the shower is lifted; starts a looping pulse on the soap, enables the
    /// soap and soap-on-face colliders, mask and sprite, and adds a Drag_Generic to the shower.
    /// </summary>
    void AttachDragGeneric()
    {
        iTween.ScaleTo(GameObject.Find("soap"), iTween.Hash("x", 1.07f, "y", 1.07f, "speed", 1f, "easetype", "linear", "looptype", "PingPong"));
        GameObject.Find("soap").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("soap-on-face").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("soap-on-face").GetComponent<Mask_Script>().enabled = true;
        GameObject.Find("soap-on-face").GetComponent<SpriteRenderer>().enabled = true;

        GameObject.Find("shower").AddComponent<Drag_Generic>();
    }

    /// <summary>
    /// Turns off the soap-on-face collider and re-enables every drop's collider, which the shower
    /// had disabled, so the towel can count them; then enables and pulses the towel.
    /// </summary>
    public void ReadyTowel()
    {
        GameObject.Find("soap-on-face").GetComponent<BoxCollider>().enabled = false;
        GameObject[] drops = GameObject.FindGameObjectsWithTag("drop");

        foreach (GameObject d in drops)
        {
            d.GetComponent<BoxCollider>().enabled = true;
        }
        GameObject.Find("towel").GetComponent<BoxCollider>().enabled = true;
        iTween.ScaleTo(GameObject.Find("towel"), iTween.Hash("x", 1.1f, "y", 1.1f, "easetype", "linear", "speed", 1f, "looptype", "pingPong"));
    }

    public void OnClickCross()
    {
        // LoadScene completes at the end of the frame, so the interstitial request after it still
        // runs.
        SceneManager.LoadScene("4Bathing");
        DMAD.Instance.ShowInterstitial("ads");
    }

}
