/*
 * Draws and runs the in-game heads-up display with Unity's immediate-mode GUI: a bottom bar with
 * home, statistics and screenshot buttons, their pop-up menus, a planet inspection panel, an
 * achievement banner, a solar status strip and the end-of-round score screen. Start finds the
 * audio sources, camera script and player-interaction component by object name. Each frame,
 * LateUpdate counts down the round, sets the time scale, watches for fullscreen changes and scans
 * bodies for the first-life achievement; OnGUI then draws whatever the shared boolean flags
 * select. Opening a menu saves the time scale, pauses time and sets buttonPressed, which stops
 * LateUpdate from overriding the scale until a back or resume button restores it. Every screen
 * rectangle is a fraction of the screen size and is rebuilt by ChangeResolution, while BigMessage
 * and SmallMessage spawn separate objects that show timed messages.
 */
using LitJson;
using System;
using System.Collections;
using UnityEngine;

public class HUD : MonoBehaviour
{
	public int horizRatio = Screen.width / 1920;
	public int vertRatio = Screen.height / 1200;
	/// <summary>
	/// Instantiated when the end-of-round screen is closed: always by the burn button, and by the
	/// keep-playing button only if free mode was not already on.
	/// </summary>
	public GameObject FireHighScoreObject;
	public string FacebookName = "Unsigned Player";
	public string PlayerComment = "No Comment";
	public Rect EnterNameLabel;
	public Rect PlayerCommentLabel;
	/// <summary>
	/// Snapshot of the sun's solar population, taken when either end-of-round button is pressed.
	/// </summary>
	public float PPop;
	/// <summary>
	/// Filled only through AddPopGraphNode, in call order. As a non-generic ArrayList it holds each
	/// Vector2 boxed, so any reader must cast entries back to Vector2.
	/// </summary>
	public ArrayList PopulationGraphArray = new ArrayList();
	/// <summary>
	/// Same component as the private Inspection field; Start fetches both from the object named
	/// Main Camera, and OnGUI reads Inspecting through both.
	/// </summary>
	public CameraScriptWithInspector cameraScript;
	public GUIText guiTextScoreDisplay = null;
	
	//Texture rects separated so width/height attribute can be changed to resize during runtime
	Rect BackgroundRect;
	Rect ScreenRect;
	Rect HouseRect;
	Rect StatRect;
	Rect CamRect;
	Rect MainHudRect;
	Rect HomeMenuRect;
	Rect ObjectiveMenuRect;
	Rect ScreenShotRect;
	Rect ScreenShotTakeRect;
	Rect InspectBackRect;
	Rect InspectBackRect2;
	Rect RotateCameraRect;
	Rect RotateArrowRectLeft;
	Rect RotateArrowRectRight;
	Rect RotateArrowRectUp;
	Rect RotateArrowRectDown;
	Rect ResumeMenuRect;
	Rect ResumeMenuRect2;
	Rect QuitMenuRect;

	//Window rect
	Rect windowRect;
	
	//HUD display textures
	public Texture titleTextLogo;
	public Texture houseLogo;
	public Texture statLogo;
	public Texture camLogo;
	public Texture solarSysBack;
	public Texture screenShotSnapLogo;
	public Texture energyPlanetLogo;
	public Texture energyLifeLogo;
	public Texture energySunLogo;
	public Texture rotateArrowLeftLogo;
	public Texture rotateArrowRightLogo;
	public Texture rotateArrowUpLogo;
	public Texture rotateArrowDownLogo;
	public Texture rotateCameraLogo;
	
	//Seperate skins for seperate GUI sections
	public GUISkin purpleSkin;
	public GUISkin blueSkin;
	public GUISkin redSkin;
	public GUISkin greenSkin;
	public GUISkin yellowSkin;
	public GUISkin mainHudSkin;
	public GUISkin toolTipSkin;
	public GUISkin homeMenuSkin;
	public GUISkin screenShotSkin;
	public GUISkin resumeMenuSkin;
	public GUISkin quitMenuSkin;
	public GUISkin energyLargeSkin;
	public GUISkin energySmallSkin;
	public GUISkin energyPlanetSkin;
	public GUISkin energyLifeSkin;
	public GUISkin energySunSkin;
	public GUISkin StartLifeSkin;
	public GUISkin ScreenShotSkin;
	public GUISkin finalScoreSkin;
	public GUISkin finalScoreText;
	
	//Rects for gui elements and menu buttons
	Rect BackButton;
	Rect OverviewButton;
	Rect PMButton;
	Rect UpdateButton;
	Rect UpgradeButton;
	Rect StatButton;
    
		/// <summary>
		/// Public, so they show in the Inspector, but ChangeResolution overwrites all three from
		/// the screen size on the first LateUpdate.
		/// </summary>
		public Rect TechScoreRect;
		public Rect TechTextRect;
		public Rect SupernovaRect;
		
		//string for displaying to user which planet they are currently inspecting
		public string object1String;
		
		//store old time scale when entering home menu
		private float oldTimeScale;
		
		//fire events for menu buttons
		public bool homeButton;
		/// <summary>
		/// homeButton, objectButton and screenShotButton each mark one open menu. The branch that
		/// opens a menu also sets buttonPressed, so the three bar buttons ignore clicks until that
		/// menu is closed.
		/// </summary>
		public bool objectButton;
		public bool screenShotButton;
		public bool takeScreenShot;
		public bool resumeButton;
		
		//variable used to toggle buttons
		public bool buttonPressed;
		
		//set bools for smooth rect flipping animations
		public bool homeMouseOver;
		public bool statMouseOver;
		
		public Texture Screenshottex;
		public Texture StarMapTexture;
		Rect StarMapPanel;
		
		public Rect InspectionModeActiveRect;
		public GameObject HighScoreObject;
		
		/// <summary>
		/// Taken from a LineRenderer on this same object in Start.
		/// </summary>
		public LineRenderer PopLR;
		
		//Statistics rects
		Rect StatMainRect;
		Rect StatMiddleRect;
		Rect ScreenShotPanel;
		Rect FunFactsRect;
		Rect GraphButton;
		Rect DrakesButton;
		Rect SetiButton;
		Rect CosmicScaleButton;
		Rect StarMapButton;
		Rect CreditsButton;
		Rect ControlsButton;
		
		//Credits rect
		Rect CreditsLabel;
		Rect JalranoButton;
		Rect WelvavelButton;
		Rect TelnovanButton;
		Rect ObdenixButton;
		Rect JalranoEmailLabel;
		Rect WelvavelEmailLabel;
		Rect TelnovanEmailLabel;
		Rect ObdenixEmailLabel;
		Rect JalranoLabel;
		Rect WelvavelLabel;
		Rect TelnovanLabel;
		Rect ObdenixLabel;
		Rect SpecialThanksLabel;
		
		//Drakes Equation rects
		Rect DrakesEquationRect;
		Rect DrakesDescriptionRect;
		Rect Drake1LabelRect;
		Rect Drake2LabelRect;
		Rect Drake3LabelRect;
		Rect Drake4LabelRect;
		Rect Drake5LabelRect;
		Rect Drake6LabelRect;
		Rect Drake7LabelRect;
		Rect Drake8LabelRect;
		
		//Civilization Types rects
		Rect CivTypeTitleLabel;
		Rect CivTypeDescriptionLabel;
		Rect CivType1Label;
		Rect CivType2Label;
		Rect CivType3Label;
		
		//Seti Rects
		Rect SetiTitleLabel;
		Rect SetiTitle2Label;
		Rect SetiDescriptionLabel;
		Rect SetiDescription2Label;
		Rect SetiDescription3Label;
		
		//Achievements rects
		Rect AchievementsRect; 
		Rect Achievement1Button;
		Rect Achievement2Button;
		Rect Achievement3Button;
		Rect Achievement4Button;
		Rect Achievement5Button;
		Rect Achievement6Button;
		Rect Achievement7Button;
		Rect Achievement8Button;
		Rect Achievement9Button;
		Rect Achievement10Button;
		Rect Achievement11Button;
		Rect Achievement12Button;
		Rect Achievement13Button;
		Rect Achievement14Button;
		Rect Achievement15Button;
		Rect Achievement16Button;
		Rect Achievement17Button;
		
		//Achievements accordion title rects
		Rect AchievementTitleRect1;
		Rect AchievementTitleRect2;
		Rect AchievementTitleRect3;
		Rect AchievementTitleRect4;
		Rect AchievementTitleRect5;
		Rect AchievementTitleRect6;
		Rect AchievementTitleRect7;
		Rect AchievementTitleRect8;
		Rect AchievementTitleRect9;
		
		//Achievements images and quote rects
		Rect firstLifeAchRect;
		Rect bigBoomAchRect;
		Rect megaPlanetAchRect;
		Rect colossPlanetAchRect;
		Rect satelliteAchRect;
		public Texture firstLifeLargeImage;
		public Texture bigBoomLargeImage;
		public Texture megaPlanetLargeImage;
		public Texture colossPlanetLargeImage;
		public Texture satellitePlanetLargeImage;
		public Texture TechImage;
		Rect Quote1Rect;
		
		//Overview Rects
		Rect OverviewPanel;
		Rect CivTypeLabel;
		Rect ExistenceLabel;
		Rect eYearsLabel;
		Rect eGameTimeLabel;
		Rect HarboredLifeLabel;
		Rect lYearsLabel;
		Rect lGameTimeLabel;
		Rect lVariationsLabel;
		Rect lTotalPopulationLabel;
		
		Rect StartLifeRect;
		
		Rect NamePlanetPanel;
		Rect NamePlanetText;
		
		//PMButton rects
		Rect PMPanel;
		Rect MassLabel;
		Rect DiameterLabel;
		Rect CircumferenceLabel;
		Rect DistanceLabel;
		Rect RotationLabel;
		Rect OrbitLabel;
		Rect VelocityLabel;
		Rect EscapeVelocityLabel;
		
		//Update Button rects
		Rect UpdatePanelLabel;
		
		//Upgrade button rects
		Rect SatelliteButton;
		
		//BOOLs used to toggle different GUI elements
		public float GameTimerf;
		/// <summary>
		/// The *Clickedb flags pick which inspection or statistics panel OnGUI draws. While an
		/// inspection panel is drawn it clears the other inspection flags, so only one of those
		/// panels stays open.
		/// </summary>
		public bool EnterInspectionb;
		public bool OverviewButtonClickedb;
		public bool PMButtonClickedb;
		public bool UpdateButtonClickedb;
		public bool UpgradeButtonClickedb;
		public bool StatButtonClickedb;
		public bool DrakesButtonClickedb;
		public bool CivTypesButtonClickedb;
		public bool SetiButtonClickedb;
		public bool CosmicScaleButtonClickedb;
		public bool StarMapButtonClickedb;
		public bool CreditsButtonClickedb;
		public bool ControlsButtonClickedb;
		
		/// <summary>
		/// SelectedFunFact picks the left-hand statistics page (1 graph, 2 Drakes Equation, 3
		/// civilization types, 4 SETI, 5 star map, 6 credits, 7 controls) and SelectedAchievment
		/// picks the achievement page. 0 means no page, and every page button sets one of the two
		/// and zeroes the other.
		/// </summary>
		public int SelectedFunFact;
		public int SelectedAchievment;
		
		public bool FirstUpdate=true;
		/// <summary>
		/// Makes LateUpdate call ChangeResolution once. LateUpdate runs before OnGUI within a
		/// frame, so the rects exist before the first draw.
		/// </summary>
		private bool FirstLateUpdate=true;
		private bool LaunchSatb;
		/// <summary>
		/// Sum of scaled deltaTime over every LateUpdate call. The update panel launches a
		/// satellite on any OnGUI pass that sees it between 8.5 and 8.5025.
		/// </summary>
		private float UpdateLauncherf;
		
