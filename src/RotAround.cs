using UnityEngine;

public class RotAround : MonoBehaviour
{
	//This script allows any game object to rotate continuously
	//around the position of the given 'Parent' game object.

	public GameObject Parent;

	public float speed=200f;

	public bool up=false;


	public bool left=false;

	public bool forward=false;

	void Start ()
	{
	}

	//Unity's function to update objects. this allows continuous calling of update
	//code every frame.
	void Update () 
	{
		if (up) {
			// Angular speed is re-rolled each frame between 150 and speed degrees per second, so
			// motion jitters.
			transform.RotateAround(Parent.transform.position, Vector3.up, Random.Range (150f, speed) * Time.deltaTime);
		}
		if (left) {
			transform.RotateAround(Parent.transform.position, Vector3.left, Random.Range (150f, speed) * Time.deltaTime);
		}
		if (forward) {
			transform.RotateAround(Parent.transform.position, Vector3.forward, Random.Range (150f, speed) * Time.deltaTime);
		}
	}
}
