/*
 * Dents the mesh on this object toward the cursor cube while the parent sun is selected and the
 * player's mouse-mass mode is on, then eases every vertex back to its rest position. Start reads
 * the vertex array twice, keeping one working copy that is edited each frame and one untouched
 * rest copy, and Update writes the working copy back into the mesh.
 */
using UnityEngine;

public class GravityWell : MonoBehaviour {

    Vector3[] Verts;
    Vector3[] DefaultVerts;
    public GameObject DeformPlaneGO;
    MeshFilter DeformMeshFilter;
    public Mesh DeformMesh;
    public Sun ParentSun;
    bool isExpanding;
    bool isContracting;

    float DeformMagnitude;
    Vector3 VertDeformDirection;
    PlayerInteraction PlayerControl;

    Vector2 ZeroOffset;
    Vector2 OffsetMovement;

    GameObject Cursor;
    MeshFilter CursorMeshFilter;
    public Mesh CursorDeformMesh;

    // Use this for initialization
    void Start()
    {
        Debug.Log ("Deform Start");
       
			ParentSun = transform.parent.GetComponent("Sun") as Sun;
            Cursor = GameObject.Find("CursorCube");

            PlayerControl = GameObject.Find("Main Camera").GetComponent("PlayerInteraction") as PlayerInteraction;

            DeformMeshFilter = GetComponent("MeshFilter") as MeshFilter;
            DeformMesh = DeformMeshFilter.mesh;

            // Mesh.vertices returns a fresh array on each read, so Verts and DefaultVerts are
            // separate and editing one leaves the other intact.
            Verts = DeformMesh.vertices;
            DefaultVerts = DeformMesh.vertices;
        
            CursorMeshFilter = Cursor.GetComponent("MeshFilter") as MeshFilter;
            CursorDeformMesh = CursorMeshFilter.mesh;
        
    }

    int deformamount;

    // Update is called once per frame
    void Update()
    {
        if (ParentSun.Selected)
        {
            
      
           
                if (PlayerControl.MouseMassOn)
                {
                    DeformMagnitude = -10;
                    for (int i = 0; i < Verts.Length; i++)
                    {
                        VertDeformDirection = this.transform.TransformPoint(Verts[i]) - Cursor.transform.position;
                        VertDeformDirection.Normalize();
                        // Each vertex is pushed toward the cursor, along the plane's own axes, by 1
                        // over its distance, so a vertex 2 units away moves 0.5 per frame; a step
                        // never carries it past the cursor.
                        Verts[i] -= this.transform.InverseTransformDirection(VertDeformDirection) * Mathf.Min(1 / Vector3.Distance(this.transform.TransformPoint(Verts[i]), Cursor.transform.position),
                            Vector3.Distance(Verts[i], this.transform.InverseTransformPoint(Cursor.transform.position)));
                    }
                deformamount++;
            }
                else if(deformamount > 0)
                {
                   deformamount --;
                }
                

                // The return runs on every selected frame, even while pulling, at a fixed 5% per
                // frame: a vertex 1 unit from rest is 0.95 away next frame, so the dent settles
                // where pull and return balance.
                for (int i = 0; i < Verts.Length; i++)
                {

                    Verts[i] = Vector3.Lerp(Verts[i], DefaultVerts[i], 0.05f);//return to default verts eventually
                }
            
           
                // Needed because Verts is a copy; edits show only once assigned back.
                DeformMesh.vertices = Verts;

        }
    }
}
