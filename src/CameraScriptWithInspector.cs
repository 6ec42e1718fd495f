/*
 * Main camera controller for a solar-system view. In LateUpdate it either inspects a chosen Body,
 * orbiting it by mouse drag and closing to a distance tied to the body's scale, or hovers above
 * the plane, turns to look straight down, zooms toward the CursorCube and drifts by
 * TargetMovePosition within bounds set by the current sun's ring DarkPlane. Outside a trip home it
 * also finds the nearest sun each frame and hands it to Control.SelectNewSun. OnGUI draws body
 * labels and life status, the sun placement cursor, the planet naming prompt and the inspection
 * back button. Other scripts drive it through InspectTarget, GetPlanetName, ExplodeZoom,
 * ReturnHome and the movingHome flag.
 */
using UnityEngine;

public class CameraScriptWithInspector : MonoBehaviour {
	public HUD hudScript;
	public GUIStyle GS= new GUIStyle();
	public Vector3 HomeOffset= new Vector3(0,1000f,0);
	public float InspectZoomAmount=2;
	public Vector3 InspectionTarget;
	public GameObject InspectionGO;
	public float yRot;
	public bool Inspecting;
	public bool InspectingMoving;
	public Vector3 OldPoint;
	public GUISkin inspectorButtonSkin;
	public float zoomDistance=100;
	public float distance=100;
    public GUISkin StartLifeSkin;

	float newsundistance = float.MaxValue;
    Sun newS;
    Control ControlComponent;
	Body InspectionBody;
    public CinematicMode MyCinematicMode;
    Vector3 HomeRotation=new Vector3(90,0,0);
	Rect NameRect=new Rect(Screen.width/2-100,Screen.height-100,500,50);
	public Rect TimeRect=new Rect(Screen.width/2-(Screen.width/6),Screen.height-(Screen.height/6),Screen.width/6*2,100);
	public Rect TimeLabelRect=new Rect(Screen.width/2-(Screen.width/6),Screen.height/2+(Screen.height/20)-50,Screen.width/6*2,100);
	public Rect SunNameRect;
	Rect MouseRect;
	public Texture SunTex;
    public Texture solarSysBack;

	public bool SunZoom;
	public bool SunMode;
	public GameObject SelectedSun;
	public Sun SunComponent;


	float ExplosionZoom;
	float ExplosionZoomPositionSave;
	float x,y;
	public bool HudOn=true;
	public bool SpawnLife = false;
    public Rect SpawnLifeRect;
    public Rect InspectBackRect;
    public bool frozen = false;
	float nearclip;
	 
	
	public GameObject CursorCube;

	public float ZoomSpeed;
	public float RotationAmount;

	Quaternion rotation;
	public Vector3 angles;
	public Font GreekFont;
	public Vector3 HomePosition;
	public GameObject ControlGO;
	public float DistanceCounter;
	public float InvertedCounter;
	public Vector3 TargetMovePosition;
	Vector3 DirectlyBelow;
	public PlayerInteraction PlayerControl;
    public Texture MicroscopeTexture;

	public bool movingHome=false;
	public GameObject CursorPlane;

    public bool GettingPlanetName = false;
    Body NameBody;
	float oldTimeScale;

	public TutorialScript	tutorialScript;
	public Texture tutorName;

	Rect label2Rect;
	public Light CursorLight;
	string NameInput;
    public bool firstplanet = true;

	void Start () {
        MyCinematicMode = gameObject.GetComponent("CinematicMode") as CinematicMode;
		PlayerControl = gameObject.GetComponent("PlayerInteraction") as PlayerInteraction;
		CursorCube = GameObject.Find("CursorCube");
		CursorPlane = CursorCube.transform.FindChild("Plane").gameObject;
		ControlGO = GameObject.Find("Control");
		ControlComponent = ControlGO.GetComponent("Control") as Control;
		// Must come after PlayerControl and ControlComponent are looked up, since SelectNewSun
		// writes into both.
		SelectNewSun(GameObject.Find("Sun"));//first sun
		SunComponent = SelectedSun.GetComponent("Sun") as Sun;
	
		CursorLight = CursorCube.transform.FindChild("CubeLight").GetComponent("Light") as Light;
		tutorialScript = ControlGO.GetComponent("TutorialScript") as TutorialScript;
		
		// HomePosition was just set by SelectNewSun, so the camera starts HomeOffset (1000 units)
		// above the first sun.
		transform.position=HomePosition;
		GS.font = GreekFont;
		GS.normal.textColor = Color.white;
		hudScript = GameObject.Find("Control").GetComponent("HUD") as HUD;

        int Width = Screen.width;
        int Height = Screen.height;

        InspectBackRect = new Rect(Width / 2 - Width / 25, Height - Height / 5.3f, Width / 13, Height / 13);


	}

