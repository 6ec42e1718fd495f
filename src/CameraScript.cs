/*
 * Orbit-and-zoom camera control around the CursorCube object, run in LateUpdate after other
 * movement. Scroll input feeds a zoom velocity that moves the camera along its forward axis and
 * decays toward zero each frame. Holding the right button while the left is up orbits the camera
 * around the cube and sets PlayerInteraction.orbit; releasing either button clears that flag.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {
		public GameObject CameraTarget;
		Vector3 target;
		PlayerInteraction PlayerControl;

		GameObject cursorCube;
		Vector3 cursorCubePosition;
		Vector3 amountToTranslate;
		float xTranslate,yTranslate,zTranslate;
		Vector3 VectorTranslate;
		bool dragAllowed=true;

		float x,y;
		Quaternion rotation;
		public Vector3 angles;
		float distance;
		public float zoomDistance;
		bool leftDown,rightDown;
		Vector3 lastDragPosition;

		void Start () {
		cursorCube = GameObject.Find("CursorCube");
		cursorCubePosition=cursorCube.transform.position;
		PlayerControl = GetComponent("PlayerInteraction") as PlayerInteraction;
		target = cursorCube.transform.position;
		distance = Vector3.Distance(transform.position,cursorCube.transform.position);
		lastDragPosition=new Vector3(0,0,0);
		}
		
		void LateUpdate () {
		// Scroll is scaled by distance/300, and distance is only refreshed at start and while
		// orbiting, so at distance 600 a wheel step counts twice what it does at 300.
		zoomDistance+=Input.GetAxis("Mouse ScrollWheel")*(Time.deltaTime*70000)*(distance/300);
		transform.Translate(Vector3.forward*zoomDistance*Time.deltaTime);
		// Both branches subtract the same fraction, so zoom shrinks toward zero whatever its sign;
		// at 60 fps about 8% is lost per frame.
		if(zoomDistance>0)
			zoomDistance-=(zoomDistance/20)*(Time.deltaTime*100);
		if(zoomDistance<0)
			zoomDistance-=(zoomDistance/20)*(Time.deltaTime*100);
		zoomDistance=Mathf.Clamp(zoomDistance,-200,200);
			if(Input.GetMouseButtonDown(1))
				rightDown = true;
			 
			if(Input.GetMouseButtonDown(0))
				{
			cursorCubePosition = cursorCube.transform.position;
				leftDown=true;
				}
			if(Input.GetMouseButtonUp(0))
				{
				leftDown=false;
				if(rightDown==true)
					dragAllowed = false;
				}
			if(Input.GetMouseButtonUp(1))
				{
				rightDown=false;
				PlayerControl.orbit=false;
				dragAllowed=true;
				lastDragPosition=cursorCubePosition;
				}
			

			if(Input.GetMouseButton(1)&&(!leftDown))
				{
				PlayerControl.orbit=true;
				target = cursorCube.transform.position;
				distance = Vector3.Distance(transform.position,cursorCube.transform.position);
				// A floor of 20 keeps the orbit radius from collapsing onto the cube.
				if(distance<20)
					{
					distance=20;
					}
			x += Input.GetAxis("Mouse X");
			y -= Input.GetAxis("Mouse Y");
			// Pitch is held between 0 and 80 degrees, so the camera stays above the cube and never
			// passes over the top.
			y = ClampAngle(y,0,80);
			rotation = Quaternion.Euler(y, x, 0);
			Vector3 position = Vector3.Lerp(transform.position, rotation * new Vector3(0.0f, 0.0f, -distance) + target, Time.deltaTime * 8);
			transform.rotation = rotation;
			transform.position = position;

				}

			if(Input.GetMouseButtonUp(0))
				{
				PlayerControl.orbit = false;
				}
		// Below height 1 the camera is pushed up along its own up axis, which lands it near y=1
		// only when it is not rotated.
		if(transform.position.y<1)
			transform.Translate(0,-transform.position.y+1,0,Space.Self);
			}


		float ClampAngle(float angle,float min,float max)
			{
			if (angle < -360F)
				angle += 360F;
			if (angle > 360F)
				angle -= 360F;
			return Mathf.Clamp (angle, min, max);
			}
}
