using UnityEngine;

public class CamLookAt : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Always faces the world origin, whatever this object's position.
		transform.LookAt(Vector3.zero);
	}
}
