/*
 * Blinks an eyelid sprite by toggling its renderer on a fixed timer for as long as the object
 * lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class closeEyes : MonoBehaviour {
    public GameObject closeeyes;
	// Use this for initialization
	void Start ()
    {
        StartCoroutine(CloseEyes());
    }
	
  /// <summary>
  /// Hidden 1 s, shown 0.2 s, hidden 2 s, shown 0.2 s, hidden 2 s, then it starts itself again as a
  /// new coroutine, so each 5.4 s cycle repeats.
  /// </summary>
  IEnumerator CloseEyes()
    {
        closeeyes.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(1.0f);
        closeeyes.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        closeeyes.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(2.0f);
        closeeyes.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        closeeyes.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(2.0f);
        StartCoroutine(CloseEyes());
    }
}
