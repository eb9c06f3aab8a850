/*
 * Main scene: Awake stores the sprite of dress (1) as the current dress, and Start, which runs
 * after it, shows that dress. Two buttons open store pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainScene : MonoBehaviour
{

    void Awake()
    {
        GameManager.Instance.dresssprite = GameObject.Find("dress (1)").GetComponent<SpriteRenderer>().sprite;
    }
    void Start()
    {
        
        Camera.main.aspect = 0.6666667f;
        GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite = GameManager.Instance.dresssprite;
    }

    public void OnclickRateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }
    public void OnclickMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
}
