/*
 * Runs the terrace through three states held on GameManager: girl already cleaned, terrace
 * decorated but girl not cleaned, and first visit. Awake picks the state and plays its dialog,
 * voice line and face. Start then applies the saved background, floor and dress, and the buttons
 * cycle those choices. Once both counters are zero or above, CheckFloorWall sets the terrace flag
 * and brings in the cross button. That flag sends a later visit to the second state.
 */
using UnityEngine;

public class terraceScript : MonoBehaviour {

    public Sprite[] background;
    public Sprite[] floor;

    void Awake()
    {

        if (GameManager.Instance.isGirlCleaned)

        {
            
            // A cleaned girl takes priority over the terrace flag. The object "girl" moves off to
            // x -6 while the separately named "Girl" moves to the centre. Both tweens last 0.01
            // seconds after a tiny delay, so the swap looks instant.
            iTween.MoveTo(GameObject.Find("girl"), iTween.Hash("x", -6f, "time", 0.01f, "delay", 0.0001f));
            iTween.MoveTo(GameObject.Find("Girl"), iTween.Hash("x", 0f , "time", 0.01f, "delay", 0.0001f));
            // The kitchen dialog waits two seconds, then moves to the centre.
            iTween.MoveTo(GameObject.Find("kitchen_dialog"), iTween.Hash("x", 0f, "y", 0f, "Speed",4f, "easetype","linear","delay",2f));
            GameObject.Find("HUngry (1)").GetComponent<AudioSource>().Play();
            GameObject.Find("lips").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("lips_sad").GetComponent<SpriteRenderer>().enabled = true;

        }

        else if (!GameManager.Instance.isGirlCleaned && GameManager.Instance.terrace)
        {
            // Decorated but not cleaned: the bath prompt comes in after two seconds and the happy
            // lips show.
            iTween.MoveTo(GameObject.Find("bath_dialog"), iTween.Hash("x", 0f, "y", 0f, "Speed", 4f, "easetype", "linear","delay",2f));
            GameObject.Find("clean_myslf (1)").GetComponent<AudioSource>().Play();
            GameObject.Find("lips_g").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("lips_g_sad").GetComponent<SpriteRenderer>().enabled = false;
        }

        else
                 {
            // First visit: default background and floor come from setTerracesprites, and the sad
            // lips show with the dirty-place voice line.
            FindObjectOfType<setTerracesprites>().setBgFloor();
            iTween.MoveTo(GameObject.Find("dialogText"), iTween.Hash("x", 0f, "speed", 3f,"delay",2f, "easetype", "linear"));
            GameObject.Find("Place_dirty (1)").GetComponent<AudioSource>().Play();
            GameObject.Find("lips_g").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("lips_g_sad").GetComponent<SpriteRenderer>().enabled = true;

        }
       
        
    }
	
	void Start ()
	{
        Camera.main.aspect = 0.6666667f;

        // Same guard as the buttons use. Any negative counter hands the setup to
        // setTerracesprites, and a counter already chosen is then applied over its default.
        if (GameManager.Instance.bgcounter >= 0 && GameManager.Instance.floorcounter >=0)
        {
            GameObject.Find("Bg").GetComponent<SpriteRenderer>().sprite = background[GameManager.Instance.bgcounter];
            GameObject.Find("floor").GetComponent<SpriteRenderer>().sprite = floor[GameManager.Instance.floorcounter];
        }
        else
        {
            FindObjectOfType<setTerracesprites>().setBgFloor();
            if (GameManager.Instance.bgcounter >= 0)
            {
                GameObject.Find("Bg").GetComponent<SpriteRenderer>().sprite = background[GameManager.Instance.bgcounter];
            }
            if (GameManager.Instance.floorcounter >= 0)
            {
                GameObject.Find("floor").GetComponent<SpriteRenderer>().sprite = floor[GameManager.Instance.floorcounter];
            }



        }
      
      

        GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite = GameManager.Instance.dresssprite;
    }

    public void OnclickBgBtn()
    {
        GameManager.Instance.bgcounter++;

        // Backgrounds cycle through indices 0 to 6 and floors through 0 to 5, with a counter below
        // zero starting at 0.
        if (GameManager.Instance.bgcounter <= 6)
        {
            GameObject.Find("Bg").GetComponent<SpriteRenderer>().sprite = background[GameManager.Instance.bgcounter];

        }
        else
        {

            GameManager.Instance.bgcounter = 0;
            GameObject.Find("Bg").GetComponent<SpriteRenderer>().sprite = background[GameManager.Instance.bgcounter];
        }
        iTween.ScaleTo(GameObject.Find("Bg"), iTween.Hash("x", 1f, "y", 1f, "time", 0.01f));
        // Sets the background's sorting order to 1 after every pick.
        GameObject.Find("Bg").GetComponent<SpriteRenderer>().sortingOrder = 1;
        // Checking after each pick makes the cross appear as soon as the second of the two choices
        // is made.
        CheckFloorWall();

    }

    public void OnClickFloorBtn()
    {


        GameManager.Instance.floorcounter++;
        if (GameManager.Instance.floorcounter <= 5)
        {

            GameObject.Find("floor").GetComponent<SpriteRenderer>().sprite = floor[GameManager.Instance.floorcounter];
        }
        else
        {
            GameManager.Instance.floorcounter = 0;
            GameObject.Find("floor").GetComponent<SpriteRenderer>().sprite = floor[GameManager.Instance.floorcounter];
        }
        iTween.ScaleTo(GameObject.Find("floor"), iTween.Hash("x", 1f, "y", 1f, "time", 0.01f));
        CheckFloorWall();

    }

    void CheckFloorWall()
    {
        // With bgcounter 3 and floorcounter -1, nothing happens until the floor button is pressed
        // once and the floor counter reaches 0.
        if (GameManager.Instance.bgcounter >= 0 && GameManager.Instance.floorcounter >= 0)
        {
            GameManager.Instance.terrace = true;
            iTween.MoveTo(GameObject.Find("cross"), iTween.Hash("x", 2.57, "speed", 2f, "easetype", iTween.EaseType.easeOutElastic));

        }
    }
 
    public void OnClickCrossBtn()
    {


        // The interstitial is requested on every press, before the terrace flag is checked.
        DMAD.Instance.ShowInterstitial("ads");

        if (GameManager.Instance.terrace)
        {
            iTween.MoveTo(GameObject.Find("bath_dialog"), iTween.Hash("x", 0f, "y", 0f, "Speed", 4f, "easetype", "linear", "delay", 2f));
            GameObject.Find("clean_myslf (1)").GetComponent<AudioSource>().Play();
            
            GameObject.Find("lips_g").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("lips_g_sad").GetComponent<SpriteRenderer>().enabled = false;
        }

    }

    public void OnclickOkBtn()
    {
    }
}
