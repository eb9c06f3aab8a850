/*
 * Sets up the terrace from GameManager's saved background, floor and dress. It then either moves
 * the sleepy dialog in and plays its voice line, or bounces the next button in. The background and
 * floor buttons each advance a saved counter and wrap it, so the picks carry over to later loads.
 */
using UnityEngine;
using DG.Tweening;

public class terrace2 : MonoBehaviour {
   
	
	public Sprite[] background;
	public Sprite[] floor;
	
	
	void Start () 
	{
		Camera.main.aspect = 0.6666667f;

        // A negative counter means nothing has been chosen yet, and the scene's own sprite is
        // kept. Each counter of 0 or above is applied on its own.
        if (GameManager.Instance.bgcounter >= 0)
        {
            GameObject.Find("Bg").GetComponent<SpriteRenderer>().sprite = background[GameManager.Instance.bgcounter];
        }
        if (GameManager.Instance.floorcounter >= 0)
        {
            GameObject.Find("floor").GetComponent<SpriteRenderer>().sprite = floor[GameManager.Instance.floorcounter];
        }

    

        GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite = GameManager.Instance.dresssprite;


        if (GameManager.Instance.isSleepy)
        {
      
            // When the flag is set, the dialog moves to the centre at constant speed and the next
            // button is not brought in.
            iTween.MoveTo(GameObject.Find("sleep_dialogbox"), iTween.Hash("x", 0f, "y", 0f, "speed", 3f, "easetype", "linear"));
         GameObject.Find("feelingSleepy").GetComponent<AudioSource>().Play();

             }
             else
             {
             // Only x is animated, bouncing the next button to 2.22.
             iTween.MoveTo(GameObject.Find("nextbtn"), iTween.Hash("x", 2.22f, "speed", 2f, "easetype", iTween.EaseType.easeOutElastic));

        }


    }
	
	public void OnclickBgBtn()
	{

		
		// A counter still below zero becomes 0 on the first press. After 6 it wraps, so presses
		// cycle through indices 0 to 6 and the background array needs at least seven sprites.
		GameManager.Instance.bgcounter++;

        if (GameManager.Instance.bgcounter <= 6)
        {
          GameObject.Find("Bg").GetComponent<SpriteRenderer>().sprite = background[GameManager.Instance.bgcounter];

        }
        else
        {

           GameManager.Instance.bgcounter = 0;
           GameObject.Find("Bg").GetComponent<SpriteRenderer>().sprite = background[GameManager.Instance.bgcounter];
        }
        // Brings the scale to 1 within 0.01 seconds after each change.
        iTween.ScaleTo(GameObject.Find("Bg"), iTween.Hash("x", 1f, "y", 1f, "time", 0.01f ));

    }
	
	public void OnClickFloorBtn()
	{

		
		GameManager.Instance.floorcounter++;
        // Floors cycle through indices 0 to 5, so six sprites are needed.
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


    }
    public void OnclickOkBtn()
    {
    }
}
