using UnityEngine;

/// <summary>
/// Lives on the camera object: it uses its own gameObject and this.camera. All input runs in
/// LateUpdate, so it sees positions already moved in this frame's Update.
/// </summary>
public class PlayerInteraction : MonoBehaviour
{

    public bool CinematicAllowed = true;

    public bool CinematicMode = false;
    public int ScreeshotNumber = 1;
    public float CamMoveSpeed = 10;
    public float CamMovementFriction = 2f;
    public Vector3 CamVelocity = Vector3.zero;
    public bool isOrbiting = false;
    public bool isFollowing = false;
    public GameObject sun; //Create a prefab for this.
    public Sun SunComponent; // this will be set determined by the sun next to the mouse.

    private float GravityDistanceFallOff = 15000;
    public GameObject CubeLight; //Another prefab
    public Light CubeLightLight;
    public ParticleEmitter CubePartical;
    public Detonator CubeHeatWave;

    /// <summary>
    /// Grows at 10000 per second while the left button is held, up to GravityDistanceFalloffMax. On
    /// release it snaps back to that max.
    /// </summary>
    public float DistanceFallOff = 5; //This is distance from mouse TO sun.

    public GameObject SelectedObject;
    public Vector3 CameraSubject;
    public float CameraDistance;
    public GameObject CursorCube;
    public Body CursorCubeBody;
    private GameObject CameraObject;
    public GameObject SunPrefab;

    #region Critical Gameobjects and Scripts References
    //GameControl stuff
    public Control GameControl;
    public GameObject GameControlObject;
    public CameraScriptWithInspector CameraObjectCameraScript;

    private float CamDistanceVelocity = 0;
    #endregion
    #region Some variables and properties
    /// <summary>
    /// Recomputed every frame as camera height / 10, kept between 800 and 10000.
    /// </summary>
    public float GravityDistanceFalloffMax = 10000; //A cap to gravity distance fall off the camera.

    //Mouse and Key inputs
    public bool MouseMassOn = false;
    public bool RightMouseDown;
    public bool LeftMouseDown;
    public bool MiddleMouseDown;
    /// <summary>
    /// Double-click window: tick gains 5 per second and the window closes past 0.7, so about 0.14
    /// s.
    /// </summary>
    public bool DoubleClickTimer;
    public float DoubleClickTick;
    public Vector2 MousePoint;
    private Vector2 PreviousMouse;

    //Cinematic mode and idle tick down
    public float Idletick = 800f;

    //Places for Reference Variables, To Prevent Allocation Errors
    RaycastHit HIT;
    /// <summary>
    /// Shared by every FireRay variant, so HIT always holds the result of the most recent cast.
    /// </summary>
    private Ray RAY;

    #endregion

    public bool orbit;
    public GameObject body_Prefab;
    public bool CreatedByPlayer;
    private Vector3 HomePosition;
    public bool Telescope = true;

    //Microscope Stuff
    public bool Microscope = false;
    public GameObject TempGameObject;
    private Vector3 NormalizedPosition;
    public TutorialScript tutorialScript;






    //Start()
    void Start()
    {
        //This are ALL Critical References that gets called during the begining of the program. If a script does not automatic attach itself,
        //Make a reference to it in the:
        //
        //Scene Name(The one this script is on) > Resources > Control(Or what ever this object is) > Some Control, EG: Control has Player Control, Mouse control, and GUI control.
        //Attach then here.
        GameControlObject = GameObject.Find("Control");
        // Objects are found by name. If "Control", "Sun", "CursorCube", "CubeLight", "Cube
        // Particle System" or "CubeHeatWave" is missing, Start throws before the later references
        // are set.
        GameControl = GameControlObject.GetComponent("Control") as Control;
        tutorialScript = GameControl.GetComponent("TutorialScript") as TutorialScript;

        //Sun Stuff
        sun = GameObject.Find("Sun");
        SunComponent = sun.GetComponent("Sun") as Sun;
        TempGameObject = new GameObject();

        //Cursor Cube
        CursorCube = GameObject.Find("CursorCube");
        CursorCubeBody = CursorCube.GetComponent("Body") as Body;
        CameraObject = gameObject;
        CameraObjectCameraScript = gameObject.GetComponent("CameraScriptWithInspector") as CameraScriptWithInspector;
        // SelectedObject must already be assigned in the inspector when Start runs.
        CameraDistance = SelectedObject.transform.localScale.x;

        //Cube light stuff.
        CubeLight = GameObject.Find("CubeLight");
        CubeLightLight = CubeLight.GetComponent("Light") as Light;
        CubePartical = GameObject.Find("Cube Particle System").GetComponent("ParticleEmitter") as ParticleEmitter;
        CubeHeatWave = GameObject.Find("CubeHeatWave").GetComponent("Detonator") as Detonator;

        //Cinematic mode
        CinematicAllowed = true;
    }

