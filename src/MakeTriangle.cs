/*
 * Builds a fan-shaped arc mesh at Start and uses it for both drawing and collision. Vertex 0 is
 * startPoint, and the rim points lie at radius around it. They begin at turnAngle degrees,
 * measured clockwise from +Y because x uses sin and y uses cos, and they sweep through angle
 * degrees.
 */
using UnityEngine;

public class MakeTriangle : MonoBehaviour
{
    public int[] newTriangles;

    public float degPerVert;

    public float radius;
    public float angle;
    public float turnAngle;
    public Vector3 startPoint;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<MeshFilter>().mesh = makeArc(angle, degPerVert, startPoint, radius, turnAngle);
        // The collider uses the same mesh object as the renderer.
        GetComponent<MeshCollider>().sharedMesh = GetComponent<MeshFilter>().mesh;
    }

    Mesh makeArc(float arcAngle, float degPerVert, Vector3 center, float radius, float turnAngle)
    {
        // arcAngle 45 with degPerVert 5 gives 9 vertices: the centre plus 8 rim points. Fewer than
        // 3 vertices leaves no triangles.
        int N_VERTICES = (int)Mathf.Round(arcAngle / degPerVert);
        Vector3[] Vertices = new Vector3[N_VERTICES];
        var mesh = new Mesh();

        Vertices[0] = center;
        
        var currentAngle = turnAngle / 180 * Mathf.PI;

        for (int i = 1; i < N_VERTICES; i++)
        {
            Vertices[i] = (new Vector3(Mathf.Sin(currentAngle), Mathf.Cos(currentAngle), 0) * radius)+ center;
            // The step is arcAngle/(N-2), so the 8 rim points have 7 gaps: 45/7° each, covering
            // exactly 45°.
            currentAngle += (arcAngle / 180 * Mathf.PI)/(N_VERTICES-2);
        }

        mesh.vertices = Vertices;

        // Each triangle fans from the centre to two neighbouring rim points, (0,i+1,i+2), so 9
        // vertices give 7 triangles.
        var N_TRIANGLES = N_VERTICES - 2;
        var _triangles = new int[N_TRIANGLES * 3];
        for (int i = 0; i < N_TRIANGLES; i++)
        {
            _triangles[i * 3] = 0;

            _triangles[i * 3 + 1] = i + 1;

            _triangles[i * 3 + 2] = i + 2;
        }
        mesh.vertices = Vertices;
        mesh.triangles = _triangles;

        return mesh;
    }

    void Update()
    {
    }
}