    /// <summary>
    /// Points Control, PlayerInteraction and this camera at the given sun and moves HomePosition to
    /// HomeOffset above it, so the next trip home heads to the new sun.
    /// </summary>
    public void SelectNewSun(GameObject SunGO)
    {
        SelectedSun = SunGO;
        ControlComponent.SelectedSunGO = SunGO;
        ControlComponent.SelectedSunComponent = SunGO.GetComponent("Sun") as Sun;
        // Only the new sun's flag is set here; Control.SelectNewSun, which calls this, clears the
        // others'.
        ControlComponent.SelectedSunComponent.Selected = true;
        PlayerControl.SunComponent = SunGO.GetComponent("Sun") as Sun;
        PlayerControl.sun = SunGO;
        SunComponent = SelectedSun.GetComponent("Sun") as Sun;
        HomePosition = SelectedSun.transform.position + HomeOffset;
    }

    

    void LateUpdate()
        {
            // Cursor plane scale and light range follow the height of PlayerInteraction's camera
            // object; at height 2000 the plane has unit scale and the light reaches 2000.
            CursorPlane.transform.localScale=Vector3.one*PlayerControl.CameraObjectCameraScript.transform.position.y/2000;
		CursorLight.range=PlayerControl.CameraObjectCameraScript.transform.position.y;

        int Width = Screen.width;
        int Height = Screen.height;

        // Rebuilt each frame so the back button tracks the screen size; at 1920x1080 integer
        // division gives x 884, y about 876.2, size 147x83.
        InspectBackRect = new Rect(Width / 2 - Width / 25, Height - Height / 5.3f, Width / 13, Height / 13);

        // A positive ExplosionZoom counts down at 100 per second; on crossing zero vertical drift
        // becomes minus four times the saved amount, then the saved amount counts down too and
        // drift is cleared when it runs out.
        if (ExplosionZoom > 0)
        {
			ExplosionZoom -= 100*Time.deltaTime;
			if(ExplosionZoom<0)
            {
                TargetMovePosition.y = 0;
				ExplosionZoom=0;
                TargetMovePosition.y -= (ExplosionZoomPositionSave * 4);
            }
        }
		if(ExplosionZoom==0&&ExplosionZoomPositionSave>0)
        {
                ExplosionZoomPositionSave -= 100 * Time.deltaTime;
                if (ExplosionZoomPositionSave < 0)
                {
                    TargetMovePosition.y = 0;
                    ExplosionZoomPositionSave = 0;
                }
        }
	

		
		//Cinematic Screenshot Mode
		if(!MyCinematicMode.CinematicOn)
		{
		//set camera repect to state
				if (!Inspecting)
				{
						nearclip = 1;
						nearclip = Mathf.Clamp(nearclip, 1, float.MaxValue);
		                if (!hudScript.objectButton && !SunComponent.Dying)
		                    Screen.showCursor = false;
		                // Far clip sits 4000 units past the camera's height, so at height 1000
		                // anything beyond 5000 is culled.
		                camera.farClipPlane = (transform.position.y + 4000);
						camera.nearClipPlane = nearclip;
		        }
				else
				{
					if (hudScript.objectButton)
					    Screen.showCursor = true;
					// While inspecting, the clip range is widened so both the nearby body and
					// distant scenery render.
					camera.nearClipPlane = 1;
				    camera.farClipPlane = 1000000;
				}
		}

        //set the cameras height and make sure cant clip through towers
		if (transform.position.y < 100 && !Inspecting)
            transform.position = new Vector3(transform.position.x, 101, transform.position.z);
		
		
		if (!HudOn)
        	GUI.enabled = false;
		else
			GUI.enabled = true;

        // Reset before the search so the nearest sun is found fresh each frame; it is skipped
        // while movingHome, which keeps HomePosition fixed during the trip because SelectNewSun
        // would move it.
        newsundistance = float.MaxValue;


		if(!movingHome)
		{
        foreach (Sun s in ControlComponent.SunList)
        {
              
                if (Vector3.Distance(transform.position, s.transform.position) < newsundistance)
                    {
                    newsundistance = Vector3.Distance(transform.position, s.transform.position);
                    newS = s;
                    }

        }

		// Only a change of nearest sun triggers a new selection.
		if (newS != SunComponent)
		    ControlComponent.SelectNewSun(newS.gameObject);
		}

        // Both branches remove three twentieths, so zoomDistance decays 15% per frame toward zero
        // whatever its sign; 100 becomes 85, then 72.25.
        if (zoomDistance > 0)
            zoomDistance -= (zoomDistance / 20) * 3;
        if (zoomDistance < 0)
            zoomDistance -= (zoomDistance / 20) * 3;
        Mathf.Clamp(zoomDistance, -200, 200);


        //We are currently inspecting
        if (Inspecting)
        {
            // Inspection caps game time at a fifth of normal speed.
            if (Time.timeScale > .2)
                Time.timeScale = .2f;
            // Drift is cleared so leaving inspection does not resume an old pan.
            TargetMovePosition = Vector3.zero;
            if (InspectionGO != null)
            {
				
                if (InspectingMoving)
                {
					
                    // Mouse deltas are scaled by 7.5 (divided by 4, times 30) into yaw and pitch
                    // degrees.
                    x += Input.GetAxis("Mouse X")/4*30;
                    y -= Input.GetAxis("Mouse Y")/4*30;
					
                }
                else
                {
                    //smooth back to center when not moving
                    if (!floatNearlyEqual(y, 10, 1))
                    {
                        if (y >= 10)
                            y--;
                        if (y <= 10)
                            y++;
                    }
                }


                rotation = Quaternion.Euler(y, x, 0);
                // Minimum viewing distance is the body's x scale times InspectZoomAmount; above it
                // the counter drops by a fiftieth of the current distance per frame and
                // InvertedCounter rises, speeding the lerp. With scale 10 and the camera 1000
                // away, the first step takes off 20.
                if (Mathf.Abs(DistanceCounter) > (InspectionGO.transform.localScale.x * InspectZoomAmount))
                {
                    DistanceCounter -= Vector3.Distance(transform.position, InspectionGO.transform.position) / 50;
                    InvertedCounter++;
                }
                // On reaching the minimum, the counter snaps to it and InvertedCounter becomes
                // 100, which makes the lerp factor 3, clamped to 1, so the camera then sits
                // exactly on the orbit point.
                if (DistanceCounter < (InspectionGO.transform.localScale.x * InspectZoomAmount))
                {
                    distance = Vector3.Distance(transform.position, InspectionGO.transform.position);
					DistanceCounter = InspectionGO.transform.localScale.x * InspectZoomAmount;
                    InvertedCounter = 100;
                }
				// The orbit point is DistanceCounter behind the body along the current yaw and
				// pitch.
				Vector3 position = rotation * new Vector3(0.0f, 0.0f, -DistanceCounter) + InspectionGO.transform.position;
				transform.rotation = rotation;
              

                SmoothTransform(transform.position, position, InvertedCounter, true);

            }
            else
            {

                
                    // With no target, as after the back button clears InspectionGO, the camera
                    // glides home at 24% per frame and inspection ends once within 100 units.
                    InvertedCounter = 1;
                    SmoothTransform(transform.position, HomePosition, 8,true);
                    if (Vector3NearlyEqual(transform.position, HomePosition, 100))
                    {
                        Inspecting = false;
                       
                    }
              
                
            }
        }
        else //not inspecting
        {
            //point at planet directly below
		if(!MyCinematicMode.CinematicOn){
            // The look target is the point straight below on the y=0 plane; a slerp factor of 0.24
            // turns about a quarter of the remaining angle each frame.
            DirectlyBelow = transform.position;
            DirectlyBelow.y = 0;

            Quaternion rotate = Quaternion.LookRotation(DirectlyBelow - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotate, 0.24f);
		}

            //zoom here
            if (zoomDistance > 0)
            {
                // Positive zoom moves toward the CursorCube by a twentieth of zoomDistance per
                // frame.
                Vector3 Direction = transform.position - CursorCube.transform.position;
                Direction.Normalize();
                transform.position += Direction * -(zoomDistance / 20);
            }

            if (zoomDistance < 0)
            {
                // Zooming out backs away along the camera's local z, but only below a height of
                // 1098 times the DarkPlane's x scale.
                if (transform.position.y < SunComponent.MyRing.DarkPlane.transform.localScale.x * 1098)
                {
                    Vector3 moveAmount = Vector3.zero;
                    moveAmount.z = zoomDistance;
                    transform.Translate(moveAmount / 20);
                }
            }
   


            //If moving normal
			distance = Vector3.Distance(transform.position, SelectedSun.transform.position); //distance from the sun
			
			
			// Horizontal drift loses 5% per frame; y is left to the explosion logic.
			if(TargetMovePosition.magnitude>Vector3.zero.magnitude)
			{
			TargetMovePosition.x*=.95f;
			TargetMovePosition.z*=.95f;
			}



            // Bounds are ±300 times the DarkPlane's x scale on x and z; drift pushing further out
            // on an axis is zeroed, drift back inward is kept.
            if (transform.position.x < -(SunComponent.MyRing.DarkPlane.transform.localScale.x * 300) && TargetMovePosition.x < 0)
                TargetMovePosition.x = 0;
            if (transform.position.x > SunComponent.MyRing.DarkPlane.transform.localScale.x * 300 && TargetMovePosition.x > 0)
                TargetMovePosition.x = 0;
            if (transform.position.z < -(SunComponent.MyRing.DarkPlane.transform.localScale.x*300)&& TargetMovePosition.z < 0)
				TargetMovePosition.z=0;
			if(transform.position.z > SunComponent.MyRing.DarkPlane.transform.localScale.x*300 && TargetMovePosition.z > 0)
				TargetMovePosition.z=0;

            // The camera covers 30% (0.03×10) of the gap to its position plus drift each frame.
            if(!movingHome && !MyCinematicMode.CinematicOn)
            SmoothTransform(transform.position, transform.position + TargetMovePosition,  10, true);
            //Return home if needed
            if (movingHome)
            ReturnHome();

        }
	
    }public void GetPlanetName(Body B)
	{
        GettingPlanetName = true;
		NameBody=B;
		oldTimeScale=Time.timeScale;
	}