		public Texture StartLifeTexture;
		public GameObject NebEggPrefab;
		
		//Counter
		public Texture CounterTexture;
		public GUISkin CounterSkin;
		
		//Player Interaction Script
		private CameraScriptWithInspector Inspection; 
		public GameObject InspectionGO; 
		private Body InspectionBody; 
		/// <summary>
		/// Found on the Main Camera object in Start. LateUpdate and OnGUI go through it to reach
		/// the game controller's sun list and free-mode flag, and the sun component's population,
		/// life, death and tech counters.
		/// </summary>
		public PlayerInteraction PlayerControl;
		public GameObject CursorCube;
		
		//Audio Sources and clips
		public AudioSource AS2;
		public AudioClip Ding;
		/// <summary>
		/// Real seconds since startup, rounded to an int and set each LateUpdate. The update panel
		/// compares it with 0 and with the range 55 to 65.
		/// </summary>
		private int UpdateTexti;
		public GUISkin controlsMenuSkin;
		/// <summary>
		/// Found by name in Start. The mute button zeroes its volume, and unmuting restores it from
		/// OldHUDSoundVolume.
		/// </summary>
		public AudioSource HUDSound;
		public AudioClip HUDSoundClip;
		
		//Text Display Objects
		public GameObject BigTextObject;
		/// <summary>
		/// Cloned by SmallMessage, as BigTextObject is by BigMessage. The clone must carry a
		/// SmallTextDisplay or BigTextDisplay component, because the message methods call
		/// Initialize on it.
		/// </summary>
		public GameObject SmallTextObject;
		
		
		//Mute Button Rect
		public Rect MuteRect;
		public float KeyTime;
		
		//Mute Button Textures
		public Texture MuteOnTexture;
		public Texture MuteOffTexture;
		
		//	New audio variables
		public AudioSource BGMusic;
		public AudioSource WindSound;
		
		//	Music on/off and volume variables
		public bool MuteOn;
		/// <summary>
		/// Captured once in Start. Unmuting restores these values, not the volumes that were in
		/// effect when mute was pressed.
		/// </summary>
		public float OldWindVolume;
		public float OldBGMusicVolume;
		public float OldHUDSoundVolume;
		
		//	Achievements-related variables
		public bool FirstPlanet, 
					FirstLife, 
					FirstSatellite, 
					FirstGasGiant, 
					MoonLanding, 
					MaxSizeSun, 
					MegaPlanet, 
					ColossalPlanet, 
					SuperNova, 
					NearMiss,
					HomeRun,
					BigBoom,
					RedDeath;
		
		/// <summary>
		/// The boolean flags above mark achievements already earned. LateUpdate sets FirstLife, and
		/// the statistics menu shows an achievement's picture and quote only while its flag is
		/// true.
		/// </summary>
		public int AchievementTotal = 7;
		public bool AchievementOn;
		/// <summary>
		/// Set to 300 by TriggerAchievement and lowered by OnGUI; the banner closes once it drops
		/// below 0.
		/// </summary>
		private float AchievementTick;
		public Texture AchievementImage;
		public GUISkin AchievementSkin;
		/// <summary>
		/// Counts each TriggerAchievement call that is not skipped because the sun is dying.
		/// </summary>
		public int AchievementCount;
		/// <summary>
		/// These start at zero size and get their real sizes in ChangeResolution.
		/// </summary>
		Rect AchievementRect = new Rect(0,0,0,0), AchievementPictureRect = new Rect(0, 0, 0, 0), AchievementTextRect = new Rect(0, 0, 0, 0);
		public string AchievementText = string.Empty;
		/// <summary>
		/// Seconds left in the round. The first LateUpdate in which time is running replaces 600
		/// with 120 minus level time, so a round lasts 120 seconds of scaled level time. The end
		/// screen opens while the value is strictly between -1 and 1.
		/// </summary>
		public float TimeLeft = 600;
		float TimeLeftMovingSun = 2;
		
		/// <summary>
		/// Toggled by F10 in OnGUI. While it is false, OnGUI skips every HUD element except the
		/// end-of-round check.
		/// </summary>
		public bool HudEnabled=true;
		
		//	Supernova-related rects
		public Rect PopulationTextRect;
		public Rect LifePlanetTextRect;
		public Rect SupernovaTextRect;
		public GUISkin SupernovaSkin;
		
		//	input textures (progress bar, population, supernova thumbnails)
		public Texture2D SunTexture;
		public Rect SunTextureRect;
		
		public Texture2D ExplosionTexture;
		public Rect ExplosionTextureRect;
		
		public Texture2D SunProgressBar;
		public Rect SunProgressBarRect;
		
		public Texture2D PopulationTexture;
		public Texture2D DeathTexture;
		
		public Rect PopulationRect;
		public Rect LifePlanetRect;
		
		//	Star Map Constellation List Rects
		Rect StarMapTitleRect;
		Rect SunRect;
		Rect AlphaCentRect;
		Rect EpsilonIndiRect;
		Rect ProximaUrsaeRect;
		Rect ProximaLeonisRect;
		Rect SiriusRect;
		Rect ProcyonRect;
		Rect ProximaCancriRect;
		Rect ProximaVirginisRect;
		Rect BernardsRect;
		Rect ProximaSagRect;
		Rect ProximaDracRect;
		Rect ProximaHoroRect;
		Rect ProximaCetiRect;
		Rect TAURect;
		Rect YZRect;
		Rect ProximaPiscisRect;
		Rect ProximaAquariiRect;
		Rect ProximaCygniRect;
		Rect ProximaAndromedaeRect;
		
		/// <summary>
		/// Last fullscreen state LateUpdate saw. When it differs from Screen.fullScreen, LateUpdate
		/// rebuilds the rects.
		/// </summary>
		public bool IsFullScreen = false;
		
	// Use this for initialization
	void Start ()
	{
		// Each lookup uses an exact object name. If an object is missing or lacks the component,
		// the chained call throws and the rest of Start does not run.
		HUDSound = GameObject.Find("HudSound").GetComponent<AudioSource>();
		HUDSound.clip = HUDSoundClip;
		BGMusic = GameObject.Find("Control").GetComponent<AudioSource>();
		WindSound = GameObject.Find("WindSFX").GetComponent<AudioSource>();
		MuteRect = new Rect(0f, 0f, Screen.width/25, Screen.height/25);
		// Captured before any muting can happen; these are the volumes the unmute branch in OnGUI
		// puts back.
		OldWindVolume = WindSound.volume;
		OldHUDSoundVolume = HUDSound.volume;
		OldBGMusicVolume = BGMusic.volume;
		cameraScript = GameObject.Find("Main Camera").GetComponent<CameraScriptWithInspector>();
		Inspection = GameObject.Find("Main Camera").GetComponent<CameraScriptWithInspector>();
		PopLR = gameObject.GetComponent<LineRenderer>();
		// PlayerInteraction sits on the same camera object as the camera script.
		PlayerControl = Inspection.gameObject.GetComponent<PlayerInteraction>();
		CursorCube = GameObject.Find("CursorCube");
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		if(KeyTime>0)
		{
			// GameTimerf still holds the real time of the last frame.
			KeyTime-=Time.realtimeSinceStartup - GameTimerf;	
		}
		
		// TimeLeft is recomputed only while time runs. It therefore freezes while a menu or the
		// end screen holds the scale at 0, and keeps the end buttons' -1 until time resumes.
		// timeSinceLevelLoad is scaled, so at a scale of 0.2 the 120 seconds take 600 real
		// seconds.
		if(Time.timeScale!=0)
		{
			TimeLeft = 120 - Time.timeSinceLevelLoad;
			// Moves the sun marker right as the round runs out. At 1920 wide: 1920/15 = 128
			// (integer division), plus 1920, minus 1920/3.25 = 590.8. With TimeLeft 120 it then
			// subtracts 120/600*480 = 96, so x = 1361.2. At TimeLeft 0 it subtracts nothing, so x
			// = 1457.2.
			SunTextureRect.x = Screen.width/15 + Screen.width - Screen.width/3.25f - TimeLeft/600 * (Screen.width*0.25f);
		}
		
		// Holding right Shift with Z, X or C spawns a new top message on every frame the keys stay
		// down.
		if(Input.GetKey(KeyCode.RightShift) && Input.GetKey(KeyCode.Z))
		{
			BigMessage("Rapid Prototyping based on Constant Feedback",1,true,10);
		}
		if(Input.GetKey(KeyCode.RightShift) && Input.GetKey(KeyCode.X))
		{
			BigMessage("Intuitive Controls and Accessible Gameplay",1,true,10);
		}
		if(Input.GetKey(KeyCode.RightShift) && Input.GetKey(KeyCode.C))
		{
			BigMessage("A Complete Game Experience",1,true,10);
		}
		
		//	If resolution is different for full screen, change it
		if(FirstLateUpdate)
		{
			ChangeResolution();
			FirstLateUpdate = false;
		}
		// Rebuilds the rects on every fullscreen change in either direction, because each rect is
		// computed from Screen.width and Screen.height.
		if(IsFullScreen==false && Screen.fullScreen)
		{
			IsFullScreen=true;
			ChangeResolution();
		}
		if(IsFullScreen && !Screen.fullScreen)
		{
			IsFullScreen=false;
			ChangeResolution();
		}
		
		if(Input.GetKey(KeyCode.Escape))
		{
			// Escape closes every menu without restoring the saved time scale. Because
			// buttonPressed is now false, the block below puts the scale back to 0.2 or 0.075 in
			// this same frame.
			buttonPressed = false;
			homeButton = false;
			objectButton = false;
			screenShotButton = false;
		}
		
		//	TimeScale controls
		if(Inspection.Inspecting)
		{
			//	stronger slowing in inspection mode
			if(!buttonPressed)
			{
				// While buttonPressed is true, a menu owns the scale, so neither branch touches
				// it. Otherwise these values are reapplied every frame and replace any scale set
				// elsewhere.
				Time.timeScale = 0.075f;
			}
		}
		else if(!buttonPressed)
		{
			//	5x slowing out of inspection mode
			Time.timeScale = 0.2f;
		}
		
		// Saved after the KeyTime step, so next frame's subtraction covers exactly one frame of
		// real time.
		GameTimerf = Time.realtimeSinceStartup;
		UpdateTexti = 0 + Mathf.RoundToInt(GameTimerf);
		UpdateLauncherf += Time.deltaTime;
		
		//	FindAchievements
		if(!FirstPlanet || !FirstLife)
		{
			// Scans every body of every sun, each frame, until FirstLife becomes true. A body
			// counts only if its name is exactly the default clone name of the generic body prefab
			// and its life stage is above 0, so renamed bodies never trigger it.
			bool LifeExists = false;
			
			foreach(Sun S in PlayerControl.GameControl.SunList)
			{
				foreach(Body B in S.bodiesList)
				{
					if(B.name == "GenericBody_Prefab(Clone)" && !FirstLife && B.MyLife.StageOfDevelopment>0)
					{
						Debug.Log("First Life");
						LifeExists = true;
					}
				}	
			}
			// FirstLife is set even when TriggerAchievement shows nothing because the sun is
			// dying, so this achievement can fire at most once.
			if(LifeExists)
			{
				TriggerAchievement("First Life");
				FirstLife = true;
			}
			
		}
	}
	
	/// <summary>
	/// Appends one point. No limit is kept, so the list grows by one on every call.
	/// </summary>
	public void AddPopGraphNode(Vector2 NewNode)
	{
		PopulationGraphArray.Add(NewNode);
	}
	
