/*
 * Lets the player sculpt this object's mesh with the mouse and scatters tree objects over its
 * outer surface. While a button is held, vertices within one unit of the CursorCube are moved
 * along their direction from the object's center: inward with the left button, outward with the
 * right. The edited array is written back to the mesh at the end of every Update. A timer clears
 * and regrows the trees from the current vertices.
 */
using UnityEngine;
using System.Collections;

public class Deform : MonoBehaviour {
    Vector3[] Verts;
    Vector3[] DefaultVerts;
    public GameObject SphereGO;
    private MeshFilter DeformMeshFilter;
    public Mesh DeformMesh;
    public Vector3 CursorPosition;
    public bool Deforming;
    public bool Pushing = true;
    public GameObject Tree;
    public float TreeTimer = 2f;
    public ArrayList TreeList = new ArrayList();

	// Use this for initialization
	void Start () 
    {
        DeformMeshFilter = this.GetComponent ("MeshFilter") as MeshFilter;
        DeformMesh = DeformMeshFilter.mesh;
        Verts = DeformMesh.vertices;
        DefaultVerts = DeformMesh.vertices;
	}
	
	// Update is called once per frame
	void Update () 
    {
        this.renderer.material.color = Color.red;
        // The timer starts at 2 and loses 100 per second, so trees first grow almost at once;
        // after that the reset to 1000 regrows them about every 10 seconds.
        TreeTimer -= 100f * Time.deltaTime;
        if(TreeTimer < 1f)
        {
        foreach(GameObject g in TreeList)
            {
                Destroy(g);
            }
        TreeList.Clear();
            NewTree();
            TreeTimer = 1000f;
        }
        CursorPosition = (GameObject.Find("CursorCube")).transform.position;
        if(Input.GetMouseButton(0))
        {
            Deforming = true;
            Pushing = true;
        }
            // The right button is tested after the left, so when both are held, pulling outward
            // wins.
            if(Input.GetMouseButton (1))
        {
            Deforming = true;
                Pushing = false;
        }


        if(!Input.GetMouseButton(1) && !Input.GetMouseButton(0))
        {
            Deforming = false;
        }


        if(Deforming)
        {
            Vector3 Direction;
            if(Pushing)
            {
            for(int i = 0; i < Verts.Length; i++)
            {
                Direction = this.transform.TransformPoint(Verts[i]) - this.transform.position; 
                Direction.Normalize();


            // The push grows as 0.01 divided by the distance to the cursor: a vertex 0.5 units
            // away moves 0.02 per frame, and one 0.1 away moves 0.1.
            if(Vector3.Distance(CursorPosition, this.transform.TransformPoint(Verts[i])) < 1)
            {
                    Verts[i] -= Direction * 0.01f / Vector3.Distance(CursorPosition, this.transform.TransformPoint(Verts[i]));
              
            }
            }

            }
            else
            {
            for(int i = 0; i < Verts.Length; i++)
            {
                Direction = this.transform.TransformPoint(Verts[i]) - this.transform.position; 
                Direction.Normalize();

            if(Vector3.Distance(CursorPosition, this.transform.TransformPoint(Verts[i])) < 1)
            {
                    Verts[i] += Direction * 0.01f / Vector3.Distance(CursorPosition, this.transform.TransformPoint(Verts[i]));
   
            }
            }
            }
        }
        DeformMesh.vertices = Verts;
	}

    public void NewTree()
    {
        // Each vertex farther than 5.5 units from the center grows a tree with a 1 in 199 chance,
        // since Range(1,200) returns 1 to 199.
        for(int i = 0; i < DeformMesh.vertices.Length; i++)
        {
            if(Vector3.Distance(this.transform.TransformPoint(DeformMesh.vertices[i]), this.transform.position) > 5.5f && UnityEngine.Random.Range(1, 200) == 2)
                {
                GameObject g = (GameObject)Instantiate(Tree,this.transform.TransformPoint(DeformMesh.vertices[i]), Quaternion.identity);
                TreeList.Add (g);
                // The tree is first aimed at the object's center, then rotated so it stands on the
                // surface.
                g.transform.LookAt (this.transform.position);
                g.transform.Rotate(90f, 180f, 0f);
                }

        }
    }
}
