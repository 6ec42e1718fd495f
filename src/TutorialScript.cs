/*
 * Runs a step-by-step tutorial whose current step is tutorialText, with one texture shown per
 * step. OnGUI draws the step's texture and moves to the next step on a click, on elapsed real
 * time, on a change in the sun's body count or on the likeColorCollision flag. Update slows time
 * for early steps, pins the camera, and tracks and pushes the body named TutorialChunk. Start must
 * find the Sun, Control, Main Camera and SFX objects by name, and it hides the sun while the
 * tutorial runs until enableSun shows it at the step from 2 to 3.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	
	public Body body;

	public GameObject sun;
	public Sun SunComponent;
	private Vector2 ScreenPointTransition;

	private Rect buttonRect;
	private Rect labelRect;
	private Transform sunParticle;
	private Light sunLightComponent;
	public Transform sunLight;

	public bool ScrollDisable = true;
	public bool disableSunCollisions = false;
	public GameObject CameraObject;
	public CameraScriptWithInspector CameraObjectCameraScript;

	public bool TutorialOn = true;
	public bool AsteroidSpawned = false;

	private int TempText;
	public int tutorialText;
	public float tutorialNextTest;
	public float currentNextTime = 0;

	public Control GameControl;
	public GameObject GameControlObject;

	public GameObject ChunkPrefab;

	public Light asteroidLight;
	public float distanceFromSun;

	public float lastInterval;
	public float timeNow;
	public float currentTime;

	public bool planetHasLife = false;
	public bool tutorialDisable;

	public AudioSource ding;

	public Texture tut1;
	public Texture tut2;
	public Texture tut3;
	public Texture tut4;
	public Texture tut5;
	public Texture tut6;
	public Texture tut7;
	public Texture tut8;
	public Texture tut9;
	public Texture tut10;

	public bool likeColorCollision;
	
	// Use this for initialization
	void Start () {
		lastInterval = Time.realtimeSinceStartup;
		
		// Scene objects are found by exact name; if one is missing, Find returns null and the
		// following GetComponent call throws.
		sun = GameObject.Find("Sun");
		SunComponent = sun.GetComponent("Sun") as Sun;
		sunParticle = sun.transform.Find("Smoke Trail");
		sunLight = sun.transform.Find( "Point light" );

		GameControlObject = GameObject.Find("Control");
		GameControl = GameControlObject.GetComponent("Control") as Control;

		CameraObjectCameraScript = GameObject.Find("Main Camera").GetComponent("CameraScriptWithInspector") as  CameraScriptWithInspector;
		ding = GameObject.Find("SFX").GetComponent("AudioSource") as AudioSource;
		if ( TutorialOn == true )
			disableSun();

		// While ScrollDisable is true, Update copies this offset into the camera position every
		// frame, so the view stays 2000 units above the origin.
		CameraObjectCameraScript.HomeOffset = new Vector3(0.0f, 2000.0f, 0.0f); 	
	}
	
	// Update is called once per frame
	void Update ()
	{
		TempText = tutorialText;
		if ( TutorialOn == true ){
			
			// Steps 0 to 4 reapply the 0.2 time scale every frame; from step 5 on this line stops
			// setting it.
			if( tutorialText < 5  ){
				Time.timeScale = 0.2f;
			}

			if( ScrollDisable == true ){
				CameraObjectCameraScript.transform.position = CameraObjectCameraScript.HomeOffset;	
			}
		}

		foreach (Body body in SunComponent.bodiesList)
		{
			if(body.name == "TutorialChunk"){
				distanceFromSun = Vector3.Distance(SunComponent.transform.position, body.transform.position );
				// Keeps the light 500 units up, directly above the chunk.
				asteroidLight.transform.position = new Vector3( body.transform.position.x, 500, body.transform.position.z );
			}
			if(body.name == "TutorialChunk"){
				// Past 1300 units, 300 is added to the chunk's velocity each frame along the
				// direction away from the sun; a chunk at (1500,0,0) with the sun at the origin
				// gains (300,0,0).
				if( Vector3.Distance(body.transform.position, SunComponent.transform.position) > 1300 ){
				Vector3 dirFromSun = body.transform.position - SunComponent.transform.position;
				dirFromSun.Normalize();
				
				body.Velocity += dirFromSun * 300; //gravity strength-ish;
				}
			}
		}

		if ( TempText != tutorialText ){
			ding.Play();	
		}	
	}
	
	//GUI Text 
	void OnGUI()
	{
		// Snapshot of the step, compared at the end so the ding plays only when this call changed
		// the step.
		TempText = tutorialText;

		if ( TutorialOn == true ){			
						
			switch( tutorialText ){
				
				case 0:
					GUI.Label( new Rect(50,50,2000,2000), tut1);
					if (Input.GetMouseButtonDown(0)){
						tutorialText = 1;
						timeNow = Time.realtimeSinceStartup;
					}
					break;
				
				case 1:
					GUI.Label( new Rect(50,50,2000,2000), tut2);
					
					// Uses real time, so the wait is unaffected by the 0.2 time scale.
					if ( Time.realtimeSinceStartup > timeNow + 10.0f ){
						tutorialText = 2;
					}
					break;

				case 2:
					GUI.Label( new Rect(50,50,2000,2000), tut3);
					
					// timeNow is still the click time from step 0, so the 20 seconds count from
					// that click.
					if ( distanceFromSun > 500 && Time.realtimeSinceStartup > timeNow + 20.0f ){
						enableSun();
						tutorialText = 3;
						timeNow = 0;
					}
					break;

				//waitfor asteroid
				case 3:
					GUI.Label( new Rect(50,50,2000,2000), tut4);
					// Advances once the sun's body list drops below four entries; scrolling is
					// unlocked here.
					if( SunComponent.bodiesList.Count < 4 ){
						tutorialText = 4;
						ScrollDisable = false;
						Time.timeScale = 0.2f;
						timeNow = Time.realtimeSinceStartup;
					}
					break;

				//holdon
				case 4:
					GUI.Label( new Rect(50,50,2000,2000), tut5);

					if ( Time.realtimeSinceStartup > timeNow + 10.0f) {
						tutorialText = 5;
					}
					break;

				case 5:
					GUI.Label( new Rect(50,50,2000,2000), tut6);

					// Fewer than two bodies sends the player to step 6; step 8 can also return
					// here.
					if( SunComponent.bodiesList.Count < 2 ){
						tutorialText = 6;
						timeNow = 0;
						tutorialDisable = false;
					}
					break;

				case 6:
					GUI.Label( new Rect(50,50,2000,2000), tut7);

					if( SunComponent.bodiesList.Count > 1 ){
						tutorialDisable = true;
						// Index 1 is cast to Body, so the list must hold Body entries; the chunk
						// spawns at y 0 with the planet's x and z swapped, e.g. planet (100,0,300)
						// gives (300,0,100).
						Body planet = (Body)SunComponent.bodiesList[1];
						GameObject chunk = (GameObject)Instantiate(ChunkPrefab, new Vector3(planet.transform.position.z, 0.0f, planet.transform.position.x), Quaternion.identity);
						Body chunkBody = chunk.GetComponent("Body") as Body;
						chunkBody.StyleSet = true;
						tutorialText = 7;
					}
					break;

				//waitfor style match
				case 7:
					GUI.Label( new Rect(50,50,2000,2000), tut8);
					if ( likeColorCollision == true ){
						tutorialText = 8;
					}					
					break;

				//waitfor asteroid creation and successful collision
				case 8:
					GUI.Label( new Rect(50,50,2000,2000), tut9);

					// Later bodies in the list overwrite the flag set by earlier ones.
					foreach (Body body in SunComponent.bodiesList){
						if(body.name != "GenericBody_Prefab(Clone)" && body.name == "Asteroid_Prefab(Clone)"){
							AsteroidSpawned = true;
						}else if( SunComponent.bodiesList.Count < 3 && body.name == "Generic_Prefab(Clone)" ){
							AsteroidSpawned = false;
						}
					}

					if( SunComponent.bodiesList.Count < 2 ){
						tutorialText = 6;
						tutorialDisable = false;
						AsteroidSpawned = false;
					}
					break;

				//win screen, until a click
				case 9:
					GUI.Label( new Rect(50,50,2000,2000), tut10);
					// Ending the tutorial stops this switch from running on later calls.
					if (Input.GetMouseButtonDown(0)){
						TutorialOn = false;
						tutorialDisable = false;
					}
					break;
			}
		}

		if ( TempText != tutorialText ){
			ding.Play();	
			Debug.Log("Play Ding");
		}

	}
		
	/// <summary>
	/// Projects the point through the camera and reports it off screen if its x or y lies outside 0
	/// to the screen width or height.
	/// </summary>
	public bool isOffScreen( Vector3 Position){
		
		if( CameraObjectCameraScript.camera.WorldToScreenPoint(Position).x < 0f ) {
			return true;
		}
		if( CameraObjectCameraScript.camera.WorldToScreenPoint(Position).y < 0f ) {
			return true;
		}
		if( CameraObjectCameraScript.camera.WorldToScreenPoint(Position).x > Screen.width ) {
			return true;
		}
		if( CameraObjectCameraScript.camera.WorldToScreenPoint(Position).y > Screen.height ) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Hides the sun's renderer, its trail and its light, and raises disableSunCollisions.
	/// </summary>
	void disableSun(){
		SunComponent.renderer.enabled = false;
		sunParticle.renderer.enabled = false;      
		sunLight.active = false;
		disableSunCollisions = true;
	}

	/// <summary>
	/// Reverses disableSun and also sets the step to 3.
	/// </summary>
	void enableSun(){
		SunComponent.renderer.enabled = true;
		sunParticle.renderer.enabled = true;      
		sunLight.active = true;
		tutorialText = 3;
		disableSunCollisions = false;
	}
}
