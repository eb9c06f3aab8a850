/*
 * Fills the rectangle from start_point (top-left) to end_point (bottom-right) with copies of
 * objToInstintiate on a 0.17 grid, parented under Parent.
 */
using UnityEngine;

public class Mask_Script : MonoBehaviour {
 
    public GameObject Parent,start_point,end_point,objToInstintiate;
    public string Tag_String = string.Empty;
    private Vector3 start_axis,end_axis;
    private bool ch = false;
    private int counter=0;

    void Start () {

        start_axis = start_point.transform.position;
        end_axis = end_point.transform.position;
        instantiate_fun();

    }

    private void instantiate_fun()
    {
        // A 0.8 by 0.3 area gives 5 columns by 2 rows, so 10 copies, and counter ends at 10.
        for (float i = start_axis.y; i > end_axis.y; i -= 0.17f)
        {
            for (float j = start_axis.x; j < end_axis.x; j += 0.17f)
            {
                counter++;
                GameObject go = (GameObject)Instantiate(objToInstintiate, new Vector3(j, i, 0), Quaternion.identity);
                go.transform.parent = Parent.transform;
            }
        }
    }
	
	
}