    void OnGUI()
    {
        if (SunMode)
        {
            foreach (Sun S in ControlComponent.SunList)
                {S.SunPlacePlane.renderer.enabled = true;}
            // The y flip converts the mouse point from screen coordinates, origin bottom-left, to
            // GUI coordinates, origin top-left.
            Rect r = new Rect(PlayerControl.MousePoint.x - 50, Screen.height-PlayerControl.MousePoint.y - 50, 100, 100);
            GUI.DrawTexture(r, SunTex);
        }
        else
        {
            foreach (Sun S in ControlComponent.SunList)
                {S.SunPlacePlane.renderer.enabled = false;}
        }
        GUI.color = Color.white;
		
		// frozen simply mirrors whether Time.timeScale is zero.
		if(Time.timeScale==0)
		{
			if(!frozen)
				{
				frozen=true;
				}
		}
		else
		{
			frozen=false;
		}
		
		if (GettingPlanetName)
			{
				Time.timeScale=0;
        	GUI.Label (new Rect(Screen.width/2,Screen.height/2,200,100),tutorName,GS);
				NameBody.UserName=GUI.TextField(new Rect(Screen.width/2,Screen.height/2+100,200,100),NameBody.UserName,GS);
        	if(GUI.Button(new Rect(Screen.width/2,Screen.height/2+200,200,100),"ENTER",GS))
				{
					Time.timeScale=oldTimeScale;
				GettingPlanetName=false;
				}
			}
		
        if (!Inspecting)
        {
            foreach (Body b in SunComponent.bodiesList)
            {
                if (b.name != "CursorCube")
                {
                    Vector2 point = camera.WorldToScreenPoint(b.transform.position);
                    Rect nameRect = new Rect(point.x - 25, Screen.height - (point.y) - 25, 500, 50);
                    label2Rect = new Rect(point.x - 25, Screen.height - (point.y) + 25, 500, 50);

					if(!MyCinematicMode.CinematicOn)
					{
						GUI.color = Color.black;
						// The black copy offset one pixel left and down gives the white name a
						// drop shadow.
						GUI.Label(new Rect(nameRect.left - 1, nameRect.top + 1, nameRect.width, nameRect.height), b.UserName, GS);
						GUI.color = Color.white;
						GUI.Label(nameRect, b.UserName, GS);
					}
                  
                    // Bodies over mass 200 with life attached show either the invitation at stage
                    // 0 or population against a cap of twice the mass, e.g. mass 300 reads "…/
                    // 600".
                    if (b.Mass > 200 && b.MyLife != null)
                    {
                        if (b.MyLife.StageOfDevelopment == 0)
                        {
                            if (hudScript.HudEnabled)
                                GUI.Label(label2Rect, "Suitable for Life \n (Right Click / Double Click Me)", GS);
                        }
                        else
                        {
                            GUI.Label(label2Rect, b.MyLife.Population + "/ " + (b.Mass * 2), GS);
                        }
                    }



                }

       

            }
        }
		
		else //inspecting
		{

            GUI.skin = StartLifeSkin;

          

            // Clearing InspectionGO makes LateUpdate fly the camera home and end inspection.
            if (GUI.Button(InspectBackRect, solarSysBack))
            {
                InspectionGO = null;
            }
        }
    }

