/*
 * Runs the opening tutorial around the sun. On the first frame, and then at set points of an intro
 * clock, it sends big and small messages through the sun's HUD script, lifts the camera and holds
 * the player's idle counter high. Update relies on the Control, camera, Sun and SFX references
 * that Start finds by object name, so Start must run first. The intro ends once its clock passes
 * 11 or Space is held, and a separate pulsing alpha drives the objective text drawn in OnGUI.
 */
using UnityEngine;

public class GameProgression : MonoBehaviour {

    public GameObject ControlGO;
    public Control ControlComponent;

    public GameObject SunGO;
    public Sun SunComponent;

    public GameObject MainCameraGO;
    public CameraScriptWithInspector CameraScript;

    public int stage = 1;

    public string Instruction = string.Empty;

    /// <summary>
    /// _alpha and fadeIn form a loop: FadeText raises alpha toward 1 while fadeIn is set and lowers
    /// it toward 0 otherwise, flipping the flag at each end.
    /// </summary>
    public float _alpha = 1;
    public bool fadeIn;

    Rect FirstObjectiveLabel;
    public GUISkin objectiveTextSkin;

    bool FirstUpdate = true;
    // Use this for initialization
    void Start()
    {
        ControlGO = GameObject.Find("Control");
        ControlComponent = ControlGO.GetComponent("Control") as Control;

        MainCameraGO = GameObject.Find("Main Camera");
        CameraScript = MainCameraGO.GetComponent("CameraScriptWithInspector") as CameraScriptWithInspector;

        SunGO = GameObject.Find("Sun");
        SunComponent = SunGO.GetComponent("Sun") as Sun;

        AS = GameObject.Find("SFX").GetComponent("AudioSource") as AudioSource;


    }

    string OldInstruction = string.Empty;

    // Update is called once per frame
    void Update()
    {
        if (FirstUpdate)
        {
            FirstUpdate = false;
            SunComponent.HUDScript.BigMessage("This is your sun.", 2,true,10.0f);
        }


        if (GameIntro)
        {
            // For the first 2.5 units of the intro clock the camera height follows level time at
            // 2000 units per second, e.g. 4000 after 2 s; while inspecting, the position is left
            // alone.
            if (GameTimeMinusPauses < 2.5f)
            { if (CameraScript.Inspecting == false)
                CameraScript.transform.position = new Vector3(0, Time.timeSinceLevelLoad * 2000, 0);

            }

            if (CameraScript.Inspecting == false && Time.timeScale != 0)
            {
                // The intro clock advances by real time divided by five, so 11 units of
                // GameTimeMinusPauses is roughly 55 seconds; dividing by timeScale undoes slow
                // motion, and the clock stops while inspecting or paused.
                GameTimeMinusPauses +=  Time.deltaTime / Time.timeScale / 5;
            }
            if (GameTimeMinusPauses > 11)
            {
                GameIntro = false;
            }


//I'm only using greater than and smaller than because Equal to caused problems with different frame rates.
            if (GameTimeMinusPauses > 1.00f && GameTimeMinusPauses < 1.05f ) { SunComponent.HUDScript.BigMessage("This is your solar system.", 2, true, 10.0f); SunComponent.HUDScript.SmallMessage("(Press Spacebar to skip.)", 3, true); }
            // Each window is 0.05 units wide, about 0.25 s of unscaled time by the clock above, so
            // the message call repeats on every frame inside it; the last two windows are 0.02
            // wide, about 0.1 s.
            if (GameTimeMinusPauses > 2.50f && GameTimeMinusPauses < 2.55f ) { SunComponent.HUDScript.BigMessage("Hold down left-click to create a gravity well \nand pull in nearby objects..", 1, true, 25.0f); }
            if (GameTimeMinusPauses > 4.70f && GameTimeMinusPauses < 4.75f) { SunComponent.HUDScript.BigMessage("Collide asteroids together to create planets.", 1, true, 18.0f); }
            if (GameTimeMinusPauses > 6.20f && GameTimeMinusPauses < 6.25f) { SunComponent.HUDScript.BigMessage("When a planet is large enough it will \nbecome suitable for life.", 1, true, 15.0f); }
            if (GameTimeMinusPauses > 7.80f && GameTimeMinusPauses < 7.85f ) { SunComponent.HUDScript.BigMessage("Your sun is in its infancy", 1, true, 10.0f); }
            if (GameTimeMinusPauses > 8.80f && GameTimeMinusPauses < 8.85f ) { SunComponent.HUDScript.BigMessage("but nothing lasts forever...", 1, true, 10.0f); }
            if (GameTimeMinusPauses > 9.20f && GameTimeMinusPauses < 9.22f ) { SunComponent.HUDScript.BigMessage("Ctrl + Click to Lock and Unlock Planets Orbits", 3, true, 15.0f); }
            if (GameTimeMinusPauses > 10.20f && GameTimeMinusPauses < 10.22f ) { SunComponent.HUDScript.SmallMessage("Press F10 to Disable HUD", 3, true); }



            //stop the player from idling and changing time scale during the intro
            CameraScript.PlayerControl.Idletick = 800;
        }
        // Space ends the intro at any point, even mid-message; this class sets GameIntro to true
        // only in its initializer, so the clock and remaining messages stop for good.
        if (Input.GetKey(KeyCode.Space))
            GameIntro = false;



        // Counts down 200 per second of scaled time, so the starting 300 runs out after 1.5 s; it
        // stops at or below zero and may end slightly negative.
        if (ObjectiveDisplayTimer > 0)
        {
            ObjectiveDisplayTimer -= (200 * Time.deltaTime);
        }
		
	}
    public int AreaOfInfluenceStage = 1;

    void OnGUI()
    {
        GUI.skin = objectiveTextSkin;
        GUI.Label(FirstObjectiveLabel, Instruction);
        GUI.color = new Color(0.5f, 0.5f, 0.5f, _alpha);
        // One fade step a frame: OnGUI also runs for layout and input events.
        if (Event.current.type == EventType.Repaint)
            FadeText();
    }
    /// <summary>
    /// Mathf.Lerp with t = deltaTime closes that share of the gap each frame; the rise from 0.001
    /// past 0.98 takes near 4 s, and the fall at twice the rate from 0.98 below 0.001 about 3.5 s.
    /// </summary>
    public void FadeText()
    {   //tutorial text
        if (fadeIn == true)
        {
            _alpha = Mathf.Lerp(_alpha, 1f, Time.deltaTime);
            if (_alpha > 0.98f)
            {
                this.fadeIn = false;
            }
        }
        else
        {
            _alpha = Mathf.Lerp(_alpha, 0f, Time.deltaTime * 2);
            if (_alpha < 0.001f)
            {
                this.fadeIn = true;
            }
        }
    }

    public float ObjectiveDisplayTimer = 300;
    public bool GameIntro = true;
    public float GameTimeMinusPauses;
    public int ObjectiveTick;
    public Texture ObjectiveImage;
    public Rect ObjectivePictureRect;
    public Rect ObjectiveRect;
    public AudioSource AS;
    public AudioClip HarpClip;
    public GUISkin CheckpointSkin;
    public Rect CheckpointReachedRect;

}
