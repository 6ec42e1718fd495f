/*
 * Keeps the player's energy resource: each Update clamps EnergyAmount between 1 and EnergyCap and,
 * while the tutorial is off, refills it and charges for creations. Other code signals a creation
 * by setting SunCreated, PlanetCreated or LifeCreated; Update calls EnergyDecrease while that flag
 * is still set, then clears it, so each creation is charged once. Start finds the sun, Control,
 * cursor cube, camera and tutorial by object name, and ChangeResolution rebuilds the layout rects
 * when the screen height changes.
 */
using UnityEngine;

public class EnergyBar : MonoBehaviour {
	
	public GameObject SunGO;
	public Sun SunComponent;
	
	public GameObject ControlGO;
	public Control ControlComponent;
	
	public GameObject MainCameraGO;
	public CameraScriptWithInspector CameraObjectCameraScript;
	
	public TutorialScript tutorialScript;
	
	public GameObject CursorCube;
	
	private Rect energyBarRect;
	private Rect energyBarBox, energyBarIncreaseBox;
	
	public Texture2D energyBarFull, energyBarEmpty;
	
	public Texture2D PlanetIcon, AsteroidIcon, SunIcon, Locked;
	
	public Vector2 sizeEnergyBar = new Vector2 (0,0);
	public Vector2 pos = new Vector2 (Screen.height/20, Screen.height-(Screen.height/20));
	
	public bool PlanetCreated = false, LifeCreated = false, SunCreated = false;
	bool firstUpdate = true;
	
	public float timer = 0;
	public bool ChooseLife=false, ChooseSun= false, ChoosePlanet = true;
	
	public float OldScreenHeight = Screen.height;
	
	public float EnergyAmount = 10;
	public float EnergyCap = 56;
	
	private bool PlanetAllowed;
	private bool LifeAllowed;
	public bool SunAllowed;
	private bool FirstSunComplete;
	
	public float SunCost = 54;
	
	private Rect PlanetButton, LifeButton, SunButton, LockButton, EnergyLargeRect, EnergySmallRect; 
	
	Rect EnergyBarEmptyGroup, EnergyBarBox, EnergyBarFullGroup, EnergyBarFullBox;
	
	Rect FirstObjectiveLabel, SecondObjectiveLabel;
	
	public GUISkin	textStyle;
	public GUISkin  energyLargeSkin;	
	public GUISkin  energySmallSkin;
	public GUISkin	energyPlanetSkin;
	public GUISkin	energyLifeSkin;	
	public GUISkin	energySunSkin;		
	
	void Start () {
		
			SunGO = GameObject.Find("Sun");
			SunComponent = SunGO.GetComponent("Sun") as Sun;
			
			ControlGO = GameObject.Find("Control");
			ControlComponent = ControlGO.GetComponent("Control") as Control;
			
			CursorCube = GameObject.Find("CursorCube");
			
			MainCameraGO = GameObject.Find("Main Camera");
			CameraObjectCameraScript = MainCameraGO.GetComponent("CameraScriptWithInspector") as CameraScriptWithInspector;
			tutorialScript = ControlGO.GetComponent("TutorialScript") as TutorialScript;		
	}

	void ChangeResolution()
	{

	pos = new Vector2 (Screen.width/20, Screen.height-(Screen.height/20));
	
	sizeEnergyBar = 	new Vector2 (energyBarEmpty.width, energyBarEmpty.height);
	
	PlanetButton = 	new Rect(125, 970, 50, 50);
	LifeButton = 	new Rect(250, 970, 50, 50);			
	SunButton = 	new Rect(500, 970, 50, 50);		
	LockButton = 	new Rect(510, 970, 50, 50);
	
	
	// Screen.width/20 and Screen.width/30 are integer divisions; at 1200 px wide, pos.x is 60 and
	// the group starts at 60 - 40 = 20 px.
	EnergyBarEmptyGroup = new Rect(pos.x - Screen.width/30, Screen.height - Screen.height/20, sizeEnergyBar.x, sizeEnergyBar.y);
	EnergyBarBox = new Rect(0,0, (sizeEnergyBar.x/2), sizeEnergyBar.y);
	// Width is energy as a share of 100 units: a 200 px bar texture at 50 energy gives 100 px.
	EnergyBarFullGroup = new Rect(0,0, sizeEnergyBar.x/100 * EnergyAmount, sizeEnergyBar.y*2);
	FirstObjectiveLabel = new Rect(Screen.height/10 - Screen.width/20, Screen.height - Screen.height/5, 500, 500);
	SecondObjectiveLabel = new Rect(Screen.height/10 - Screen.width/20, Screen.height - Screen.height/7, 500, 500);
	
	firstUpdate = false;
	}
	
	
	void Update () { 

	if(Screen.height != OldScreenHeight)
	{
	ChangeResolution();
	}
	
	OldScreenHeight = Screen.height;
	
	float tempX = 0; 
	foreach(Sun s in ControlComponent.SunList)
	{
		
	}
		
	if((tempX > 3) && (ControlComponent.SunList.Count == 1)) SunAllowed = true;
	else SunAllowed = false;

	if(EnergyAmount<1) EnergyAmount = 1;	
	if(EnergyAmount>EnergyCap) EnergyAmount = EnergyCap;
	
	if(tutorialScript.TutorialOn == false)
	{
	
	if(EnergyAmount < SunCost)
	{
		// Refills by a tenth of a unit per scaled second, only while below SunCost; 10 becomes
		// 10.1 after one second.
		EnergyAmount += Time.deltaTime/10;	
		ChooseSun = false;
	}
	
	if(SunCreated)
		{
			EnergyDecrease();
			SunCreated = false;
			
			// Each sun raises the next price by 20%: 54, then 64.8, then 77.76.
			SunCost*= 1.2f;
			
		}
		
		if(PlanetCreated)
		{
			EnergyDecrease();
			PlanetCreated = false;
		
		}
		if(LifeCreated)
		{
		EnergyDecrease();
		// The cursor cube's position is passed as an offset, which SpawnLifeAsteroid adds to the
		// sun's position.
		ControlComponent.SpawnLifeAsteroid(SunComponent, CursorCube.transform.position);
		LifeCreated = false;
		}
	}
	}
	
	void OnGUI () {

	}
	/// <summary>
	/// A sun empties the bar to 0, which the next Update lifts to 1; a planet costs 10 only when at
	/// least 10 is held; life costs 20 with no such check, and any shortfall is lifted back to 1
	/// next frame.
	/// </summary>
	void EnergyDecrease(){
		if(SunCreated)		
			EnergyAmount = 0;		
		if(EnergyAmount >= 10)        
	          if(PlanetCreated)
			EnergyAmount -= 10;					
	    if(LifeCreated)	    	
	          EnergyAmount -= 20;
	}
	
	void EnergyIncrease(float mass){


	//NOT USED AT ALL
	
	}
}
