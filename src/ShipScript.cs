/*
 * Places a ship at an offset from its Body on the first Update, at a random angle around the
 * vertical axis. It then circles that body at 200 degrees per second, so OrbitingBody must be set
 * beforehand.
 */
using UnityEngine;

public class ShipScript : MonoBehaviour {
    private Transform ParentTransform;
    public Body OrbitingBody;
    private bool JustBorn = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(JustBorn)
        {
        this.transform.position = OrbitingBody.transform.position + Vector3.one * OrbitingBody.transform.localScale.x / 2.0f;
        this.transform.RotateAround(OrbitingBody.transform.position, Vector3.up, UnityEngine.Random.Range(1,361));
        JustBorn = false;
        }
        this.transform.RotateAround(OrbitingBody.transform.position, Vector3.left, 200f * Time.deltaTime);
	}
}
