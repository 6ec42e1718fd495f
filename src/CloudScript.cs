using UnityEngine;

/// <summary>
/// Gives a cloud layer a fixed 13-degree tilt and a steady spin.
/// </summary>
public class CloudScript : MonoBehaviour {

    public Body ParentBody;
    Vector3 InitialRotation;
    Vector3 IterativeRotation;

	// Use this for initialization
	void Start () {
        InitialRotation = new Vector3(13f, 0f, 0f);
        IterativeRotation = new Vector3(0f, 30f, 0f);
	    this.gameObject.transform.Rotate(InitialRotation);
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 30 degrees per second about the local y axis.
        this.gameObject.transform.Rotate(IterativeRotation * Time.deltaTime);
	}
}
