using UnityEngine;

/// <summary>
/// Holds the terrace's starting background and floor; terraceScript hands the setup to it while no
/// background or floor has been chosen.
/// </summary>
public class setTerracesprites : MonoBehaviour {

    public Sprite background;
    public Sprite floor;

    public void setBgFloor()
    {
        GameObject.Find("Bg").GetComponent<SpriteRenderer>().sprite = background;
        GameObject.Find("floor").GetComponent<SpriteRenderer>().sprite = floor;
    }
}
