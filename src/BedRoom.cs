/*
 * Runs the bedroom scene: Start restores the wall, bed and lamp sprites from the GameManager
 * counters, and each button advances its counter with wrap-around and repaints. The bed button
 * drives both the Bed and bedUpper renderers from one counter, so those two arrays must have the
 * same length. Clicking the lamp toggles the room between its awake and sleep children. The home
 * button resets all shared progress and counters before showing an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BedRoom : MonoBehaviour
{
    public Sprite[] wall;
    public Sprite[] bed;
    public Sprite[] lamp;
    public Sprite[] bedUpper;

    /// <summary>
    /// Counts lamp clicks in this scene only; an odd count means the sleep state is showing. Start
    /// resets it to zero, so every visit begins awake.
    /// </summary>
    private int counter;

    void Start()
    {
        Camera.main.aspect = 0.6666667f;
        GameObject.Find("wall").GetComponent<SpriteRenderer>().sprite = wall[GameManager.Instance.walcounter];
        GameObject.Find("Bed").GetComponent<SpriteRenderer>().sprite = bed[GameManager.Instance.bedcounter];
        GameObject.Find("bedUpper").GetComponent<SpriteRenderer>().sprite = bedUpper[GameManager.Instance.bedcounter];
        GameObject.Find("lamp").GetComponent<SpriteRenderer>().sprite = lamp[GameManager.Instance.lampcounter];
        counter = 0;
    }

    /// <summary>
    /// Increments first, then checks the bound: with three wall sprites, walcounter 2 becomes 3,
    /// fails the check and is reset to 0.
    /// </summary>
    public void OnclickWallBtn()
    {
        GameManager.Instance.walcounter++;
        if (GameManager.Instance.walcounter < wall.Length)
        {
            GameObject.Find("wall").GetComponent<SpriteRenderer>().sprite = wall[GameManager.Instance.walcounter];
        }
        else
        {
            GameManager.Instance.walcounter = 0;
            GameObject.Find("wall").GetComponent<SpriteRenderer>().sprite = wall[GameManager.Instance.walcounter];
        }


    }
    public void OnclickbadBtn()
    {
        GameManager.Instance.bedcounter++;
        if (GameManager.Instance.bedcounter < bed.Length)
        {
            GameObject.Find("Bed").GetComponent<SpriteRenderer>().sprite = bed[GameManager.Instance.bedcounter];
            GameObject.Find("bedUpper").GetComponent<SpriteRenderer>().sprite = bedUpper[GameManager.Instance.bedcounter];
        }
        else
        {
            GameManager.Instance.bedcounter = 0;
            GameObject.Find("Bed").GetComponent<SpriteRenderer>().sprite = bed[GameManager.Instance.bedcounter];
            GameObject.Find("bedUpper").GetComponent<SpriteRenderer>().sprite = bedUpper[GameManager.Instance.bedcounter];
        }


    }
    /// <summary>
    /// lampcounter is kept in GameManager, and Start restores the lamp sprite from it.
    /// </summary>
    public void OnclickLampBtn()
    {
        GameManager.Instance.lampcounter++;
        if (GameManager.Instance.lampcounter < lamp.Length)
        {
            GameObject.Find("lamp").GetComponent<SpriteRenderer>().sprite = lamp[GameManager.Instance.lampcounter];

        }
        else
        {
            GameManager.Instance.lampcounter = 0;
            GameObject.Find("lamp").GetComponent<SpriteRenderer>().sprite = lamp[GameManager.Instance.lampcounter];
        }
    }

    /// <summary>
    /// The script also sits on the lamp object; only a click on an object named lamp does anything.
    /// </summary>
    void OnMouseDown()
    {
        print("Mouse Down");
        if (gameObject.name == "lamp")
        {
            counter++;
            // On the first click the counter is 1, which is odd, so the room switches to child 1.
            // The girl takes the girl_sleep sprite with her Animator off so the static sprite
            // stays, and sleep particles play. On the second click the counter is 2, which
            // restores child 0 and the awake sprite.
            if (counter % 2 != 0)
            {
                GameObject.Find("Bedroom").transform.GetChild(0).gameObject.SetActive(false);
                GameObject.Find("Bedroom").transform.GetChild(1).gameObject.SetActive(true);
                GameObject.Find("girl").GetComponent<SpriteRenderer>().sprite = GameObject.Find("girl_sleep").GetComponent<SpriteRenderer>().sprite;
                GameObject.Find("girl").GetComponent<Animator>().enabled = false;
                GameObject.Find("Status_Sleep").GetComponent<ParticleSystem>().Play();
            }
            else
            {
                GameObject.Find("Bedroom").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.Find("Bedroom").transform.GetChild(1).gameObject.SetActive(false);
                GameObject.Find("girl").GetComponent<SpriteRenderer>().sprite = GameObject.Find("girl_awake").GetComponent<SpriteRenderer>().sprite;
                GameObject.Find("girl").GetComponent<Animator>().enabled = true;
            }
            GameObject.Find("lampOnSound").GetComponent<AudioSource>().Play();
            // Every lamp click, in either direction, slides the home button in and hides the hint
            // hand.
            iTween.MoveTo(GameObject.Find("homebtn"), iTween.Hash("x", 2.22f, "speed", 2.0f, "easetype", iTween.EaseType.easeOutElastic));
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Returns GameManager to its starting values so a new playthrough begins fresh: flags go
    /// false, most counters go to 0, and bgcounter and floorcounter go to -1 as in the field
    /// initialisers. dresssprite and oldPos are left as they are.
    /// </summary>
    public void OnclickHomeBtn()
    {
        GameManager.Instance.terrace = false;
        GameManager.Instance.isSleepy = false;
        GameManager.Instance.isGirlCleaned = false;
        GameManager.Instance.isBathDone = false;
        GameManager.Instance.isTeethDone = false;
        GameManager.Instance.foodtaken = 0;
        GameManager.Instance.bgcounter = -1;
        GameManager.Instance.floorcounter = -1;
        GameManager.Instance.terrace = false;
        GameManager.Instance.wallcount = 0;
        GameManager.Instance.windowcount = 0;
        GameManager.Instance.tablecount = 0;
        GameManager.Instance.shielfcount = 0;
        GameManager.Instance.foodtaken = 0;
        GameManager.Instance.walcounter = 0;
        GameManager.Instance.bedcounter = 0;
        GameManager.Instance.lampcounter = 0;
        GameManager.Instance.floorcount = 0;
        GameManager.Instance.basincounter = 0;
        GameManager.Instance.tubcounter = 0;
        GameManager.Instance.windowcounter = 0;
        GameManager.Instance.rugcounter = 0;
        GameManager.Instance.wallcounter = 0;
        Destroy(GameObject.Find("bg6"));
        DMAD.Instance.ShowInterstitial("ads");
    }
    /// <summary>
    /// Opens the app's store listing through Application.OpenURL.
    /// </summary>
    public void OnclickRateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }


}
