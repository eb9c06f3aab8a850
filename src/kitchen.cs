/*
 * Dresses the kitchen from choices kept on GameManager. Start shows the saved wall, table, shelf
 * and window sprites and the dress, scrolls the food list, and reveals the hand hint after two
 * seconds. Each button advances one saved index and wraps it to zero at the end of its sprite
 * array, so the pick carries over to later loads. Objects are looked up by name, so the scene
 * needs active objects with exactly these names.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class kitchen : MonoBehaviour
{

    public Sprite[] wall;
    public Sprite[] window;
    public Sprite[] table;
    public Sprite[] shielf;
    void Start()
    {
        // Sets the camera to a 2:3 width-to-height ratio.
        Camera.main.aspect = 0.6666667f;
       
        // Stored indices are used directly, so each must already be below the length of its array.
        GameObject.Find("wall").GetComponent<SpriteRenderer>().sprite = wall[GameManager.Instance.wallcount];
        GameObject.Find("table").GetComponent<SpriteRenderer>().sprite = table[GameManager.Instance.tablecount];
        GameObject.Find("shielf").GetComponent<SpriteRenderer>().sprite = shielf[GameManager.Instance.shielfcount];
        GameObject.Find("window").GetComponent<SpriteRenderer>().sprite = window[GameManager.Instance.windowcount];
        GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite = GameManager.Instance.dresssprite;
       
        // Scrolls the food list from 1 down to 0 on both axes over two seconds.
        StartCoroutine(AutoScroll(GameObject.Find("foodScroll").GetComponent<ScrollRect>(), 1, 0, 2f));

        // Invoke calls the method by name, so renaming EnableHandSprite would stop it from
        // running.
        Invoke("EnableHandSprite", 2);
    }

    void EnableHandSprite()
    {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
    }

    public void OnClickWallBtn()
    {
        // With three wall sprites, a count of 2 goes to 3, fails the check and wraps to 0. The
        // table, shelf and window buttons cycle the same way.
        GameManager.Instance.wallcount++;
        if (GameManager.Instance.wallcount < wall.Length)
        {
            GameObject.Find("wall").GetComponent<SpriteRenderer>().sprite = wall[GameManager.Instance.wallcount];

        }
        else
        {
            GameManager.Instance.wallcount = 0;
            GameObject.Find("wall").GetComponent<SpriteRenderer>().sprite = wall[GameManager.Instance.wallcount];

        }
      
    }
    public void OnClickTableBtn()
    {
        GameManager.Instance.tablecount++;
        if (GameManager.Instance.tablecount < table.Length)
        {
            GameObject.Find("table").GetComponent<SpriteRenderer>().sprite = table[GameManager.Instance.tablecount];
        }
        else
        {
            GameManager.Instance.tablecount = 0;
            GameObject.Find("table").GetComponent<SpriteRenderer>().sprite = table[GameManager.Instance.tablecount];
        }
    }
    public void OnClickShelfBtn()
    {
        GameManager.Instance.shielfcount++;
        if (GameManager.Instance.shielfcount < shielf.Length)
        {
            GameObject.Find("shielf").GetComponent<SpriteRenderer>().sprite = shielf[GameManager.Instance.shielfcount];

        }
        else
        {
            GameManager.Instance.shielfcount = 0;
            GameObject.Find("shielf").GetComponent<SpriteRenderer>().sprite = shielf[GameManager.Instance.shielfcount];

        }

              

    }
    public void OnclickWindowBtn()
    {
        GameManager.Instance.windowcount++;
        if (GameManager.Instance.windowcount < window.Length)
        {
            GameObject.Find("window").GetComponent<SpriteRenderer>().sprite = window[GameManager.Instance.windowcount];

        }
        else
        {
            GameManager.Instance.windowcount = 0;
            GameObject.Find("window").GetComponent<SpriteRenderer>().sprite = window[GameManager.Instance.windowcount];

        }

    
    }
    public void OnclickOkBtn()
    {
    }

   IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
    {
        // Waits half a second before the scroll begins.
        yield return new WaitForSeconds(0.5f);
        float t = 0f;
        while (t < 1f)
        {

            // t rises by deltaTime / duration each frame, so with 2 seconds at 60 frames per
            // second it takes about 120 frames. Lerp clamps t, so the last step lands exactly on
            // endPosition.
            t += Time.deltaTime / duration;
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            yield return null;
        }
        
    }
}
