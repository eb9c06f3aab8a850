/*
 * Spins this object by fixed angles per step, about 60 steps a second, with buttons to start and
 * stop it.
 */
using UnityEngine;

public class rotation : MonoBehaviour {

    public float  xRotation;
    public float yRotation;
    public float zRotation;

    void Start()
    {
        // Speed depends on the step count, not frame time: an xRotation of 1 gives about 60
        // degrees a second.
        InvokeRepeating("rotate",0, 0.0167f);
    }

    void OnDisable()
    {
        CancelInvoke();
    }
 
    public void clickOn()
    {
        // Each call adds another schedule, and CancelInvoke stops all of them at once.
        InvokeRepeating("rotate", 0, 0.0167f);

    }

    public void clickOff()
    {
        CancelInvoke();
    }
    void rotate()
    {
        transform.localEulerAngles += new Vector3(xRotation, yRotation, zRotation);
    }

}
