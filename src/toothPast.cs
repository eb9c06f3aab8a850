/*
 * Drives a two-step teeth cleaning: the brush builds up a paste layer, then the washer's particle
 * stream clears it. The same script sits on the brush and on the washer particle object, and
 * object names tell them apart. Both steps track progress through the alpha of the
 * tooth-paste-layer sprite. Finishing the brush enables the washer. Finishing the washer returns
 * it, plays the shine, and half a second later sets isTeethDone and brings in the cross button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class toothPast : MonoBehaviour
{
    Color pasteColor;
	// Use this for initialization
	void Start () {
        // The brush pulses between normal and 1.1 scale, and its collider is switched on so it can
        // reach the teeth.
        iTween.ScaleTo(GameObject.Find("brush"), iTween.Hash("x", 1.1, "y", 1.1f, "speed", 1f, "easetype", "linear","looptype","PingPong"));
        GameObject.Find("brush").GetComponent<BoxCollider>().enabled = true;
    }

  

    void OnTriggerEnter(Collider col)
    {


        // Only the brush touching the teeth swaps to the brushing sprite, starts the sound and
        // tilts to 90 degrees.
        if (col.gameObject.name == "teeth-clean" && this.gameObject.name == "brush")
        {
           GameObject.Find("brush").GetComponent<SpriteRenderer>().enabled = false;
           GameObject.Find("brush2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("brush sound").GetComponent<AudioSource>().Play();
            iTween.RotateTo(this.gameObject, iTween.Hash("z", 90f, "time", 0.1f, "easetype", "linear"));
        }

       
    }


    void OnTriggerExit(Collider col)
    {
        // Leaving the teeth only stops the sound; paste already added stays.
        if (col.gameObject.name == "teeth-clean" && this.gameObject.name == "brush")
        {

            GameObject.Find("brush sound").GetComponent<AudioSource>().Stop();




        }

    }
    void OnTriggerStay(Collider col)
    {
       
        print("Collider Stayed  "+ this.gameObject);

        if (col.gameObject.name == "teeth-clean" && this.gameObject.name == "brush")
        {
            pasteColor = GameObject.Find("tooth-paste-layer").GetComponent<SpriteRenderer>().color;
            // Alpha grows by a seventh of each step's time, so from 0 it takes about seven seconds
            // of contact to reach 1.
            pasteColor.a += Time.deltaTime / 7;
            GameObject.Find("tooth-paste-layer").GetComponent<SpriteRenderer>().color = pasteColor;
            if (pasteColor.a>=1)
            {
                print("done");
                // Turning off the collider ends further Stay calls for the brush, so this
                // completion runs once.
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                // The brush returns upright to local (0.06, 0.63) with its normal sprite in front.
                // Its Drag component is removed, so it can no longer be dragged.
                iTween.MoveTo(this.gameObject, iTween.Hash("x",0.06f,"y",0.63f, "isLocal", true, "speed", 2f, "easetype", "linear"));
                this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("brush2").GetComponent<SpriteRenderer>().enabled = false;
                iTween.RotateTo(this.gameObject, iTween.Hash("z", 0f, "time", 0.02f, "easetype", "linear"));
                this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;
                Destroy(this.gameObject.GetComponent<Drag>());
                GameObject.Find("brush sound").GetComponent<AudioSource>().Stop();
                OncompletetoothPas();


            }


        }

        // This check depends only on this object's name, not on which collider it touches.
        if (this.gameObject.name == "washerParticle")
        {
            GameObject.Find("teeth-dirty").GetComponent<SpriteRenderer>().enabled = false;

            pasteColor = GameObject.Find("tooth-paste-layer").GetComponent<SpriteRenderer>().color;
            // Clearing is faster at a third of each step's time, so a full layer fades in about
            // three seconds.
            pasteColor.a -= Time.deltaTime / 3;
            GameObject.Find("tooth-paste-layer").GetComponent<SpriteRenderer>().color = pasteColor;
           if(pasteColor.a <= 0)
            {
               
                   
                // Disabling this collider first stops later Stay calls from running this completion
                // again.
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                // The washer goes back to GameManager.oldPos, and its Drag and collider are
                // removed so it stays put.
                iTween.MoveTo(GameObject.Find("washer"), iTween.Hash("position", GameManager.Instance.oldPos, "time", 1f, "easetype", "linear"));
                Destroy(GameObject.Find("washer").GetComponent<Drag>());
                Destroy(GameObject.Find("washer").GetComponent<BoxCollider>());
                GameObject.Find("washer").GetComponent<SpriteRenderer>().sortingOrder = 3;

                GameObject.Find("washer").transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
                GameObject.Find("spraysound").GetComponent<AudioSource>().Stop();
                GameObject.Find("toothShine").GetComponent<ParticleSystem>().Play();

                // Invoke calls the method by name, so PlaySound must keep that name.
                Invoke("PlaySound", 0.5f);


            }




        }

    }
    void PlaySound()
    {
        GameObject.Find("well_done").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("crossTeeth"), iTween.Hash("x", 2.57f, "speed", 2f, "easetype", iTween.EaseType.easeOutElastic));
        // Records on GameManager that the teeth step is finished.
        GameManager.Instance.isTeethDone = true;
        GameObject.Find("toothShine (1)").GetComponent<ParticleSystem>().Play();
       
    }
    public void OncompletetoothPas()
    {
        // Hands over from brush to washer: the washer starts pulsing and its collider is enabled
        // so its particles can reach the teeth.
        iTween.ScaleTo(GameObject.Find("washer"), iTween.Hash("x", 1.1f, "y", 1.1f, "speed", 1f, "easetype", "linear","looptype","pingPong"));
        GameObject.Find("washer").GetComponent<BoxCollider>().enabled = true;
        
        GameObject.Find("brush sound").GetComponent<AudioSource>().Stop();
    }

    public void OnClickCross()
    {
        // Loads the scene by name, so a scene called 4Bathing must be in the build.
        SceneManager.LoadScene("4Bathing");

    }
}
