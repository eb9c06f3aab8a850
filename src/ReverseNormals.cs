/*
 * Turns a mesh inside out when the object starts, so that it renders and collides from the other
 * side. Each normal is negated, each triangle's winding is reversed, and the changed mesh is then
 * handed to the MeshCollider.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class ReverseNormals : MonoBehaviour
{
	
    void Start ()
    {
        
        MeshFilter meshFilter = GetComponent(typeof(MeshFilter)) as MeshFilter;

        if (meshFilter != null)
        {
            // Reading meshFilter.mesh gives this object its own mesh instance, so the shared asset
            // is left unchanged.
            Mesh mesh = meshFilter.mesh;

            Vector3[] normals = mesh.normals;
            
            for (var i=0;i<normals.Length;i++)
            {
                normals[i] = -normals[i];
            }

            mesh.normals = normals;
            
            for (var m=0;m<mesh.subMeshCount;m++)
            {
                var triangles = mesh.GetTriangles(m);
                for (var i=0;i<triangles.Length;i+=3)
                {
                    // Swapping the first two indices flips the winding, so (a, b, c) becomes (b,
                    // a, c), which changes which face gets culled.
                    var q = triangles[i+0];
                    triangles[i + 0] = triangles[i + 1];
                    triangles[i + 1] = q;
                }
                mesh.SetTriangles(triangles, m);
            }
        }
        GetComponent<MeshCollider>().sharedMesh = meshFilter.mesh;

    }
    
  
}