    public void InspectTarget(Body b)
	{
		// Bodies with this clone name are not inspected, and home stays where it was.
		if (b.name!="TinyBody(Clone)") //fixes rock body inspect 
		{
			// Home moves to the body's x and z at the camera's current height, so leaving
			// inspection returns above the body.
			HomePosition = new Vector3(b.transform.position.x, transform.position.y, b.transform.position.z);
			hudScript.OverviewButtonClickedb=true;
			InspectionGO = b.gameObject;
			InspectZoomAmount = 2;
            InspectionTarget= new Vector3((InspectionGO.transform.position.x),(InspectionGO.transform.position.y + 10),(InspectionGO.transform.position.z + InspectionGO.transform.localScale.x * 8));
			InspectionBody = InspectionGO.GetComponent("Body") as Body;
			Inspecting = true;
			
		
		// Starting the counter at the current distance makes the approach gradual, and yaw and
		// pitch start from the camera's present angles so the view does not jump.
		DistanceCounter = Vector3.Distance(transform.position,b.transform.position);
		angles = transform.eulerAngles;
					x = angles.y;
					y = angles.x;
		hudScript.BigMessage(b.UserName, 1, true, 10f);

			
		}
	}


    /// <summary>
    /// Above height 10000 the slower factor 0.12 per frame is used instead of 0.3; arrival within
    /// 20 units ends the trip, clears drift and, if SunZoom, sets time scale to 0.2.
    /// </summary>
    public void ReturnHome()
    {
        if (!Vector3NearlyEqual(transform.position, HomePosition, 20))
        {
			if(transform.position.y>10000)
				SmoothTransform(transform.position, HomePosition, 4,true);
			else
            	SmoothTransform(transform.position, HomePosition, 10,true);
		}
        else
        {
			if(SunZoom)
				Time.timeScale=.2f;
			movingHome=false;
			TargetMovePosition=Vector3.zero;
        }
    }
    /// <summary>
    /// Eases 6% per call in x and z only, keeping the current height, and damps drift by 1%.
    /// </summary>
    public void ReturnHomeSlowly()
    {
        SmoothTransform(transform.position, HomePosition, 2,false);
		TargetMovePosition=TargetMovePosition*.99f;
    }
	/// <summary>
	/// E.g. Amount 500 sets both counters to -1 and lowers vertical drift by 10.
	/// </summary>
	public void ExplodeZoom(float Amount)
	{
			ExplosionZoom = -Amount / 500;
			ExplosionZoomPositionSave = -Amount / 500;
			TargetMovePosition.y -= (Amount / 50);
	}
    /// <summary>
    /// The factor 0.03×Speed is clamped to 1 by Vector3.Lerp, so Speed 10 covers 30% of the gap and
    /// any Speed above about 33.3 snaps; with matchYPosition false the height is kept.
    /// </summary>
    void SmoothTransform(Vector3 CurrentPosition, Vector3 TargetPosition, float Speed,bool matchYPosition)
    {
            if (!matchYPosition)
                TargetPosition.y = CurrentPosition.y;
            transform.position = Vector3.Lerp(CurrentPosition, TargetPosition, .03f * Speed);
}
    /// <summary>
    /// Same easing, but with matchYPosition false the target height is replaced by NewY.
    /// </summary>
    void SmoothTransform(Vector3 CurrentPosition, Vector3 TargetPosition, float Speed, bool matchYPosition, float NewY)
    {
        if (!matchYPosition)
            TargetPosition.y = NewY;
        transform.position = Vector3.Lerp(CurrentPosition, TargetPosition, .03f * Speed);
    }
    void SmoothRotate(Vector3 EulerCurrent, Vector3 EulerTarget, float speed)
    {
        transform.localRotation.SetEulerAngles(Vector3.Lerp(EulerCurrent, EulerTarget, .03f * speed));
    }
    
    bool Vector3NearlyEqual(Vector3 Vector3One, Vector3 Vector3Two, float MaxDifferance)
    {
		// Strict comparison: a distance exactly equal to MaxDifferance counts as not equal.
		if((Vector3One-Vector3Two).magnitude<MaxDifferance)
		{return true;}
		
		return false;
    }
	bool floatNearlyEqual(float floatOne,float floatTwo,float MaxDifferance)
	{
		float difference=floatOne-floatTwo;
		if(Mathf.Abs(difference)<MaxDifferance)
		{return true;}
		
		return false;
		
	}
}