	/// <summary>
	/// Unity calls this for each GUI event, several times per frame. Every GUI.Button both draws
	/// its control and reports a click, and a flag changed inside a button branch takes effect
	/// later in the same pass. The HUD part is skipped while HudEnabled is false, but the
	/// end-of-round check at the bottom always runs.
	/// </summary>
	void OnGUI()
	{
		// OnGUI runs several times per frame (layout, repaint, input), and GetKeyDown stays true
		// for the whole frame. Setting KeyTime to 1 and requiring it below 0.95 stops a single F10
		// press from toggling the HUD twice. KeyTime decreases in LateUpdate by real time, so it
		// runs out while time is paused too.
		if(Input.GetKeyDown(KeyCode.F10) && KeyTime<0.95f)
		{
			if(HudEnabled)
			{
				HudEnabled=false;
				KeyTime = 1f;
				// Hiding the HUD shows a reminder in the bottom quarter of the screen; showing it
				// again gives no message.
				SmallMessage("F10 to Re-Enable HUD",3,true);
			}
			else
			{
				KeyTime = 1f;
				HudEnabled = true;
			}
		}
		
		if(HudEnabled)
		{
			//	button to mute audio sources
			if (MuteOn == true)
			{
				// While muted, the MuteOnTexture button is drawn, and clicking it restores the
				// volumes saved in Start.
				if(GUI.Button(MuteRect, MuteOnTexture))
				{
					WindSound.volume = OldWindVolume;
					BGMusic.volume = OldBGMusicVolume;
					HUDSound.volume = OldHUDSoundVolume;
					MuteOn = false;
				}
			}
			else if (GUI.Button(MuteRect, MuteOffTexture))
			{
				// Only wind, music and HUD sound are zeroed; other sources keep playing.
				// TriggerAchievement therefore checks MuteOn itself before playing its ding.
				WindSound.volume = 0;
				BGMusic.volume = 0;
				HUDSound.volume = 0;
				MuteOn = true;
			}
		
			GUI.skin = mainHudSkin;
			// The bar background is drawn first so the icons and buttons drawn after it appear on
			// top.
			GUI.Box(MainHudRect, string.Empty);
		
			GUI.skin = purpleSkin;
			GUI.DrawTexture(HouseRect, houseLogo);
		
			GUI.skin = purpleSkin;
			// The single & evaluates GUI.Button on every pass. The icon therefore stays a live
			// button, and its tooltip still works, while a menu is open or the camera is
			// inspecting; only the click is ignored.
			if(GUI.Button(HouseRect, new GUIContent(string.Empty, "HOME")) & buttonPressed == false & !cameraScript.Inspecting)
			{
				HUDSound.Play();
				if(homeButton == true)
				{
					Time.timeScale = oldTimeScale;
					homeButton=false;
					buttonPressed=false;
				}
				else
				{
					// The scale is saved before pausing; Resume and the close branch put it back.
					oldTimeScale=Time.timeScale;
					Time.timeScale = 0;
					homeButton=true;
					buttonPressed=true;
				}
			}
			if(homeButton == true)
			{
				GUI.skin = homeMenuSkin;
				GUI.Box(HomeMenuRect,"HOME MENU");
				
				GUI.skin = resumeMenuSkin;
				if(GUI.Button(ResumeMenuRect, "Resume"))
				{
					HUDSound.Play();
					Time.timeScale = oldTimeScale;
					homeButton=false;
					buttonPressed=false;
					HUDSound.Play();
				}
				// Restart sits one tenth of the screen height below Resume, for example 120 pixels
				// lower at 1200 high. It loads build index 2; in the web player Quit loads index 0
				// instead of calling Application.Quit.
				if(GUI.Button(new Rect(ResumeMenuRect.left, ResumeMenuRect.top + Screen.height/10, ResumeMenuRect.width, ResumeMenuRect.height), "Restart"))
				{
					HUDSound.Play();
					Application.LoadLevel(2);
				}
				
				GUI.skin = resumeMenuSkin;
				if(GUI.Button(QuitMenuRect, "Quit"))
				{
					HUDSound.Play();
					if(Application.isWebPlayer)
					{
						Application.LoadLevel(0);
					}
					else
					{
						Application.Quit();	
					}
				}
			}
			// GUI.tooltip holds the tooltip of the control under the mouse, here HOME. Drawing it
			// only while the mouse is inside HouseRect keeps the three tooltips from showing at
			// once.
			if(HouseRect.Contains(Event.current.mousePosition))
			{	
				GUI.skin = toolTipSkin;
				GUI.Label(new Rect(Screen.width - (Screen.width/1.86f),Screen.height - (Screen.height/10),Screen.width, Screen.height/20), GUI.tooltip);
			}
			
			GUI.skin = blueSkin;
			GUI.DrawTexture(StatRect, statLogo);
			if(GUI.Button(StatRect, new GUIContent(string.Empty, "STATS")) & buttonPressed == false & cameraScript.Inspecting == false)
			{
				HUDSound.Play();
				if(objectButton == true)
				{
					Time.timeScale = oldTimeScale;
					objectButton = false;
					buttonPressed=false;
					Screen.showCursor = true;
					
					// Closing clears both page selections; opening preselects page 1, the System
					// Graph page.
					SelectedAchievment = 0;
					SelectedFunFact = 0;
				}
				else
				{
					oldTimeScale=Time.timeScale;
					Time.timeScale = 0;
					objectButton = true;
					buttonPressed=true;
					SelectedFunFact = 1;
					Screen.showCursor.Equals(false);
				}
			}
			
			if(objectButton == true)
			{
				// The cursor is turned on again on every pass while the statistics menu is open.
				Screen.showCursor = true;
				//	Statistics menu skin
				GUI.skin = homeMenuSkin;
				GUI.Box(StatMainRect, "STATISTICS");
				GUI.Box(StatMiddleRect, string.Empty);
				GUI.Box(FunFactsRect,"Fun Facts");
				GUI.Box(AchievementsRect,"Achievements");
				
				//	Achievements Buttons
				GUI.skin = resumeMenuSkin;
				// Each achievement button picks its page and clears the fun-fact page. The number
				// set is the case it selects in the switch below.
				if(GUI.Button(Achievement1Button,"First Life!"))
				{
					SelectedAchievment = 1;
					SelectedFunFact = 0;
					HUDSound.Play();
				}
				if(GUI.Button(Achievement2Button,"Big Boom!"))
				{
					SelectedAchievment = 2;
					SelectedFunFact = 0;
					HUDSound.Play();
				}
				if(GUI.Button(Achievement4Button,"Mega Planet!"))
				{
					SelectedAchievment = 4;
					SelectedFunFact = 0;
					HUDSound.Play();
				}
				if(GUI.Button(Achievement7Button,"Colossal Planet!"))
				{
					SelectedAchievment = 7;
					SelectedFunFact = 0;
					HUDSound.Play();
				}
				if(GUI.Button(Achievement8Button,"Red Death!"))
				{
					SelectedAchievment = 8;
					SelectedFunFact = 0;
					HUDSound.Play();
				}
				// A page draws only while its achievement flag is true, so picking an unearned
				// achievement leaves the middle area empty. Cases with no content only set the
				// skin.
				switch(SelectedAchievment)
				{
				case 1:
					if(FirstLife == true)
					{
						GUI.skin = resumeMenuSkin;
						GUI.Label(firstLifeAchRect, firstLifeLargeImage);
						GUI.Label(AchievementTitleRect1,"First Life");
						GUI.Label(Quote1Rect, "�Everything in the Universe is significant on some scales, insignificant on others.� � Joel Primack");
					}
					break;
				case 2:
					if(BigBoom == true)
					{
						GUI.skin = resumeMenuSkin;
						GUI.Label(bigBoomAchRect, bigBoomLargeImage);	
						GUI.Label(AchievementTitleRect1,"Big Boom");
						GUI.Label(Quote1Rect, "�The Earth is just too small and fragile a basket for the human race to keep all its eggs in.� - Robert Heinlein");
					}
					break;
				case 3:
					if(FirstSatellite == true)
					{
						GUI.skin = resumeMenuSkin;
						GUI.Label(satelliteAchRect, satellitePlanetLargeImage);
						GUI.Label(AchievementTitleRect2,"Satellite Launched");
						GUI.Label(Quote1Rect, "�There are about as many bright galaxies in the visible Universe as there are people on Earth, and many more faint galaxies than people.� � Joel Primack");
					}
					break;
				case 4:
					if(MegaPlanet == true)
					{
						GUI.skin = resumeMenuSkin;
						GUI.Label(megaPlanetAchRect, megaPlanetLargeImage);	
						GUI.Label(AchievementTitleRect3,"Mega Planet!");
						GUI.Label(Quote1Rect, "�We shall not cease from exploration and the end of all our exploring will be to arrive where we started and know the place for the first time.� � T.S. Elliot");
					}
					break;
				case 5:
					break;
				case 6:
					GUI.skin = resumeMenuSkin;
					break;
				case 7:
					if(ColossalPlanet == true)
					{
						GUI.skin = resumeMenuSkin;
						GUI.Label(colossPlanetAchRect, colossPlanetLargeImage);	
						GUI.Label(AchievementTitleRect4,"Colossal Planet");
						GUI.Label(Quote1Rect, "�Everything in the Universe is significant on some scales, insignificant on others.� � Joel Primack");
					}
					break;
				case 8:
					if(RedDeath == true)
					{
						GUI.skin = resumeMenuSkin;
						GUI.Label(colossPlanetAchRect, colossPlanetLargeImage);	
						GUI.Label(AchievementTitleRect3,"Red Death");
						GUI.Label(Quote1Rect, "�Imagination will often carry us to worlds that never were. But without it we go nowhere.� - Carl Sagan");
					}
					break;
				case 9:
					GUI.skin = resumeMenuSkin;
					break;
				case 10:
					GUI.skin = resumeMenuSkin;
					break;
				case 11:
					GUI.skin = resumeMenuSkin;
					break;
				case 12:
					GUI.skin = resumeMenuSkin;
					break;
				case 13:
					GUI.skin = resumeMenuSkin;
					break;
				case 14:
					GUI.skin = resumeMenuSkin;
					break;
				case 15:
					GUI.skin = resumeMenuSkin;
					break;
				case 16:
					GUI.skin = resumeMenuSkin;
					break;
				case 17:
					GUI.skin = resumeMenuSkin;
					break;
				case 18:
					GUI.skin = resumeMenuSkin;
					break;
				default:
					break;	
				}
				
				GUI.skin = resumeMenuSkin;
				// The fun-fact buttons mirror the achievement buttons: each picks a page number
				// for the switch below and clears the achievement page.
				if(GUI.Button(GraphButton,"System Graph"))
				{
					SelectedFunFact = 1;
					SelectedAchievment = 0;
					HUDSound.Play();
				}
				if(GUI.Button(DrakesButton,"Drakes Equation"))
				{
					SelectedFunFact = 2;
					SelectedAchievment = 0;
					HUDSound.Play();
				}
				if(GUI.Button(SetiButton,"SETI"))
				{
					SelectedFunFact = 4;
					SelectedAchievment = 0;
					HUDSound.Play();
				}
				if(GUI.Button(CreditsButton,"Credits"))
				{
					SelectedFunFact = 6;
					SelectedAchievment = 0;
					HUDSound.Play();
				}
				if(GUI.Button(ControlsButton,"Controls"))
				{
					SelectedFunFact = 7;
					SelectedAchievment = 0;
					HUDSound.Play();
				}
				switch(SelectedFunFact)
				{
				// Shows the same four rows as the end-of-round screen, but with value labels at
				// width/1.85 instead of width/1.9. At 1920x1200 the first heading box starts at x
				// = 960 - 412.9 = 547.1 and y = 150 + 48 = 198.
				case 1:
					GUI.skin = finalScoreSkin;
					GUI.skin = finalScoreText;
					GUI.Box(new Rect(Screen.width/2 - Screen.width/4.65f, 0 + Screen.height/8 + Screen.height/10*0.4f, Screen.width / 2.25f, Screen.height/20), "Current Population");
					GUI.Box(new Rect(Screen.width/2-(Screen.width/20f), 0+ Screen.height/5.9f, Screen.width/10, Screen.height/10), PopulationTexture);
					GUI.Label(new Rect(Screen.width/1.85f, 0+ Screen.height/4.6f, Screen.width/10, Screen.height/10), string.Empty + PlayerControl.SunComponent.SolarPopulation);
					
					GUI.skin = finalScoreText;
					GUI.Box(new Rect(Screen.width/2 - Screen.width/4.35f, 0 + Screen.height/8 + Screen.height/10*1.5f, Screen.width / 2.25f, Screen.height/20), "Planets with life");
					GUI.Box(new Rect(Screen.width/2-(Screen.width/20f), 0+ Screen.height/3.3f, Screen.width/10, Screen.height/10), StartLifeTexture);
					GUI.Label(new Rect(Screen.width/1.85f, 0+ Screen.height/2.7f, Screen.width/10, Screen.height/10), string.Empty + PlayerControl.SunComponent.LifeCount);
				
					GUI.skin = finalScoreText;
					GUI.Box(new Rect(Screen.width/2 - Screen.width/4.35f, 0 + Screen.height/8 + Screen.height/10*3, Screen.width / 2.25f, Screen.height/20), "People Perished");
					GUI.Box(new Rect(Screen.width/2-(Screen.width/20f), 0+ Screen.height/6.5f + Screen.height/10*3f, Screen.width/10, Screen.height/10), DeathTexture);
					GUI.Label(new Rect(Screen.width/1.85f, 0+ Screen.height/6.5f + Screen.height/10*3.5f, Screen.width/10, Screen.height/10), string.Empty + PlayerControl.SunComponent.DeathToll);

					GUI.skin = finalScoreText;
					GUI.Box(new Rect(Screen.width/2 - Screen.width/4.35f, 0 + Screen.height/8 + Screen.height/10*4.3f, Screen.width / 2.25f, Screen.height/20), "Tech Level");
					GUI.Box(new Rect(Screen.width/2-(Screen.width/20f), 0+ Screen.height/1.7f, Screen.width/10, Screen.height/10), TechImage);
					GUI.Label(new Rect(Screen.width/1.85f, 0+ Screen.height/1.6f, Screen.width/10, Screen.height/10), string.Empty + PlayerControl.SunComponent.SolarTechScore);
				
				break;
				case 2:
					// Cases 2 to 4 draw fixed text into rects built by ChangeResolution. A new
					// label here also needs its rect set there, or it stays at zero size.
					GUI.skin = resumeMenuSkin;
					GUI.Label(DrakesEquationRect, "N = Ns fp Ne Fl Fi Fc FL");
					GUI.Label(DrakesDescriptionRect, "   In 1961 astronomer and astrophysicist Frank Drake devised an equation to estimate the number of detectable life-forms in a single galaxy at any given time. ");
					GUI.Label(Drake1LabelRect, "(Ns) 123.123 trillion = Total number of stars in the Galaxy");
					GUI.Label(Drake2LabelRect, "(Fp) 123.123 trillion = Fraction of stars that contain planets");
					GUI.Label(Drake3LabelRect, "(Ne) 123.123 trillion = Number of habitable planets per star");
					GUI.Label(Drake4LabelRect, "(Fl) 123.123 trillion = Fraction of Ne where leife emergs");
					GUI.Label(Drake5LabelRect, "(Fi) 123.123 trillion = Fraction of Fl where intelligence evolves");
					GUI.Label(Drake6LabelRect, "(Fc) 123.123 trillion = Fraction of Fi capable of interstellar communication");
					GUI.Label(Drake7LabelRect, "(FL) 123.123 trillion = Years a civilization remains detectable");
					GUI.Label(Drake8LabelRect, "(N) 123.123 trillion = Number of civilizations in your galaxy that have the possibility of communicating");
				break;
				case 3:
					GUI.skin = resumeMenuSkin;
					GUI.Label(CivTypeTitleLabel, "Cosmological Classification of Civilizations");
					GUI.Label(CivTypeDescriptionLabel, "In 1964 Astronomer Nikolai Kardashev designed a theoretical scale to measure a civilization�s energy consumption in cosmological terms. This is a simplified version of that scale. \n");
					GUI.Label(CivType1Label, "\nCivilization Type I - A civilization that is able to harness all of the power available on a single planet.");
					GUI.Label(CivType2Label, "\nCivilization Type II - A civilization that is able to harness all of the power available from a single star.");
					GUI.Label(CivType3Label, "\nCivilization Type III - A civilization that is able to harness all of the power available from a single galaxy.");
				break;
				case 4:
					GUI.skin = resumeMenuSkin;
					GUI.Label(SetiTitleLabel, "The SETI Institute");
					GUI.Label(SetiTitle2Label, "Is there really life beyond Earth? The SETI Institute is trying to find out.");
					GUI.Label(SetiDescriptionLabel,"SETI stands for the Search for Extraterrestrial Intelligence, and refers to teh Institute's flagship efforts to use large antennas to pick up radio signals coming from other star systems - signals that would tell us that someone is out there, living on planets perhaps similar to what you'll find in Aurora.");
					GUI.Label(SetiDescription2Label, "The Institute also hunts for biology nearby, in our solar system - simple forms of life we might uncover with our spacecraft.  To find even something as prosaic as pond scum on Mars or a moon of Jupiter would tell us taht biology is not just limited to Earth, but is as cosmically common as kudzu.");
					GUI.Label(SetiDescription3Label, "You can learn more about the work of the SETI Institute at our website, www.seti.org.  \nWe also produce a weekly radio program, available at radio.seti.org. \n Seth Shostak - Senier Astronomer SETI Institute");
				break;
				case 5:
					GUI.skin = homeMenuSkin;
					// The star rects are rebuilt from the current screen size on every pass, not
					// in ChangeResolution. Only the Sun gets a label; hovering any other rect just
					// switches GUI.skin to homeMenuSkin, which affects whatever is drawn next.
					GUI.DrawTexture(StarMapPanel, StarMapTexture);
					GUI.skin = toolTipSkin;
					SunRect = new Rect(Screen.width - Screen.width/1.995f, Screen.height - Screen.height/1.65f, Screen.width/8f, Screen.height/32f);
					GUI.Label(SunRect, "Sun");
					AlphaCentRect = new Rect(Screen.width - Screen.width/1.7f, Screen.height - Screen.height/1.82f, Screen.width/8f, Screen.height/28f);
					if(AlphaCentRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					EpsilonIndiRect = new Rect(Screen.width - Screen.width/2.15f, Screen.height - Screen.height/1.75f, Screen.width/16f, Screen.height/28f);
					if(EpsilonIndiRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaUrsaeRect = new Rect(Screen.width - Screen.width/1.55f, Screen.height - Screen.height/1.64f, Screen.width/16f, Screen.height/28f);
					if(ProximaUrsaeRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaLeonisRect = new Rect(Screen.width - Screen.width/1.58f, Screen.height - Screen.height/1.5f, Screen.width/16f, Screen.height/28f);
					if(ProximaLeonisRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					SiriusRect = new Rect(Screen.width - Screen.width/1.7f, Screen.height - Screen.height/1.32f, Screen.width/20f, Screen.height/28f);
					if(SiriusRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProcyonRect = new Rect(Screen.width - Screen.width/1.58f, Screen.height - Screen.height/1.21f, Screen.width/20f, Screen.height/28f);
					if(ProcyonRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaCancriRect = new Rect(Screen.width - Screen.width/1.43f, Screen.height - Screen.height/1.22f, Screen.width/20f, Screen.height/28f);
					if(ProximaCancriRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaVirginisRect = new Rect(Screen.width - Screen.width/1.43f, Screen.height - Screen.height/1.71f, Screen.width/15f, Screen.height/28f);
					if(ProximaVirginisRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					BernardsRect = new Rect(Screen.width - Screen.width/1.95f, Screen.height - Screen.height/2.13f, Screen.width/15f, Screen.height/28f);
					if(BernardsRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaSagRect = new Rect(Screen.width - Screen.width/1.9f, Screen.height - Screen.height/2.33f, Screen.width/15f, Screen.height/28f);
					if(ProximaSagRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaDracRect = new Rect(Screen.width - Screen.width/2f, Screen.height - Screen.height/2.72f, Screen.width/11f, Screen.height/28f);
					if(ProximaDracRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaHoroRect = new Rect(Screen.width - Screen.width/2.2f, Screen.height - Screen.height/1.32f, Screen.width/11f, Screen.height/28f);
					if(ProximaHoroRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaCetiRect = new Rect(Screen.width - Screen.width/2.45f, Screen.height - Screen.height/1.51f, Screen.width/18f, Screen.height/28f);
					if(ProximaCetiRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					TAURect = new Rect(Screen.width - Screen.width/2.85f, Screen.height - Screen.height/1.48f, Screen.width/18f, Screen.height/28f);
					if(TAURect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					YZRect = new Rect(Screen.width - Screen.width/2.9f, Screen.height - Screen.height/1.59f, Screen.width/18f, Screen.height/28f);
					if(YZRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaPiscisRect = new Rect(Screen.width - Screen.width/2.6f, Screen.height - Screen.height/1.79f, Screen.width/18f, Screen.height/28f);
					if(ProximaPiscisRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaAquariiRect = new Rect(Screen.width - Screen.width/2.65f, Screen.height - Screen.height/2.2f, Screen.width/18f, Screen.height/28f);
					if(ProximaAquariiRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaCygniRect = new Rect(Screen.width - Screen.width/2.6f, Screen.height - Screen.height/2.6f, Screen.width/18f, Screen.height/28f);
					if(ProximaCygniRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
					ProximaAndromedaeRect = new Rect(Screen.width - Screen.width/2.95f, Screen.height - Screen.height/1.81f, Screen.width/18f, Screen.height/10f);
					if(ProximaAndromedaeRect.Contains(Event.current.mousePosition))
					{
						GUI.skin = homeMenuSkin;
					}
				break;
				case 6:
					// Four name lines and four contact lines are drawn as plain labels, with a
					// thanks line below them.
					GUI.skin = resumeMenuSkin;
					GUI.Label(JalranoButton, "Alex Rowan - Project Manager / Art");
					GUI.Label(WelvavelButton, "Sam Ortiz - Art / Audio");
					GUI.Label(TelnovanButton, "Jordan Blake - Programming");
					GUI.Label(ObdenixButton, "Casey Lund - Programming");
					GUI.Label(JalranoEmailLabel, "alex.rowan@mail.example");
					GUI.Label(WelvavelEmailLabel, "sam.ortiz@mail.example");
					GUI.Label(TelnovanEmailLabel, "jordan.blake@mail.example");
					GUI.Label(ObdenixEmailLabel, "casey.lund@mail.example");
					GUI.Label(SpecialThanksLabel, "Special thanks to Morgan Hale, Robin Vance, and all of our mentors.");
				break;
				case 7:
					GUI.skin = controlsMenuSkin;
					// Row y values drop by half of height/8.9 per line; at 1200 high one step is
					// about 67 pixels, and the two-line camera row takes a double step. The title
					// sits at 1200 - 134.8*7.5 = 188.8.
					GUI.Label(new Rect(Screen.width/2.7f, Screen.height - (Screen.height/8.9f*7.5f), Screen.width, Screen.height/20f), "                              CONTROLS");
					GUI.Box(new Rect(Screen.width - (Screen.width/1.37f), Screen.height - (Screen.height/8.9f*7), Screen.width, Screen.height/20f), "Gravity Well: Left Click (Hold Down to increase strength)");
					GUI.Box(new Rect(Screen.width - (Screen.width/1.37f), Screen.height - (Screen.height/8.9f*6.5f), Screen.width, Screen.height/20f), "Enter Inspection Mode: Right Click or Double Left Click on Planet");
					GUI.Box(new Rect(Screen.width - (Screen.width/1.37f), Screen.height - (Screen.height/8.9f*6),Screen.width, Screen.height/20f), "Lock/Unlock Orbit: Ctrl + Left Click");
					GUI.Box(new Rect(Screen.width - (Screen.width/1.37f), Screen.height - (Screen.height/8.9f*5.5f), Screen.width, Screen.height/10f), "Move camera: Right Click and Drag || \n                      Hold Spacebar and Left Click Drag ||\n                      W,A,S,D");
					GUI.Box(new Rect(Screen.width - (Screen.width/1.37f), Screen.height - (Screen.height/8.9f*4.5f),Screen.width, Screen.height/20f), "Zoom In and Out: Scroll Wheel || Q,E");
					GUI.Box(new Rect(Screen.width - (Screen.width/1.37f), Screen.height - (Screen.height/8.9f*4),  Screen.width, Screen.height/20f), "Perormance Quality: Plus/Minus (+, -)");
					GUI.Box(new Rect(Screen.width - (Screen.width/1.37f), Screen.height - (Screen.height/8.9f*3.5f),Screen.width, Screen.height/20f), "Disable/Enable HUD: F10");
				break;
				default:
				break;
				}
				
				GUI.skin = resumeMenuSkin;
				// Closes the statistics menu, restores the saved scale and clears both page
				// selections. It also clears screenShotButton.
				if(GUI.Button(InspectBackRect2, solarSysBack))
				{
					HUDSound.Play();
					Time.timeScale = oldTimeScale;
					screenShotButton=false;
					objectButton = false;
					buttonPressed = false;
					
					SelectedAchievment = 0;
					SelectedFunFact = 0;
				}
			}
		
			if(StatRect.Contains(Event.current.mousePosition))
			{
				GUI.skin = toolTipSkin;
				GUI.Label(new Rect(Screen.width - (Screen.width/1.955f), Screen.height - (Screen.height/10),Screen.width, Screen.height/20), GUI.tooltip);
			}
		
			GUI.skin = greenSkin;
			GUI.DrawTexture(CamRect, camLogo);
			if(GUI.Button(CamRect, new GUIContent(string.Empty, "SCREEN SHOT")) & buttonPressed == false & cameraScript.Inspecting == false)
			{
				HUDSound.Play();
				// Clears the camera's inspection target each time the camera button click is
				// accepted, whether the menu is opening or closing.
				cameraScript.InspectionGO = null;
				
				if(screenShotButton == true)
				{
					Time.timeScale = oldTimeScale;
					screenShotButton=false;
					buttonPressed=false;
				}
				else
				{
					oldTimeScale=Time.timeScale;
					Time.timeScale = 0;
					screenShotButton=true;
					buttonPressed=true;
				}
			}
			if(screenShotButton == true)
			{	
				GUI.skin = screenShotSkin;
				GUI.Box(ScreenShotRect, string.Empty);
				GUI.skin = resumeMenuSkin;
				if(GUI.Button(ScreenShotTakeRect, screenShotSnapLogo))
				{
					// Writes a PNG with one fixed file name. The menu stays open and time stays
					// paused after the capture.
					Application.CaptureScreenshot("Aurora Game Screenshot.png");
				}
				GUI.skin = resumeMenuSkin;
				if(GUI.Button(InspectBackRect, solarSysBack))
				{
					HUDSound.Play();
					Time.timeScale = oldTimeScale;
					screenShotButton=false;
					buttonPressed = false;
				}
			}
			if(CamRect.Contains(Event.current.mousePosition))
			{
				GUI.skin = toolTipSkin;
				GUI.Label(new Rect(Screen.width - (Screen.width/2.02f), Screen.height - (Screen.height/10),Screen.width, Screen.height/20), GUI.tooltip);
			}
			
			//	if inspecting
			if(Inspection.Inspecting)
			{
				//	set body equal to planets
				try
				{
					// GetComponent by name returns a Component, and as turns it into null if it is
					// not a Body. The catch swallows any exception, for instance when there is no
					// target, and then InspectionBody keeps the body from an earlier pass.
					InspectionBody = (PlayerControl.CameraObjectCameraScript.InspectionGO.GetComponent("Body")) as Body;
				}
				catch
				{
				}
				
				//	inspectmenu skin
				GUI.skin = homeMenuSkin;
				if(GUI.Button(OverviewButton, "Overview"))
				{
					HUDSound.Play();
					// Toggles the overview. While it is open, the overview block clears the other
					// three panel flags on every pass.
					if(OverviewButtonClickedb==true){OverviewButtonClickedb=false;}else{OverviewButtonClickedb=true;}
				}
				GUI.skin = homeMenuSkin;
			
				if(OverviewButtonClickedb==true)
				{
					GUI.Box(OverviewPanel, "OVERVIEW");
					GUI.Box(NamePlanetPanel, "Name your Planet");
					GUI.Label(MassLabel, "Mass: " + InspectionBody.Mass + " Sextillion kg");
					GUI.Label(CivTypeLabel, "Civilization Type: " + InspectionBody.MyLife.StageOfDevelopment);
					GUI.Label(ExistenceLabel, "Existence");
					GUI.Label(eYearsLabel, "Years: " + InspectionBody.YearsExisted);
					GUI.Label(eGameTimeLabel, "Game Time: " + Mathf.RoundToInt(GameTimerf));
					GUI.Label(HarboredLifeLabel, "Harbored Life");
					if(InspectionBody.MyLife.StageOfDevelopment > 0)
					{
						GUI.Label(lYearsLabel, "Years: " + InspectionBody.MyLife.AgeYears);
						// Seconds of level time since the body was created, multiplied by 5. For
						// example, a body created at 30 seconds shows 60 when level time reaches
						// 42.
						GUI.Label(lGameTimeLabel, "Game Time: " + Mathf.RoundToInt((Time.timeSinceLevelLoad - InspectionBody.TimeOfCreation)*5));
					}
					// Above 0 years the count is (AgeYears + 1) * 6, so 2 years shows 18. At 0 or
					// below, the raw age is shown.
					if(InspectionBody.MyLife.AgeYears > 0)
					{
						GUI.Label(lVariationsLabel, "Life Form Variations: " + (InspectionBody.MyLife.AgeYears+1)*6);
					}
					else
					{
						GUI.Label(lVariationsLabel, "Life Form Variations: " + (InspectionBody.MyLife.AgeYears));
					}
					
					GUI.Label(lTotalPopulationLabel, "Total Population: " + PlayerControl.SunComponent.SolarPopulation);
					// TextField returns the edited text on every pass, so the body's UserName
					// updates as the player types.
					InspectionBody.UserName = GUI.TextField(NamePlanetText,InspectionBody.UserName);
					// GetKeyDown stays true for the whole frame while OnGUI runs once per event.
					// Requiring the Repaint event limits each Enter press to one message.
					if(Input.GetKeyDown(KeyCode.Return) && Event.current.type == EventType.Repaint)
					{
						BigMessage(InspectionBody.UserName,1,true,10);
					}
											
					PMButtonClickedb = false;
					UpdateButtonClickedb = false;
					UpgradeButtonClickedb = false;
				}
				
				// The Start Life button appears only for bodies that allow life and have not
				// spawned it yet. Clicking sets stage 1, which hides the button and lets the
				// LateUpdate scan count the body for First Life.
				if(InspectionBody.SpawnLife == false && InspectionBody.LifeAllowed)
				{
					GUI.skin = StartLifeSkin;
					if(GUI.Button(StartLifeRect, StartLifeTexture))
					{
						HUDSound.Play();
						InspectionBody.SpawnLife = true;
						InspectionBody.MyLife.StageOfDevelopment = 1;
					}
				}
				
				GUI.skin = homeMenuSkin;
				if(GUI.Button(PMButton, "Planetary Measurements"))
				{
					HUDSound.Play();
					// Clicking this while the overview is open sets PMButtonClickedb after the
					// overview block has already run. The measurement block below then clears the
					// overview flag, so the panels swap within one pass.
					if(PMButtonClickedb==true){PMButtonClickedb=false;}else{PMButtonClickedb=true;}
				}
				if(PMButtonClickedb==true)
				{
					GUI.skin = homeMenuSkin;
					GUI.Box(PMPanel, "PLANETARY MEASUREMENTS");
					GUI.Label(DiameterLabel, "Diameter: " + Mathf.Round(InspectionBody.transform.localScale.x));
					// The circumference is the x scale times 3.14, rounded; a scale of 10 shows
					// 31.
					GUI.Label(CircumferenceLabel, "Circumference: " + Mathf.Round(InspectionBody.transform.localScale.x * 3.14f));
					GUI.Label(DistanceLabel, "Distance from Sun: " + Mathf.Round(Vector3.Distance(InspectionBody.transform.position, PlayerControl.SunComponent.transform.position)));
					// Adds the absolute x and z velocities, divides by 7.2 and by the mass, then
					// rounds. For example, x = 36, z = 0 and mass 1 gives 5.
					GUI.Label(VelocityLabel, "Orbital Velocity:" + Mathf.RoundToInt((Mathf.Abs(InspectionBody.Velocity.x)+Mathf.Abs(InspectionBody.Velocity.z))/7.2f/InspectionBody.Mass) + " Kilometers/second");
					
					OverviewButtonClickedb = false;
					UpdateButtonClickedb = false;
					UpgradeButtonClickedb = false;
				}
				GUI.skin = resumeMenuSkin;
				if(UpdateButtonClickedb==true)
				{
					OverviewButtonClickedb = false;
					PMButtonClickedb = false;
					UpgradeButtonClickedb = false;
					
					// All these buttons share one rect, and their return values are ignored, so
					// they act as labels. Later ones are drawn over earlier ones, so the fixed
					// satellite line, or the 55 to 65 second line when its check passes, ends up
					// on top.
					if(UpdateTexti == 0){GUI.Button(UpdatePanelLabel, "UpdatePanel");}
					if(InspectionBody.MyLife.StageOfDevelopment == 1){GUI.Button(UpdatePanelLabel, "Intelligent life has evolved.");}
					if(InspectionBody.MyLife.StageOfDevelopment == 2){GUI.Button(UpdatePanelLabel, "Language(s) have developed.");}
					if(InspectionBody.MyLife.StageOfDevelopment == 3){GUI.Button(UpdatePanelLabel, "Life-forms have named the stars in the sky viewable from the surface of their planet.");}
					if(InspectionBody.MyLife.StageOfDevelopment == 4){GUI.Button(UpdatePanelLabel, "Life-forms have developed a global communication system.");}
					GUI.Button(UpdatePanelLabel, "First satellite has been launched.");
					// The window is only 0.0025 seconds of accumulated scaled time. A satellite
					// spawns on any OnGUI pass that happens to see the counter inside it.
					if(UpdateLauncherf >= 8.5 && UpdateLauncherf <= 8.5025)
					{
						GameObject SatelliteInstance;
						SatelliteInstance = (GameObject)(Instantiate(InspectionBody.SatellitePrefab,InspectionBody.transform.position,Quaternion.identity));
						ShipScript Satelliteship = (ShipScript)(SatelliteInstance.GetComponent("ShipScript"));
						Satelliteship.OrbitingBody = InspectionBody;
						Satelliteship.transform.parent = InspectionBody.transform;
						LaunchSatb = false;}
					// Measured against real seconds since startup, not against level time.
					if(UpdateTexti >= 55 && UpdateTexti <= 65)
					{
						GUI.Button(UpdatePanelLabel, "First satellite to fully orbit the planet.");
					}

				}
				GUI.skin = resumeMenuSkin;
				if(UpgradeButtonClickedb==true)
				{
					OverviewButtonClickedb = false;
					PMButtonClickedb = false;
					UpdateButtonClickedb = false;
					
					// Each click spawns another satellite at the planet's position. It is parented
					// to the planet so it moves with it, and told which body it orbits.
					if(GUI.Button(SatelliteButton, "Launch Satellite"))
					{
						HUDSound.Play();
						GameObject SatelliteInstance;
						SatelliteInstance = (GameObject)(Instantiate(InspectionBody.SatellitePrefab,InspectionBody.transform.position,Quaternion.identity));
						ShipScript Satelliteship = (ShipScript)(SatelliteInstance.GetComponent("ShipScript"));
						Satelliteship.OrbitingBody = InspectionBody;
						Satelliteship.transform.parent = InspectionBody.transform;
					}
				}
			}	
			// Saved so the banner's skin can be restored once the banner is drawn.
			GUISkin SavedSkin=GUI.skin;
			if(AchievementOn)
			{
				GUI.skin = AchievementSkin;
				GUI.Box(AchievementRect, "ACHIEVEMENT");
				GUI.DrawTexture(AchievementPictureRect, AchievementImage);
				GUI.Label(AchievementTextRect, AchievementText);
				// The tick drops once a frame, on the repaint event, and uses scaled deltaTime.
				// With a start of 300 and a rate of 100 per second, the banner lasts 3 scaled
				// seconds. While time is paused it never counts down.
				if(Event.current.type == EventType.Repaint)
					AchievementTick-=100*Time.deltaTime;
				if(AchievementTick < 0)
				{
					AchievementOn = false;
				}
				GUI.skin=SavedSkin;
			}
			
			if(!cameraScript.Inspecting)
			{
				//	SolarPanel
				{
					GUI.skin = SupernovaSkin;
					
					// The status strip shows only outside inspection, using rects from
					// ChangeResolution.
					GUI.DrawTexture(PopulationRect, PopulationTexture, ScaleMode.StretchToFill, true);
					GUI.DrawTexture(TechScoreRect, TechImage);
					GUI.DrawTexture(LifePlanetRect, StartLifeTexture);
					GUI.DrawTexture(SupernovaRect, bigBoomLargeImage);
					
					// Dividing by the time scale turns the remaining game seconds into real
					// seconds at the current speed. For example, 120 / 0.2 = 600 and 120 / 0.075 =
					// 1600. While a menu pauses time, the usual 0.2 is used.
					GUI.Label(SupernovaTextRect, string.Empty + Mathf.Round(TimeLeft/(Time.timeScale == 0 ? 0.2f : Time.timeScale)));
					// Shows the population against the sun's current milestone, for example "340 /
					// 500".
					GUI.Label(PopulationTextRect, PlayerControl.SunComponent.SolarPopulation + " / " + PlayerControl.SunComponent.CurrentMilestone);
					GUI.Label(LifePlanetTextRect, string.Empty + PlayerControl.SunComponent.LifeCount);
					GUI.Label(TechTextRect, string.Empty + PlayerControl.SunComponent.SolarTechScore);
				}
			}
				
			//	Cheat to kill the sun	
			if(Input.GetKeyDown(KeyCode.RightAlt))
			{
				// Since OnGUI runs after LateUpdate, the 0 reaches the end-of-round check below in
				// the same pass. That check pauses time, so LateUpdate stops recomputing TimeLeft
				// and the end screen stays up.
				TimeLeft=0;
			}
			if(Input.GetKeyDown(KeyCode.RightControl))
			{
				// Right Ctrl turns on cinematic mode both on the player control and on the
				// camera's cinematic component.
				PlayerControl.CinematicMode=true;
				PlayerControl.CameraObjectCameraScript.MyCinematicMode.CinematicOn = true;
			}
		}
			// The end-of-round screen opens only while TimeLeft is strictly between -1 and 1, and
			// only outside free mode, whether the HUD is shown or not. Both end buttons set
			// TimeLeft to -1, but once time runs again LateUpdate recomputes it; after the burn
			// the sun is dying, so the message is not sent again.
			if(TimeLeft > -1 && TimeLeft < 1 && PlayerControl.GameControl.FreeMode == false)
			{
				// Only in a frame in which game time passed: the first, before the panel pauses it.
				if(Time.deltaTime != 0 && !PlayerControl.SunComponent.Dying)
				{
					// Forcing the HUD back on restores the bar if F10 had hidden it when the round
					// ended.
					HudEnabled = true;
					BigMessage("The Sun is about to go SuperNova!",1,false,10);
				}
				if(!PlayerControl.SunComponent.Dying)
				{
					GUI.skin = finalScoreSkin;
					// The pause is reapplied on every pass, because LateUpdate sets the scale back
					// to 0.2 or 0.075 each frame while buttonPressed is false. LateUpdate tests
					// the scale before changing it, so TimeLeft stays frozen.
					Time.timeScale = 0;
					
					//	same rects, but with backgrounds
					GUI.Box(new Rect(Screen.width /2 - Screen.width/3, 0+ Screen.height/7, Screen.width/1.5f, Screen.height/2 + Screen.height/8f), string.Empty);
					GUI.Box(new Rect(Screen.width /2 - Screen.width/3, 0+ Screen.height/7, Screen.width/1.5f, Screen.height/2 + Screen.height/8f), string.Empty);
					
					GUI.skin = finalScoreText;
					
					GUI.Box(new Rect(Screen.width/2 - Screen.width/4.35f, 0 + Screen.height/8 + Screen.height/10*0.4f, Screen.width / 2.25f, Screen.height/20), "Current Population");
					GUI.Box(new Rect(Screen.width/2-(Screen.width/20f), 0+ Screen.height/5.9f, Screen.width/10, Screen.height/10), PopulationTexture);
					GUI.Label(new Rect(Screen.width/1.9f, 0+ Screen.height/4.6f, Screen.width/10, Screen.height/10), string.Empty + PlayerControl.SunComponent.SolarPopulation);
					
					GUI.skin = finalScoreText;
					GUI.Box(new Rect(Screen.width/2 - Screen.width/4.35f, 0 + Screen.height/8 + Screen.height/10*1.5f, Screen.width / 2.25f, Screen.height/20), "Planets with life");
					GUI.Box(new Rect(Screen.width/2-(Screen.width/20f), 0+ Screen.height/3.3f, Screen.width/10, Screen.height/10), StartLifeTexture);
					GUI.Label(new Rect(Screen.width/1.9f, 0+ Screen.height/2.7f, Screen.width/10, Screen.height/10), string.Empty + PlayerControl.SunComponent.LifeCount);
				
					GUI.skin = finalScoreText;
					GUI.Box(new Rect(Screen.width/2 - Screen.width/4.35f, 0 + Screen.height/8 + Screen.height/10*3, Screen.width / 2.25f, Screen.height/20), "People Perished");
					GUI.Box(new Rect(Screen.width/2-(Screen.width/20f), 0+ Screen.height/6.5f + Screen.height/10*3f, Screen.width/10, Screen.height/10), DeathTexture);
					GUI.Label(new Rect(Screen.width/1.9f, 0+ Screen.height/6.5f + Screen.height/10*3.5f, Screen.width/10, Screen.height/10), string.Empty + PlayerControl.SunComponent.DeathToll);

					GUI.skin = finalScoreText;
					GUI.Box(new Rect(Screen.width/2 - Screen.width/4.35f, 0 + Screen.height/8 + Screen.height/10*4.3f, Screen.width / 2.25f, Screen.height/20), "Tech Level");
					GUI.Box(new Rect(Screen.width/2-(Screen.width/20f), 0+ Screen.height/1.7f, Screen.width/10, Screen.height/10), TechImage);
					GUI.Label(new Rect(Screen.width/1.9f, 0+ Screen.height/1.6f, Screen.width/10, Screen.height/10), string.Empty + PlayerControl.SunComponent.SolarTechScore);
					
					GUI.skin = finalScoreText;
					// The question and the two buttons below it sit under the four score rows.
					GUI.Box(new Rect(Screen.width /2 - Screen.width/3.4f, 0+ Screen.height/8 + Screen.height/10*5.65f, Screen.width/1.5f, Screen.height/20), "Would you like to keep playing in freemode or start from scratch?");
				
					GUI.skin = resumeMenuSkin;
					if(GUI.Button(new Rect(Screen.width /2 - Screen.width/4.5f, 0+ Screen.height/8 + Screen.height/10*5.9f, Screen.width/4, Screen.height/20), "Keep Playing in Freemode"))
					{
						// Resumes at the normal 0.2 scale and moves TimeLeft out of the trigger
						// range. Setting FreeMode makes the outer check fail from now on, so the
						// screen never reopens even when the recomputed TimeLeft passes through
						// the range again.
						Time.timeScale = 0.2f;
						TimeLeft = -1f;
	 					PPop = PlayerControl.SunComponent.SolarPopulation;
						if(PlayerControl.GameControl.FreeMode == false)
						{
							Instantiate(FireHighScoreObject);
						}
						PlayerControl.GameControl.FreeMode = true;
					}	
					
					// GUI.Button is evaluated before the &&, so the button is still drawn; only
					// its click is ignored once the sun is dying.
					if(GUI.Button(new Rect(Screen.width /2 - Screen.width/4.5f + Screen.width/4, 0+ Screen.height/8 + Screen.height/10*5.9f, Screen.width/4, Screen.height/20), "Say Goodbye...Watch it burn") && PlayerControl.SunComponent.Dying == false)
					{
						PlayerControl.SunComponent.CallSupernova();
						Time.timeScale = 0.2f;	
						TimeLeft = -1f;
						PPop = PlayerControl.SunComponent.SolarPopulation;
						Instantiate(FireHighScoreObject);
					}
				}
			}
	}
	
	/// <summary>
	/// Does nothing at all while the sun is dying, not even counting. Otherwise it starts the
	/// banner countdown, plays the ding and shows the text as a middle message.
	/// </summary>
	public void TriggerAchievement(string AchievementTEXT)
	{
		if(!PlayerControl.SunComponent.Dying)
		{
			AchievementTick = 300;
			AchievementText = AchievementTEXT;
			AchievementOn = true;
			// SFX is looked up by name on every call. The ding is skipped while muted because the
			// mute button does not change this source.
			AS2 = GameObject.Find ("SFX").GetComponent<AudioSource>();
			AS2.clip = Ding;
			if (MuteOn == false)
			{
				AS2.Play();
			}
			AchievementCount++;
			BigMessage(AchievementText,2,true,10);
		}
	}
	
	/// <summary>
	/// Rebuilds the stored rects from the live screen size. LateUpdate calls it on its first run
	/// and on every fullscreen switch. A rect that OnGUI uses but this method never assigns stays
	/// at zero size. A division by an int literal, such as Screen.width / 38, is integer division
	/// and drops the fraction, while a division by a float literal keeps it.
	/// </summary>
	public void ChangeResolution()
	{	
		PopulationRect = new Rect(Screen.width - Screen.width/1.1f, Screen.height - Screen.height/15f, Screen.width/38, Screen.height/20);
		TechScoreRect = new Rect(Screen.width - Screen.width/1.4f, Screen.height - Screen.height/15f, Screen.width/38, Screen.height/20);
		LifePlanetRect = new Rect(Screen.width - Screen.width/3f, Screen.height - Screen.height/15f, Screen.width/30, Screen.height/20);
		TechTextRect = new Rect(Screen.width - Screen.width/1.455f, Screen.height - Screen.height/19f, Screen.width/2, Screen.height/4);
		LifePlanetTextRect = new Rect(Screen.width - Screen.width/3.33f, Screen.height - Screen.height/19f, Screen.width/2, Screen.height/4);
		SupernovaTextRect = new Rect(Screen.width - Screen.width/6.65f, Screen.height - Screen.height/19f, Screen.width/2, Screen.height/4);
		SupernovaRect = new Rect(Screen.width - Screen.width/5.3f, Screen.height - Screen.height/15f, Screen.width/30, Screen.height/20);
		SunProgressBarRect = new Rect(Screen.width - Screen.width/3.4f, Screen.height - Screen.height/17f, Screen.width/6, Screen.height/22);
		ExplosionTextureRect = new Rect(Screen.width - Screen.width/7f, Screen.height - Screen.height/15f, Screen.width/38, Screen.height/20);
		// Only y, width and height last here; LateUpdate overwrites x on every frame in which time
		// runs.
		SunTextureRect = new Rect(Screen.width - Screen.width/3.25f, Screen.height - Screen.height/15f, Screen.width/38, Screen.height/20);
		PopulationTextRect = new Rect(Screen.width - Screen.width/1.13f, Screen.height - Screen.height/19f, Screen.width/2, Screen.height/4);
		
		// Puts the banner near the top-left corner. At 1920x1200 it starts at x = 1920 - 1901.0 =
		// 19.0 and y = 1200 - 1176.5 = 23.5.
		AchievementRect = new Rect(Screen.width - Screen.width / 1.01f, Screen.height - Screen.height/1.02f, Screen.width/5, Screen.height/13);
		AchievementPictureRect = new Rect(Screen.width - Screen.width / 1.02f, Screen.height - Screen.height/1.035f, Screen.width / 38, Screen.height/20);
		AchievementTextRect = new Rect(Screen.width - Screen.width / 1.01f, Screen.height - Screen.height/1.025f, Screen.width/5, Screen.height/13);
		// At 1920x1200 the three bar icons start at x 882.2, 935.4 and 988.0, each 50 pixels wide
		// (1920/38 as an int) and 60 high, at y = 1200 - 75 = 1125.
		HouseRect = new Rect(Screen.width - Screen.width/1.85f, Screen.height - Screen.height/16, Screen.width / 38, Screen.height/20);
		StatRect = new Rect(Screen.width - Screen.width/1.95f, Screen.height - Screen.height/16, Screen.width / 38, Screen.height/20);
		CamRect = new Rect(Screen.width - Screen.width/2.06f, Screen.height - Screen.height/16, Screen.width / 38, Screen.height/20);
		MainHudRect = new Rect(Screen.width - Screen.width/1f, Screen.height - Screen.height/13, Screen.width, Screen.height/12);
		HomeMenuRect = new Rect(Screen.width - Screen.width/1.57f, Screen.height - Screen.height/1.1f, Screen.width/4, Screen.height/4);
		ObjectiveMenuRect = new Rect(Screen.width - Screen.width/1.57f, Screen.height - Screen.height/1.1f, Screen.width/4, Screen.height/1.5f);
		ScreenShotRect = new Rect(Screen.width - Screen.width/1.01f, Screen.height - Screen.height/1.03f, Screen.width/1.02f, Screen.height/1.15f);
		ScreenShotTakeRect = new Rect((Screen.width / 2) - (Screen.width/25),Screen.height - Screen.height/3.7f, Screen.width/13, Screen.height/13);
		RotateArrowRectLeft = new Rect(Screen.width - Screen.width/9, Screen.height - Screen.height/4.5f, Screen.width/38, Screen.height/20);
		RotateCameraRect = new Rect(Screen.width - Screen.width/12.3f, Screen.height - Screen.height/4.5f, Screen.width/38, Screen.height/20);
		RotateArrowRectRight = new Rect(Screen.width - Screen.width/19f, Screen.height - Screen.height/4.5f, Screen.width/38, Screen.height/20);
		RotateArrowRectUp = new Rect(Screen.width - Screen.width/12.5f, Screen.height - Screen.height/6f, Screen.width/38, Screen.height/20);
		RotateArrowRectDown = new Rect(Screen.width - Screen.width/12.5f, Screen.height - Screen.height/3.6f, Screen.width/38, Screen.height/20);
		InspectBackRect = new Rect((Screen.width/2) - (Screen.width/25),Screen.height - Screen.height/5.3f, Screen.width/13, Screen.height/13);
		InspectBackRect2 = new Rect((Screen.width/2) - (Screen.width/25),Screen.height - Screen.height/3.7f, Screen.width/13, Screen.height/13);
		ResumeMenuRect = new Rect(Screen.width - Screen.width/1.75f, Screen.height - Screen.height/1.23f, Screen.width/8, Screen.height/30);
		ResumeMenuRect2 = new Rect(Screen.width - Screen.width/1.82f, Screen.height - Screen.height/4.7f, Screen.width/8, Screen.height/30);
		QuitMenuRect = new Rect(Screen.width - Screen.width/1.75f, Screen.height - Screen.height/1.3f, Screen.width/8, Screen.height/30);
		
		StatButton = new Rect(Screen.width - Screen.width/2f, Screen.height - Screen.height/24, Screen.width/25.2f, Screen.height/20);
		StatMainRect = new Rect(Screen.width - Screen.width/1.04f, Screen.height - Screen.height/1.1f, Screen.width/1.1f, Screen.height/1.3f);
		StarMapPanel = new Rect(Screen.width - Screen.width/1.435f, Screen.height - Screen.height/1.18f, Screen.width/2.5f, Screen.height/1.9f);
		StatMiddleRect = new Rect(Screen.width - Screen.width/1.36f, Screen.height - Screen.height/1.16f, Screen.width/2.2f, Screen.height/1.8f);
		FunFactsRect = new Rect(Screen.width - Screen.width/1.06f, Screen.height - Screen.height/1.16f, Screen.width/5, Screen.height/1.5f);
		// Page buttons go down the left column in steps of height/16; at 1200 high that is 75
		// pixels, starting at y = 1200 - 975 = 225. Credits uses 4.5 steps and Controls 5.5 steps,
		// which puts Controls (y 787.5) above Credits (y 862.5).
		GraphButton = new Rect(Screen.width - Screen.width/1.08f, Screen.height - Screen.height/16f*13, Screen.width/6f, Screen.height/20f);
		DrakesButton = new Rect(Screen.width - Screen.width/1.08f, Screen.height - Screen.height/16f*12, Screen.width/6f, Screen.height/20f);
		SetiButton = new Rect(Screen.width - Screen.width/1.08f, Screen.height - Screen.height/16f*11, Screen.width/6f, Screen.height/20f);
		StarMapButton = new Rect(Screen.width - Screen.width/1.08f, Screen.height - Screen.height/16f*10, Screen.width/6f, Screen.height/20f);
		CreditsButton = new Rect(Screen.width - Screen.width/1.08f, Screen.height - Screen.height/16f*4.5f, Screen.width/6f, Screen.height/20f);
		ControlsButton = new Rect(Screen.width - Screen.width/1.08f, Screen.height - Screen.height/16f*5.5f, Screen.width/6f, Screen.height/20f);
		
		CreditsLabel = new Rect(Screen.width - Screen.width/1.47f, Screen.height - Screen.height/1.2f, Screen.width/1.2f, Screen.height/5f);
		JalranoButton = new Rect(Screen.width - Screen.width/1.45f, Screen.height - (Screen.height/8.9f*7), Screen.width/3.5f, Screen.height/5f);
		WelvavelButton = new Rect(Screen.width - Screen.width/1.45f, Screen.height - (Screen.height/8.9f*6), Screen.width/4.2f, Screen.height/5f);
		TelnovanButton = new Rect(Screen.width - Screen.width/1.45f, Screen.height - (Screen.height/8.9f*5), Screen.width/4.2f, Screen.height/5f);
		ObdenixButton = new Rect(Screen.width - Screen.width/1.45f, Screen.height - Screen.height/8.9f*4, Screen.width/4.4f, Screen.height/5f);
		SpecialThanksLabel = new Rect(Screen.width - Screen.width/1.65f, Screen.height - Screen.height/2.5f, Screen.width/4f, Screen.height/20f);
		
		JalranoEmailLabel = new Rect(Screen.width - Screen.width/1.4f, Screen.height - (Screen.height/8.9f*6.8f), Screen.width/4.2f, Screen.height/5f);
		WelvavelEmailLabel = new Rect(Screen.width - Screen.width/1.4f, Screen.height - (Screen.height/8.9f*5.8f), Screen.width/4.2f, Screen.height/5f);
		TelnovanEmailLabel = new Rect(Screen.width - Screen.width/1.4f, Screen.height - (Screen.height/8.9f*4.8f), Screen.width/4.2f, Screen.height/5f);
		ObdenixEmailLabel = new Rect(Screen.width - Screen.width/1.4f, Screen.height - (Screen.height/8.9f*3.8f), Screen.width/4.4f, Screen.height/5f);
		JalranoLabel = new Rect(Screen.width - Screen.width/1f, Screen.height - Screen.height/1.7f, Screen.width/4.2f, Screen.height/5f);
		WelvavelLabel = new Rect(Screen.width - Screen.width/1.78f, Screen.height - Screen.height/1.7f, Screen.width/4.2f, Screen.height/5f);
		TelnovanLabel = new Rect(Screen.width - Screen.width/2.05f, Screen.height - Screen.height/1.7f, Screen.width/4.2f, Screen.height/5f);
		ObdenixLabel = new Rect(Screen.width - Screen.width/2.6f, Screen.height - Screen.height/1.7f, Screen.width/4.4f, Screen.height/5f);
		SpecialThanksLabel = new Rect(Screen.width - Screen.width/1.4f, Screen.height - Screen.height/2.8f, Screen.width/2f, Screen.height/20f);
		
		DrakesEquationRect = new Rect(Screen.width - Screen.width/1.55f, Screen.height - Screen.height/1.2f, Screen.width, Screen.height/32f);
		DrakesDescriptionRect = new Rect(Screen.width - Screen.width/1.39f, Screen.height - Screen.height/1.3f, Screen.width/2.75f, Screen.height);
		Drake1LabelRect = new Rect(Screen.width - Screen.width/1.39f, Screen.height - Screen.height/35f*22, Screen.width/2f, Screen.height);
		Drake2LabelRect = new Rect(Screen.width - Screen.width/1.39f, Screen.height - Screen.height/35f*21, Screen.width/2f, Screen.height);
		Drake3LabelRect = new Rect(Screen.width - Screen.width/1.39f, Screen.height - Screen.height/35f*20, Screen.width/2f, Screen.height);
		Drake4LabelRect = new Rect(Screen.width - Screen.width/1.39f, Screen.height - Screen.height/35f*19, Screen.width/2f, Screen.height);
		Drake5LabelRect = new Rect(Screen.width - Screen.width/1.39f, Screen.height - Screen.height/35f*18, Screen.width/2f, Screen.height);
		Drake6LabelRect = new Rect(Screen.width - Screen.width/1.39f, Screen.height - Screen.height/35f*16.75f, Screen.width/2f, Screen.height);
		Drake7LabelRect = new Rect(Screen.width - Screen.width/1.39f, Screen.height - Screen.height/35f*15.75f, Screen.width/2f, Screen.height);
		Drake8LabelRect = new Rect(Screen.width - Screen.width/1.39f, Screen.height - Screen.height/35f*14.75f, Screen.width/2.5f, Screen.height);
		
		SetiTitleLabel = new Rect(Screen.width - Screen.width/1.8f, Screen.height - Screen.height/1.2f, Screen.width/4f, Screen.height/20f);
		SetiTitle2Label = new Rect(Screen.width - Screen.width/1.4f, Screen.height - Screen.height/1.29f, Screen.width/2f, Screen.height/20f);
		SetiDescriptionLabel = new Rect(Screen.width - Screen.width/1.4f, Screen.height - Screen.height/1.35f, Screen.width/2.85f, Screen.height/3f);
		SetiDescription2Label = new Rect(Screen.width - Screen.width/1.4f, Screen.height - Screen.height/1.7f, Screen.width/2.75f, Screen.height/3f);
		SetiDescription3Label = new Rect(Screen.width - Screen.width/1.4f, Screen.height - Screen.height/2.15f, Screen.width/2.5f, Screen.height/10f);
		AchievementsRect = new Rect(Screen.width - Screen.width/3.7f, Screen.height - Screen.height/1.16f, Screen.width/5, Screen.height/1.5f);
		AchievementTitleRect1 = new Rect(Screen.width/2.1f, (Screen.height) - Screen.height/1.2f,Screen.width/3f,Screen.height/20f);
		AchievementTitleRect2 = new Rect(Screen.width/2.2f, (Screen.height) - Screen.height/1.2f,Screen.width/3f,Screen.height/20f);
		AchievementTitleRect3 = new Rect(Screen.width/2.1f, (Screen.height) - Screen.height/1.2f,Screen.width/3f,Screen.height/20f);
		AchievementTitleRect4 = new Rect(Screen.width/2.1f, (Screen.height) - Screen.height/1.2f,Screen.width/3f,Screen.height/20f);
		AchievementTitleRect5 = new Rect(Screen.width/2.1f, (Screen.height) - Screen.height/1.2f,Screen.width/3f,Screen.height/20f);
		AchievementTitleRect6 = new Rect(Screen.width/2.1f, (Screen.height) - Screen.height/1.2f,Screen.width/3f,Screen.height/20f);
		AchievementTitleRect7 = new Rect(Screen.width/2.1f, (Screen.height) - Screen.height/1.2f,Screen.width/3f,Screen.height/20f);
		AchievementTitleRect8 = new Rect(Screen.width/2.1f, (Screen.height) - Screen.height/1.2f,Screen.width/3f,Screen.height/20f);
		AchievementTitleRect9 = new Rect(Screen.width/2.1f, (Screen.height) - Screen.height/1.2f,Screen.width/3f,Screen.height/20f);
		// The achievement buttons use the same 75-pixel steps in a right-hand column at three
		// quarters of the width.
		Achievement1Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/16f*13, Screen.width/6f, Screen.height/20f);
		Achievement2Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/16f*12, Screen.width/6f, Screen.height/20f);
		Achievement4Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/16f*11, Screen.width/6f, Screen.height/20f);
		Achievement7Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/16f*10, Screen.width/6f, Screen.height/20f);
		Achievement8Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/16f*9, Screen.width/6f, Screen.height/20f);
		Achievement10Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/28f*14, Screen.width/12f, Screen.height/32f);
		Achievement11Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/28f*13, Screen.width/12f, Screen.height/32f);
		Achievement12Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/28f*12, Screen.width/12f, Screen.height/32f);
		Achievement13Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/28f*11, Screen.width/12f, Screen.height/32f);
		Achievement14Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/28f*10, Screen.width/12f, Screen.height/32f);
		Achievement15Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/28f*9, Screen.width/12f, Screen.height/32f);
		Achievement16Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/28f*8, Screen.width/12f, Screen.height/32f);
		Achievement17Button = new Rect(Screen.width - Screen.width/4f, Screen.height - Screen.height/28f*7, Screen.width/12f, Screen.height/32f);
		
		firstLifeAchRect = new Rect(Screen.width - Screen.width/1.66f, Screen.height - Screen.height/1.35f, Screen.width/5f, Screen.height/3f);
		bigBoomAchRect = new Rect(Screen.width - Screen.width/1.66f, Screen.height - Screen.height/1.35f, Screen.width/5f, Screen.height/3f);
		megaPlanetAchRect = new Rect(Screen.width - Screen.width/1.66f, Screen.height - Screen.height/1.35f, Screen.width/5f, Screen.height/3f);
		colossPlanetAchRect = new Rect(Screen.width - Screen.width/1.66f, Screen.height - Screen.height/1.35f, Screen.width/5f, Screen.height/3f);
		satelliteAchRect = new Rect(Screen.width - Screen.width/1.66f, Screen.height - Screen.height/1.35f, Screen.width/5f, Screen.height/3f);
		Quote1Rect = new Rect(Screen.width - Screen.width/1.54f, Screen.height - Screen.height/2.5f, Screen.width/3f, Screen.height/10f);
		firstLifeAchRect = new Rect(Screen.width - Screen.width/1.66f, Screen.height - Screen.height/1.35f, Screen.width/5f, Screen.height/3f);
		bigBoomAchRect = new Rect(Screen.width - Screen.width/1.66f, Screen.height - Screen.height/1.35f, Screen.width/5f, Screen.height/3f);
		megaPlanetAchRect = new Rect(Screen.width - Screen.width/1.66f, Screen.height - Screen.height/1.35f, Screen.width/5f, Screen.height/3f);
		colossPlanetAchRect = new Rect(Screen.width - Screen.width/1.66f, Screen.height - Screen.height/1.35f, Screen.width/5f, Screen.height/3f);
		satelliteAchRect = new Rect(Screen.width - Screen.width/1.66f, Screen.height - Screen.height/1.35f, Screen.width/5f, Screen.height/3f);
		Quote1Rect = new Rect(Screen.width - Screen.width/1.54f, Screen.height - Screen.height/2.5f, Screen.width/3f, Screen.height/10f);
		
		BackButton = new Rect(Screen.width - Screen.width/3.08f, Screen.height - Screen.height/16, Screen.width/26, Screen.height/18);
		OverviewButton = new Rect(Screen.width - Screen.width/3.04f, Screen.height - Screen.height/16, Screen.width/9f, Screen.height/18);
		PMButton = new Rect(Screen.width - Screen.width/5.14f, Screen.height - Screen.height/16, Screen.width/9f, Screen.height/18);
		UpdateButton = new Rect(Screen.width - Screen.width/4.81f, Screen.height - Screen.height/16, Screen.width/17f, Screen.height/18);
		UpgradeButton = new Rect(Screen.width - Screen.width/6.8f, Screen.height - Screen.height/16, Screen.width/14.2f, Screen.height/18);
		
		// The overview and measurement panels occupy the same screen area, and their first label
		// rows share positions.
		OverviewPanel = new Rect(Screen.width - Screen.width/3.5f, Screen.height - Screen.height/1.7f, Screen.width/5.2f, Screen.height/2);
		MassLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/1.85f, Screen.width/2, Screen.height);
		CivTypeLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/1.99f, Screen.width/2, Screen.height);
		lVariationsLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/2.16f, Screen.width/2, Screen.height);
		lTotalPopulationLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/2.35f, Screen.width/2, Screen.height);
		ExistenceLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/2.57f, Screen.width/2, Screen.height);
		eYearsLabel = new Rect(Screen.width - Screen.width/3.85f, Screen.height - Screen.height/2.75f, Screen.width/2, Screen.height);
		eGameTimeLabel = new Rect(Screen.width - Screen.width/3.85f, Screen.height - Screen.height/2.95f, Screen.width/2, Screen.height);
		HarboredLifeLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/3.25f, Screen.width/2, Screen.height);
		lYearsLabel = new Rect(Screen.width - Screen.width/3.85f, Screen.height - Screen.height/3.55f, Screen.width/2, Screen.height);
		lGameTimeLabel = new Rect(Screen.width - Screen.width/3.85f, Screen.height - Screen.height/3.9f, Screen.width/2, Screen.height);
		
		// Same spot as InspectBackRect2 and ScreenShotTakeRect, centred 1/25 of the width left of
		// the middle.
		StartLifeRect = new Rect((Screen.width / 2) - (Screen.width/25),Screen.height - Screen.height/3.7f, Screen.width/13, Screen.height/13);
		
		NamePlanetPanel = new Rect(Screen.width - Screen.width/3.5f, Screen.height - Screen.height/6f, Screen.width/5.2f, Screen.height/13f);
		NamePlanetText = new Rect(Screen.width - Screen.width/3.5f, Screen.height - Screen.height/8.45f, Screen.width/5.22f, Screen.height/32f);
		
		PMPanel = new Rect(Screen.width - Screen.width/3.5f, Screen.height - Screen.height/1.7f, Screen.width/4.2f, Screen.height/2.8f);
		DiameterLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/1.85f, Screen.width/2, Screen.height);
		CircumferenceLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/1.99f, Screen.width/2, Screen.height);
		DistanceLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/2.16f, Screen.width/2, Screen.height);
		RotationLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/2.35f, Screen.width/2, Screen.height);
		OrbitLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/2.6f, Screen.width/2, Screen.height);
		VelocityLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/2.89f, Screen.width/2, Screen.height);
		EscapeVelocityLabel = new Rect(Screen.width - Screen.width/3.62f, Screen.height - Screen.height/3.25f, Screen.width/2, Screen.height);
		
		UpdatePanelLabel = new Rect(Screen.width - Screen.width/3.12f, Screen.height - Screen.height/2.1f, Screen.width/4f, Screen.height/6);
		
		SatelliteButton = new Rect(Screen.width - Screen.width/3.12f, Screen.height - Screen.height/2.2f, Screen.width/13f, Screen.height/32);
	}
	
	/// <summary>
	/// Spawns a BigTextDisplay and places it in a full-width band a quarter of the screen high.
	/// Position 1 is the top, 2 the middle and 3 the bottom; at 1200 high, 2 gives y = 600 - 150 =
	/// 450. Time is the duration passed to Initialize.
	/// </summary>
	public void BigMessage(string Message, int Top1_Middle2_Bottom3, bool ScaleForDeltaTime, float Time)//renders text across screen for a set timer, controlled by the big text display script
	{	
		//	Create instance of a BigTextDisplay
		GameObject BigTextInstance;
		BigTextInstance = (GameObject)(Instantiate(BigTextObject));
		BigTextDisplay BigTextScript = (BigTextDisplay)(BigTextInstance.GetComponent("BigTextDisplay"));
		// Any position value other than 1, 2 or 3 leaves the new object created but never
		// initialized.
		switch(Top1_Middle2_Bottom3)
		{
		case 1:
			BigTextScript.Initialize(new Rect(0, 0, Screen.width, Screen.height/4), Time, Message, ScaleForDeltaTime);
			break;
		case 2:
			BigTextScript.Initialize(new Rect(0, (Screen.height/2)-(Screen.height/8), Screen.width, Screen.height/4), Time, Message, ScaleForDeltaTime);
			break;
		case 3:
			BigTextScript.Initialize(new Rect(0, Screen.height-(Screen.height/4), Screen.width, Screen.height/4), Time, Message, ScaleForDeltaTime);
			break;
		}
	}
	
	/// <summary>
	/// Uses the same bands as BigMessage, but always passes a duration of 10 to Initialize.
	/// </summary>
	public void SmallMessage(string Message, int Top1_Middle2_Bottom3, bool ScaleForDeltaTime)//renders text across screen for a set timer, controlled by the small text display script
	{	
		//	Create instance of a SamllTextDisplay
		GameObject SmallTextInstance;
		SmallTextInstance = (GameObject)(Instantiate(SmallTextObject));
		SmallTextDisplay SmallTextScript = (SmallTextDisplay)(SmallTextInstance.GetComponent("SmallTextDisplay"));
		switch(Top1_Middle2_Bottom3)
		{
		case 1:
			SmallTextScript.Initialize(new Rect(0, 0, Screen.width, Screen.height/4), 10, Message, ScaleForDeltaTime);
			break;
		case 2:
			SmallTextScript.Initialize(new Rect(0, (Screen.height/2)-(Screen.height/8), Screen.width, Screen.height/4), 10, Message, ScaleForDeltaTime);
			break;
		case 3:
			SmallTextScript.Initialize(new Rect(0, Screen.height-(Screen.height/4), Screen.width, Screen.height/4), 10, Message, ScaleForDeltaTime);
			break;
		}
	}
	
	
}
