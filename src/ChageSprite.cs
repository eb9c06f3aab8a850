/*
 * Applies the chosen dress sprite to this renderer and stores it in GameManager for other scenes.
 * It also sets isSleepy and shows lips while hiding lip_sad.
 */
using UnityEngine;

public class ChageSprite : MonoBehaviour {
    public void SetSprite(Sprite sp)
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = sp;
        GameManager.Instance.dresssprite = sp;
        GameManager.Instance.isSleepy = true;
        GameObject.Find("lips").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("lip_sad").GetComponent<SpriteRenderer>().enabled = false;
    }

}
