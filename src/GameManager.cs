/*
 * Holds all progress and decor state shared between scenes in one lazily created instance; being a
 * plain class referenced from a static field, it survives scene loads. Scenes read and write its
 * counters as sprite indices. Its home reset returns everything except dresssprite and oldPos to
 * starting values.
 */
using UnityEngine;

public class GameManager
{
    /// <summary>
    /// Both start at -1, and the home reset sets them back to -1, unlike the other counters.
    /// </summary>
    public int bgcounter = -1;
    public int floorcounter = -1;
    public Sprite dresssprite;
    static GameManager instance;
    public Vector3 oldPos;
    public bool terrace;
    public bool isGirlCleaned;
    public int wallcount;
    public int windowcount;
    public int tablecount;
    public int shielfcount;
    public int foodtaken;
    public int walcounter;
    public int bedcounter;
    public int lampcounter;

    public int floorcount;
    public int basincounter;
    public int tubcounter;
    public int windowcounter;
    public int rugcounter;
    public int wallcounter;

    public bool isTeethDone;
    public bool isBathDone;
    public bool isSleepy;

    /// <summary>
    /// The first access to Instance must happen while an object named dress is in the scene; that
    /// object's sprite becomes the default dress.
    /// </summary>
    private GameManager()
    {
        dresssprite = GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite;
    }

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

    public void SetBgFloorInTrrace()
    {
    }
    public void OnclickHomeBtn()
    {
        Instance.terrace = false;
        Instance.isSleepy = false;
        Instance.isGirlCleaned = false;
        Instance.isBathDone = false;
        Instance.isTeethDone = false;
        Instance.foodtaken = 0;
        Instance.bgcounter = -1;
        Instance.floorcounter = -1;
        Instance.terrace = false;
        Instance.wallcount = 0;
        Instance.windowcount = 0;
        Instance.tablecount = 0;
        Instance.shielfcount = 0;
        Instance.foodtaken = 0;
        Instance.walcounter = 0;
        Instance.bedcounter = 0;
        Instance.lampcounter = 0;
        Instance.floorcount = 0;
        Instance.basincounter = 0;
        Instance.tubcounter = 0;
        Instance.windowcounter = 0;
        Instance.rugcounter = 0;
        Instance.wallcounter = 0;
    }

}
