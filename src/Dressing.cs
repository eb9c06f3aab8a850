/*
 * Dressing scene: Start shows the stored dress and, after half a second, scrolls the list from 1
 * to 0 over 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Dressing : MonoBehaviour
{
    
    void Start()
    {
        Camera.main.aspect = 0.6666667f;

        StartCoroutine(AutoScroll(GameObject.Find("Scroll View").GetComponent<ScrollRect>(), 1f, 0, 2));
        if (GameManager.Instance.dresssprite != null)
        {
            GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite = GameManager.Instance.dresssprite;
        }
    }
    IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.5f);

        float t0 = 0f;
        while (t0 < 1)
        {
            // t0 climbs by deltaTime/duration; at 60 fps with a duration of 2 that is about 0.0083
            // per frame, or about 120 frames. Lerp clamps any overshoot past 1 to the end
            // position.
            t0 += Time.deltaTime / duration;
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t0);
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t0);
            yield return null;
        }
        
    }
    public void OnclickOkBtn()
    {
    }

    void Update()
    {

    }


}
