/*
 * Drives the bathroom scene from the shared GameManager singleton, so choices and progress survive
 * scene loads. Awake hides hint hands for tasks already done. Start paints each decor object with
 * the sprite its stored counter selects, and slides in the next button once bath and teeth are
 * both done. Each decor button advances one counter and repaints its object. The same script also
 * sits on the basin and tub objects, where a click loads the teeth or bath scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Bathing : MonoBehaviour
{
    /// <summary>
    /// Each array is indexed by one GameManager counter, so a counter must stay below its array's
    /// length; the buttons below wrap it back to zero.
    /// </summary>
    public Sprite[] wall;

    public Sprite[] floor;
    public Sprite[] basin;
    public Sprite[] tub;
    public Sprite[] window;
    public Sprite[] rug;

    void Awake()
    {
        if (!GameManager.Instance.isGirlCleaned)
        {
            // A tween of 0.001 seconds places the figure at x = 0 almost at once.
            iTween.MoveTo(GameObject.Find("girl"), iTween.Hash("x", 0.0f, "time", 0.001f));
        }else
        {

            iTween.MoveTo(GameObject.Find("Girl"), iTween.Hash("x", 0.0f, "time", 0.001f));
            GameObject.Find("hand (2)").GetComponent<SpriteRenderer>().enabled = false;

        }
        if(GameManager.Instance.isTeethDone)
        {
            GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    void Start()
    {
        Camera.main.aspect = 0.6666667f;
        // Sprites are applied only when the first child of the Bathing object is active.
        if(GameObject.Find("Bathing").transform.GetChild(0).gameObject.activeInHierarchy)
        {
            GameObject.Find("window").GetComponent<SpriteRenderer>().sprite = window[GameManager.Instance.windowcounter];
            GameObject.Find("wall").GetComponent<SpriteRenderer>().sprite = wall[GameManager.Instance.wallcounter];
            GameObject.Find("floor").GetComponent<SpriteRenderer>().sprite = floor[GameManager.Instance.floorcount];
            GameObject.Find("tub").GetComponent<SpriteRenderer>().sprite = tub[GameManager.Instance.tubcounter];
            GameObject.Find("rug").GetComponent<SpriteRenderer>().sprite = rug[GameManager.Instance.rugcounter];
            GameObject.Find("basin").GetComponent<SpriteRenderer>().sprite = basin[GameManager.Instance.basincounter];
            GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite = GameManager.Instance.dresssprite;
        }

        if(GameManager.Instance.isBathDone&&GameManager.Instance.isTeethDone)
        {
            // The next button eases in to x = 2.253 only after both tasks are done.
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 2.253f, "speed", 2.0f, "easetype", iTween.EaseType.easeOutElastic));
        }
    }
    /// <summary>
    /// Advances wallcounter with wrap-around: with three wall sprites it goes 0, 1, 2, then back to
    /// 0, and the new sprite is shown at once. The other decor buttons follow the same pattern,
    /// each with its own counter.
    /// </summary>
    public void OnclickWallBtn()
    {
        if (GameManager.Instance.wallcounter < wall.Length - 1)
        {
            GameManager.Instance.wallcounter++;

        }
        else
        {
            GameManager.Instance.wallcounter = 0;
        }
        GameObject.Find("wall").GetComponent<SpriteRenderer>().sprite = wall[GameManager.Instance.wallcounter];
    }
    public void OnclickWidowBtn()
    {
        if(GameManager.Instance.windowcounter < window.Length - 1)
        {
            GameManager.Instance.windowcounter++;
        }
        else
        {
            GameManager.Instance.windowcounter = 0;
        }
        GameObject.Find("window").GetComponent<SpriteRenderer>().sprite = window[GameManager.Instance.windowcounter];
    }
    public void OnClickFloorBtn()
    {
        if (GameManager.Instance.floorcount < floor.Length - 1)
        {
            GameManager.Instance.floorcount++;

        }
        else
        {
            GameManager.Instance.floorcount = 0;
        }
        GameObject.Find("floor").GetComponent<SpriteRenderer>().sprite = floor[GameManager.Instance.floorcount];
    }
    public void OnclickRug()
    {
        if (GameManager.Instance.rugcounter < rug.Length-1)
        {
            GameManager.Instance.rugcounter++;
        }
        else
        {
            GameManager.Instance.rugcounter = 0;
        }
        GameObject.Find("rug").GetComponent<SpriteRenderer>().sprite = rug[GameManager.Instance.rugcounter];
    }
    public void OnClickTub()
    {
        if (GameManager.Instance.tubcounter < tub.Length - 1)
        {
            GameManager.Instance.tubcounter++;
        }
        else
        {
            GameManager.Instance.tubcounter = 0;
        }
        GameObject.Find("tub").GetComponent<SpriteRenderer>().sprite = tub[GameManager.Instance.tubcounter];
    }
    public void OnClickBasin()
    {
        if(GameManager.Instance.basincounter < basin.Length -1)
        {
            GameManager.Instance.basincounter++;
        }
        else
        {
            GameManager.Instance.basincounter = 0;
        }
        GameObject.Find("basin").GetComponent<SpriteRenderer>().sprite = basin[GameManager.Instance.basincounter];
    }

    /// <summary>
    /// Runs on whichever object carries this script; the object's name picks which scene to load,
    /// and other names do nothing.
    /// </summary>
    void OnMouseDown()
    {
        if (gameObject.name == "basin")
        {
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
            SceneManager.LoadScene("4Bathing_teeth");
            // LoadScene does not replace the scene until later in the frame, so this still finds
            // and updates the current scene's dress.
            GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite = GameManager.Instance.dresssprite;
        }
        if (gameObject.name == "tub")
        {
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
            SceneManager.LoadScene("4Bathing_bath");
        }
    }

    public void OnclickNext()
    {
    }
}