    /// <summary>
    /// Layer mask 1 is the Default layer only. A miss returns Vector3.zero, which cannot be told
    /// apart from a real hit at the origin.
    /// </summary>
    public Vector3 FireRay()
    {

        RAY = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(RAY, out HIT, Mathf.Infinity, 1))
        {
            return HIT.point;
        }
        else
        {
            return Vector3.zero;
        }
    }
    /// <summary>
    /// Mask 11 is binary 1011, so layers 0, 1 and 3. Returns null when nothing is hit.
    /// </summary>
    public GameObject FireRayReturnGameobject()
    {

        RAY = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(RAY, out HIT, Mathf.Infinity, 11))
        {
            return HIT.collider.gameObject;
        }
        else
            return null;
    }
    /// <summary>
    /// No mask, so it uses the default raycast layers, up to 100000 units.
    /// </summary>
    public GameObject FireRayReturnGameobjectInspectorMode()
    {

        RAY = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(RAY, out HIT, 100000))
        {
            return HIT.collider.gameObject;
        }
        else
            return null;
    }


    void LateUpdate()
    {
        //Quality Setting
        if (Input.GetKeyDown(KeyCode.Minus) || Input.GetKeyDown(KeyCode.Underscore))
            QualitySettings.DecreaseLevel();
        if (Input.GetKeyDown(KeyCode.Plus) || Input.GetKeyDown(KeyCode.Equals))
            QualitySettings.IncreaseLevel();

        Idletick -= 100 * Time.deltaTime; // for ticking the camera into cinematic mode



        if (DoubleClickTimer)
        {
            DoubleClickTick += 5 * Time.deltaTime;
            if (DoubleClickTick > .7f)

            {
                DoubleClickTimer = false;
                DoubleClickTick = 0;
            }
        }

        //If the current selected object moves outside the distancefalloff range of gravity, it should be clamped.
        GravityDistanceFalloffMax = CameraObjectCameraScript.transform.position.y / 10;
        // Example: camera at y = 50000 gives 5000; at y = 3000, 300 is raised to 800; at y =
        // 200000, 20000 is cut to 10000.
        GravityDistanceFalloffMax = Mathf.Clamp(GravityDistanceFalloffMax, 800, 10000);

        // Read before the cursor cube is moved below, so MousePoint reflects last frame's cube
        // position.
        MousePoint = this.camera.WorldToScreenPoint(CursorCube.transform.position); // This is how to project screen point and turn it into a world point without raycast

        #region Mouse Raycast
        //This is the general raycast that is used BY EVERYTHING
        if (!orbit)
            CursorCube.transform.position = FireRay();
        #endregion

        #region Input
        //Input
        //Only works if the camera is not GettingPlanetName
        if (!CameraObjectCameraScript.GettingPlanetName)
        {
            // Shift+left is kept for the lock toggle further down. On the second press inside the
            // double-click window, a body under the cursor is inspected.
            if (Input.GetMouseButtonDown(0) && !Input.GetKey(KeyCode.LeftShift)) // So you don't get it while your orbeting
            {
                LeftMouseDown = true;
                Idletick = 800f;
                //If you press any button, you are automatically taken out of Cinematic mode.
                CameraObjectCameraScript.MyCinematicMode.CinematicOn = false;
                if (!DoubleClickTimer)
                {
                    DoubleClickTimer = true;
                    DoubleClickTick = 0;
                }
                else
                {
                    // Instantiated objects get "(Clone)" appended by Unity. Only clones of a
                    // prefab with exactly this name count as bodies here.
                    if (FireRayReturnGameobject() != null && FireRayReturnGameobject().name == "GenericBody_Prefab(Clone)")
                    {
                        CameraObjectCameraScript.InspectTarget(FireRayReturnGameobject().GetComponent("Body") as Body);
                    }
                }
            }
            if (Input.GetMouseButtonDown(1))
            {
                RightMouseDown = true;
                Idletick = 800f;
                //If you press any button, you are automatically taken out of Cinematic mode.
                CameraObjectCameraScript.MyCinematicMode.CinematicOn = false;
            }
            if (Input.GetMouseButtonDown(2))
            {
                MiddleMouseDown = true;
                Idletick = 800f;
                //If you press any button, you are automatically taken out of Cinematic mode.
                CameraObjectCameraScript.MyCinematicMode.CinematicOn = false;
            }

            if (Input.GetMouseButtonUp(0))
            {
                LeftMouseDown = false;
                Idletick = 800f;
                //If you press any button, you are automatically taken out of Cinematic mode.
                CameraObjectCameraScript.MyCinematicMode.CinematicOn = false;
            }
            if (Input.GetMouseButtonUp(1))
            {
                RightMouseDown = false;
                Idletick = 800f;
                //If you press any button, you are automatically taken out of Cinematic mode.
                CameraObjectCameraScript.MyCinematicMode.CinematicOn = false;
            }
            if (Input.GetMouseButtonUp(2))
            {
                MiddleMouseDown = false;
                Idletick = 800f;
                //If you press any button, you are automatically taken out of Cinematic mode.
                CameraObjectCameraScript.MyCinematicMode.CinematicOn = false;
            }
            //Logic for locking and inspecting onto a body, SHIFT AND MIDDLE MOUSE.
            if (Input.GetMouseButtonDown(2) && FireRayReturnGameobject() != null && FireRayReturnGameobject().name == "GenericBody_Prefab(Clone)")
            {

                // Middle press over a body toggles its Locked flag. Shift+left below does the
                // same.
                Body body = FireRayReturnGameobject().GetComponent("Body") as Body;
                if (body.Locked)
                {
                    body.Locked = false;

                }
                else
                {

                    body.Locked = true;
                }
            }
            if (Input.GetMouseButtonDown(0) && Input.GetKey(KeyCode.LeftShift) && FireRayReturnGameobject() != null && FireRayReturnGameobject().name == "GenericBody_Prefab(Clone)")
            {

                Body body = FireRayReturnGameobject().GetComponent("Body") as Body;
                if (body.Locked)
                {
                    body.Locked = false;

                }
                else
                {

                    body.Locked = true;
                }
            }

            //Target focus changed WASD keys
            if (Input.GetKey(KeyCode.W))
            {
                // Added once per frame, scaled by camera height. At y = 3000 each frame moves the
                // target 10 units.
                CameraObjectCameraScript.TargetMovePosition.z += CameraObjectCameraScript.transform.position.y / 300;  // camera cannot be right on top of the target.
                Idletick = 800f;
                CameraObjectCameraScript.MyCinematicMode.CinematicOn = false;

            }
            if (Input.GetKey(KeyCode.S))
            {
                CameraObjectCameraScript.TargetMovePosition.z -= CameraObjectCameraScript.transform.position.y / 300;  // camera cannot be right on top of the target.
                Idletick = 800f;
                CameraObjectCameraScript.MyCinematicMode.CinematicOn = false;
            }
            if (Input.GetKey(KeyCode.A))
            {
                CameraObjectCameraScript.TargetMovePosition.x -= CameraObjectCameraScript.transform.position.y / 300;  // camera cannot be right on top of the target.
                Idletick = 800f;
                CameraObjectCameraScript.MyCinematicMode.CinematicOn = false;
            }
            if (Input.GetKey(KeyCode.D))
            {
                CameraObjectCameraScript.TargetMovePosition.x += CameraObjectCameraScript.transform.position.y / 300;  // camera cannot be right on top of the target.
                Idletick = 800f;
                CameraObjectCameraScript.MyCinematicMode.CinematicOn = false;
            }



            #region Middle Mouse & Right Mouse Button
            if (RightMouseDown)
            {
                // Keeps the pointer locked while right-dragging, so panning is not stopped by the
                // screen edge.
                Screen.lockCursor = true;
            }
            else
                Screen.lockCursor = false;

            // Only checked while no planet name is being entered, so naming never drifts into
            // cinematic mode.
            if (Idletick < 0 && CinematicAllowed == true)
            {
                CameraObjectCameraScript.MyCinematicMode.CinematicOn = true;

            }


            #endregion

            //Zoom Stuff
            CameraObjectCameraScript.zoomDistance += Input.GetAxis("Mouse ScrollWheel") * 1000 * (CameraObjectCameraScript.distance / 300);

            // Per-frame steps of camera height: R/F 20%, E/Q 10%. At y = 1000, R adds 200 and E
            // adds 100.
            if (Input.GetKey(KeyCode.R))
            {
                CameraObjectCameraScript.zoomDistance += 2 * CameraObjectCameraScript.transform.position.y * .10f;
            }
            if (Input.GetKey(KeyCode.F))
            {
                CameraObjectCameraScript.zoomDistance -= 2 * CameraObjectCameraScript.transform.position.y * .10f;
            }
            if (Input.GetKey(KeyCode.E))
            {
                CameraObjectCameraScript.zoomDistance += 1 * CameraObjectCameraScript.transform.position.y * .10f;

            }
            if (Input.GetKey(KeyCode.Q))
            {
                CameraObjectCameraScript.zoomDistance -= 1 * CameraObjectCameraScript.transform.position.y * .10f;

            }
            // For Inspector Mode Specific Controls
            if (CameraObjectCameraScript.Inspecting)
            {
                // The step is proportional to the current amount, since /300 and *300 cancel. At
                // 10 with scroll 0.1 it drops by 1, then it is held within 2-20.
                CameraObjectCameraScript.InspectZoomAmount -= Input.GetAxis("Mouse ScrollWheel") * 300 * (CameraObjectCameraScript.InspectZoomAmount / 300);
                CameraObjectCameraScript.InspectZoomAmount = Mathf.Clamp(CameraObjectCameraScript.InspectZoomAmount, 2, 20);

            }
        }
        //Gui State
        if (Input.GetKeyDown(KeyCode.H))
        {
            // Checked outside the GettingPlanetName guard, so H also toggles the HUD while a name
            // is being typed.
            if (CameraObjectCameraScript.HudOn)
            {
                CameraObjectCameraScript.HudOn = false;
            }
            else
            {
                CameraObjectCameraScript.HudOn = true;
            }
        }


        #endregion
        #region Mouse Down Actions
        // The flag stays true from press to release, so this block runs every frame while held.
        // The GetMouseButtonDown checks inside fire only on the press frame.
        if (LeftMouseDown)
        {
            Idletick = 800f;
            //If you press any button, you are automatically taken out of Cinematic mode.
            CameraObjectCameraScript.MyCinematicMode.CinematicOn = false;
            if (!Input.GetKey(KeyCode.LeftShift) && !RightMouseDown)
            {
                if (!Input.GetKey(KeyCode.Space))
                {
                    // Can overshoot the max by one frame's step. It is reset to the max on
                    // release.
                    if (DistanceFallOff < GravityDistanceFalloffMax)
                        DistanceFallOff += 10000 * Time.deltaTime;

                    if (!CameraObjectCameraScript.Inspecting)
                    {
                        if (CameraObjectCameraScript.SunMode)
                        {

                            bool TooClose = false;
                            // TO CHECK IF PLACE IT TOO CLOSE TO OTHER SUNS
                            if (Vector3.Distance(CursorCube.transform.position, sun.transform.position) > 2000)
                            {
                                // The cursor must be more than 2000 from the first sun. The point
                                // raised 60 above the cursor must be at least 33000 from every sun
                                // in SunList.
                                if (Input.GetMouseButtonDown(0))
                                {
                                    Vector3 PlacementPosition = CursorCube.transform.position;
                                    PlacementPosition.y += 60;

                                    bool Fail = false;
                                    foreach (Sun _sun in GameControl.SunList)
                                    {
                                        if (Vector3.Distance(PlacementPosition, _sun.transform.position) < 33000)
                                        {
                                            Fail = true;
                                        }
                                    }
                                    if (!Fail)
                                    {

                                        GameObject SunInstance = (GameObject)Instantiate(SunPrefab, PlacementPosition, Quaternion.identity);

                                        // The new sun is selected before the camera is sent home.
                                        GameControl.SelectNewSun(SunInstance);
                                        CameraObjectCameraScript.movingHome = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            bool CursorInRing = false;
                            foreach (Sun _sun in GameControl.SunList) // does mouse point cross any sun
                            {
                                // Gravity cursor is on if the cursor lies inside any sun's ring
                                // distance. The first match ends the search.
                                if (Vector3.Distance(CursorCube.transform.position, _sun.transform.position) < _sun.MyRing.Distance)
                                {
                                    CursorInRing = true;
                                    break;
                                }
                                else
                                    CursorInRing = false;
                            }
                            if (CursorInRing)
                            {
                                MouseMassOn = true;
                                CubeLightLight.range = 2000;
                                CubeLightLight.intensity = 4;
                                CubePartical.maxEmission = 100;
                                // Runs every frame the button is held inside range, not once per
                                // press.
                                CubeHeatWave.Explode();
                            }
                            else
                            {
                                MouseMassOn = false;
                                CubeLightLight.range = 0;
                                CubeLightLight.intensity = 0;
                                CubePartical.maxEmission = 0;
                            }
                        }

                    }
                }
                else
                if (LeftMouseDown && Input.GetKey(KeyCode.Space))
                {

                    // Assigns rather than adds, so it replaces any WASD offset from earlier this
                    // frame. Mouse X 0.5 at y = 3000 gives -200.
                    CameraObjectCameraScript.TargetMovePosition.x = -(Input.GetAxis("Mouse X") * 4 * (CameraObjectCameraScript.transform.position.y / 30));
                    CameraObjectCameraScript.TargetMovePosition.z = -(Input.GetAxis("Mouse Y") * 4 * (CameraObjectCameraScript.transform.position.y / 30));
                    PreviousMouse.x = Input.GetAxis("Mouse X");
                    PreviousMouse.y = Input.GetAxis("Mouse Y");
                }
            }
        }
        else
        {
            DistanceFallOff = GravityDistanceFalloffMax;
            MouseMassOn = false;
            // Only intensity is reset. Range and emission keep their last values until the next
            // held frame.
            CubeLightLight.intensity = 1;
        }


        #endregion
        #region Right Controll and MiddleMouse Click
        if (RightMouseDown)
        {
            bool BodyPicked = false;
            // Only on the press frame: while inspecting it either leaves or moves the inspection;
            // otherwise it picks a body near the cursor.
            if (Input.GetMouseButtonDown(1))
            {
                if (CameraObjectCameraScript.Inspecting)
                {

                    //THIS CAUSES CAMERA TO STOP FOLLOWING
                    if (!Input.GetMouseButtonDown(0))
                    {
                        Debug.Log("!Here");
                        Debug.Log("Object Need Hit" + CameraObjectCameraScript.InspectionGO); //Object that you are looking at
                        Debug.Log("Object Hit" + FireRayReturnGameobjectInspectorMode());//Object you currently hit
                        // Pressing on the inspected object moves home to its x/z and ends
                        // inspection. Pressing elsewhere sets InspectingMoving, which clears when
                        // the right button is released.
                        if (FireRayReturnGameobjectInspectorMode() == CameraObjectCameraScript.InspectionGO)
                        {
                            Debug.Log("Object Hit" + FireRayReturnGameobjectInspectorMode());
                            CameraObjectCameraScript.HomePosition.x = CameraObjectCameraScript.InspectionTarget.x;
                            CameraObjectCameraScript.HomePosition.z = CameraObjectCameraScript.InspectionTarget.z;
                            CameraObjectCameraScript.InspectionGO = null;
                        }
                        else
                        {
                            CameraObjectCameraScript.InspectingMoving = true;
                        }
                    }
                }
                else

                    foreach (Sun _sun in GameControl.SunList)
                    {
                        foreach (Body _body in _sun.bodiesList)
                        {

                            // Skips the body named CursorCube, so the cursor never picks itself.
                            if (_body.name != "CursorCube")
                            {
                                // Pick radius is the body's x scale plus 100; scale 50 means
                                // within 150. Every match calls InspectTarget, so the last one in
                                // list order wins.
                                if (Vector3.Distance(CursorCubeBody.transform.position, _body.transform.position) < (_body.transform.localScale.x + 100))//their radius
                                {
                                    CameraObjectCameraScript.InspectTarget(_body);
                                    BodyPicked = true;
                                }
                            }
                        }
                    }
            }

            // True only on a press frame that picked a body, which skips panning for that frame.
            if (!BodyPicked)
            {
                CameraObjectCameraScript.TargetMovePosition.x = -(Input.GetAxis("Mouse X") * 4 * (CameraObjectCameraScript.transform.position.y / 30));
                CameraObjectCameraScript.TargetMovePosition.z = -(Input.GetAxis("Mouse Y") * 4 * (CameraObjectCameraScript.transform.position.y / 30));
                PreviousMouse.x = Input.GetAxis("Mouse X");
                PreviousMouse.y = Input.GetAxis("Mouse Y");
            }

        }
        else if (CameraObjectCameraScript.InspectingMoving)
        {
            CameraObjectCameraScript.InspectingMoving = false;
        }
        #endregion
        //This resets tick for the idle ticking in camera function so it does not go to cinematic mode when using the mouse.
        if (Input.GetAxis("Mouse X") != 0)
        {
            Idletick = 800f;
        }
        if (Input.GetAxis("Mouse Y") != 0)
        {
            Idletick = 800f;
        }
    }
    public void MakeNewBody()
    {
        // Spawns at the cursor cube, which sits at the origin when the last ray missed.
        Instantiate(body_Prefab, CursorCube.transform.position, Quaternion.identity);
    }
}
