/*
 * Screenshot-style camera mode. While CinematicOn, it circles the camera around LookAtVector about
 * two axes, slowly turns to face it, and moves along the line to it at ZoomSpeed while farther
 * than 1000 units. A countdown of 200 draining at 100 per second picks a new target about every
 * two seconds, and any mouse click ends the mode and sends the main camera home.
 */
using UnityEngine;

public class CinematicMode : MonoBehaviour {
	public CameraScriptWithInspector MainCam;
	public GameObject LookAtTarget;
	public Vector3 LookAtVector;
	Control GameControl;
	public bool CinematicOn=false;
    public float TargetTick=200;
	public float ZoomSpeed;
	Quaternion rotation;

	// Use this for initialization
	void Start () {
        MainCam = gameObject.GetComponent("CameraScriptWithInspector") as CameraScriptWithInspector;

	
	}
	
	// Update is called once per frame
	void Update () {
	GameControl = GameObject.Find ("Control").GetComponent ("Control") as Control;
		if (CinematicOn)
		{
			// Clip planes are set here each frame, overriding the ranges CameraScriptWithInspector
			// sets outside cinematic mode.
			MainCam.camera.farClipPlane=1000000;
			MainCam.camera.nearClipPlane=10;
			transform.RotateAround(LookAtVector, Vector3.left, 30 * Time.deltaTime);
			transform.RotateAround(LookAtVector, Vector3.up, 30 * Time.deltaTime);
            rotation = Quaternion.LookRotation(LookAtVector - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);

            Vector3 Direction = transform.position - LookAtVector;
            Direction.Normalize();
            if (Vector3.Distance(transform.position, LookAtVector) > 1000)
                transform.position -= Direction*Time.deltaTime*ZoomSpeed;
             TargetTick-=100*Time.deltaTime;
             if (TargetTick < 0)
             {
                 Debug.Log("Ticked below 0");
                 TargetTick = 200;
                 ChangeTarget();
             }
			if(Input.GetMouseButtonDown(0)||Input.GetMouseButtonDown(1))
				ExitMode();
		}
	}
    void ChangeTarget()
    {
        Debug.Log("Changed Target");
        // Integer Random.Range(1, 3) yields 1 or 2: the world origin or a random body of the
        // selected sun, each with a zoom speed from -100 to 99.
        switch (Random.Range(1, 3))
        {
            case 1:
                LookAtVector = Vector3.zero;
                ZoomSpeed = Random.Range(-100, 100);
                break;
            case 2:
                // The int Range excludes Count, so any body of the list may be chosen.
                Body RandomTarget = GameControl.SelectedSunComponent.bodiesList[Random.Range(0, GameControl.SelectedSunComponent.bodiesList.Count)] as Body;
                LookAtVector = RandomTarget.transform.position;
                ZoomSpeed = Random.Range(-100, 100);
                break;
            case 3:
                break;
        }
        Debug.Log("New Target Vector " + LookAtVector);
    }

        
	void ExitMode()
	{
		CinematicOn=false;
		// LateUpdate carries the camera home while movingHome is set.
		MainCam.movingHome = true;
        TargetTick = 200;
        Debug.Log("Quit Cinematic");
	}
}
