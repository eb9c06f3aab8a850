/*
 * Turns this object by a random 0 to 360 degrees about each ticked local axis whenever it is
 * enabled.
 */
using UnityEngine;

public class randomParticleRotation : MonoBehaviour {

    public bool x;
    public bool y;
    public bool z;
	void OnEnable () {
	    
        if (x)
        {
            // Adds to the current angle rather than setting it, so the turns add up on each
            // re-enable.
            transform.localEulerAngles += new Vector3(Random.value * 360, 0,0);
        }
        if (y)
        {
            transform.localEulerAngles += new Vector3(0, Random.value * 360, 0);

        }
        if(z)
        {
            transform.localEulerAngles += new Vector3(0, 0,Random.value * 360);

        }
      

    }
	
	
}
