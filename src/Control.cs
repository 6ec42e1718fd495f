/*
 * Drives the main game scene: it averages recent frame times to suggest quality changes, adds a
 * HUD population-graph point every two seconds, tracks which Sun is selected, spawns bodies from
 * prefabs around a Sun, and builds random names. Start caches the camera script on "Main Camera"
 * and the HUD and GameProgression components on this GameObject, which Update then relies on.
 * SunList changes only through AddSunToList and RemoveSunFromList, and SelectNewSun walks it to
 * clear the Selected flag on every other listed sun.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Control : MonoBehaviour {

	public GameObject asteroid;
	public GameObject BodyRand;
	public GameObject TinyBody;
	private bool FirstUpdate = true;
	
	public bool FreeMode;
	

	float oldtime = 0.2f;
	
	/// <summary>
	/// Rolling window of the last 60 frame times, stored as boxed floats.
	/// </summary>
	ArrayList DeltaTimeList = new ArrayList();
	
	public GameProgression GPLINK;
	/// <summary>
	/// Seconds until the next performance check; starts at 3 and is reset to 10 after each
	/// recommendation.
	/// </summary>
	private float QualityFade = 3;
	
	public Texture Lock;
	public GameObject SelectedSunGO;
	public Sun SelectedSunComponent;
	
	public ArrayList SunList = new ArrayList();
	
	public HUD HUDLink;
		
	public CameraScriptWithInspector GameCamera;	
	private Vector3 LifeAsteroidVelocity = new Vector3(500,0,0);
	
	private Vector3 PlanetVector3 = new Vector3(0,0,-3000);
	private Vector3 TempBody2Vector3 = new Vector3(1000,0,0);
	
	/// <summary>
	/// Start sets each of these to saturation 0.5 at full brightness, giving paler versions of the
	/// base colours.
	/// </summary>
	public HSBColor RedFifty = new HSBColor(Color.red);
	public HSBColor GreenFifty = new HSBColor(Color.green);
	public HSBColor BlueFifty = new HSBColor(Color.blue);
	public HSBColor YellowFifty = new HSBColor(Color.yellow);
	public HSBColor PurpleFifty = new HSBColor(Color.magenta);
	
	private float TimeToUpdatePopGraph;
	private float deltaAverage;
		
	void Start () {
	
		RedFifty.b = 1;
		RedFifty.s = 0.5f;
		GreenFifty.b = 1;
		GreenFifty.s = 0.5f;		
		BlueFifty.b = 1;
		BlueFifty.s = 0.5f;		
		YellowFifty.b = 1;
		YellowFifty.s = 0.5f;		
		PurpleFifty.b = 1;
		PurpleFifty.s = 0.5f;
		
		GameCamera = GameObject.Find("Main Camera").GetComponent("CameraScriptWithInspector") as CameraScriptWithInspector;
		HUDLink = gameObject.GetComponent("HUD") as HUD;
		Screen.showCursor = false;
		// Game time runs at a fifth of real time, so Time.deltaTime and Time.timeSinceLevelLoad
		// below are scaled too.
		Time.timeScale = 0.2f;
	
		
		
		
		GPLINK = gameObject.GetComponent("GameProgression") as GameProgression;
		QualitySettings.currentLevel = QualityLevel.Good;
	}
	
	
	
	void Update () 
	{
	
		DeltaTimeList.Add(Time.deltaTime);
		// Dropping the oldest entry when the 61st arrives keeps the average tied to the most
		// recent 60 frames.
		if(DeltaTimeList.Count > 60)
		{
			DeltaTimeList.RemoveAt(0);
		}
		
		// The mean frame time of the last 60 frames.
		deltaAverage = 0;
		foreach(float f in DeltaTimeList)
		{
			deltaAverage += f;
		}
		deltaAverage /= DeltaTimeList.Count;
		
		
	
		
		if(GPLINK.GameIntro == false)
		{
		if(QualityFade < 0.1f)
		{
		
			// Under 0.01 s per frame (over 100 fps) suggests raising quality; over 0.014 s (under
			// about 71 fps) suggests lowering it. Between the two nothing fires and QualityFade
			// stays 0, so the check repeats every frame.
			if(deltaAverage < 0.01f && QualitySettings.currentLevel != QualityLevel.Fantastic)
			{
				QualityFade = 10;
				HUDLink.SmallMessage("Recommendation : Press '+' to Increase Quality. Current Level : " + QualitySettings.currentLevel ,3, true);
			}			
			if(deltaAverage > 0.014f && QualitySettings.currentLevel != QualityLevel.Fastest)
			{
				QualityFade = 10;
				HUDLink.SmallMessage("Recommendation : Press '-' to Decrease Quality and Increase Performance. Current Level : " + QualitySettings.currentLevel, 3, true);
			
			}
		
		}
		else
		{
		QualityFade -= Time.deltaTime;
		
		// Snapping to 0 makes the next frame take the check branch.
		if(QualityFade < 0.1f)
		{
			QualityFade = 0;
		}
		}
		}
		
		
		// TimeToUpdatePopGraph starts at 0 and steps by 2; each point maps elapsed time to screen
		// x and the selected sun's SolarPopulation/100 to screen y, then into world space through
		// the player camera.
		if(Time.timeSinceLevelLoad > TimeToUpdatePopGraph)
		{
		TimeToUpdatePopGraph += 2;
		HUDLink.AddPopGraphNode(HUDLink.PlayerControl.CameraObjectCameraScript.camera.ScreenToWorldPoint(new Vector3(Time.timeSinceLevelLoad, SelectedSunComponent.SolarPopulation/100)));
		
		}
		// Falls back to the object named "Sun" when the selected sun was destroyed or none is
		// chosen yet.
		if(SelectedSunGO == null)
		SelectNewSun(GameObject.Find("Sun"));
	}
	
	/// <summary>
	/// SunGO must carry a Sun component; the camera is pointed at it after the flags are set.
	/// </summary>
	public void SelectNewSun(GameObject SunGO)
	{
		SelectedSunGO = SunGO;
		SelectedSunComponent = SelectedSunGO.GetComponent("Sun") as Sun;
		SelectedSunComponent.Selected = true;
		foreach(Sun s in SunList)
		{
			if(s == SelectedSunComponent) 
				SelectedSunComponent.Selected = true;			
			else{
				s.Selected = false;
			}		
		}
		GameCamera.SelectNewSun(SunGO);
	}
	
		
	public void SpawnLifeAsteroid(Sun s, Vector3 position)
	{
	// The position is an offset from the sun; the body starts at velocity (500,0,0), bound to that
	// sun.
	GameObject clone = (GameObject) Instantiate(asteroid, s.transform.position+position, transform.rotation);
	Body cur = clone.GetComponent("Body") as Body;
	cur.Velocity = LifeAsteroidVelocity;
	cur.parentSun = s;
	}
	
	public void SpawnAsteroid(Sun s, float zdistance)
	{
	// Placed zdistance units along -z from the sun, at rest, then turned about the up axis by a
	// random whole number from 1 to 359.
	GameObject clone = (GameObject) Instantiate(TinyBody, s.transform.position+new Vector3(0,0,-zdistance), transform.rotation);
	Body cur = clone.GetComponent("Body") as Body;
	cur.Velocity = new Vector3 (0,0,0);
	cur.parentSun = s;
	cur.transform.RotateAround(Vector3.up, Random.Range(1,360));
	}
	
	public void SpawnPlanet(Sun S)
	{
		// The planet goes to the fixed world point (0,0,-3000), not relative to S, with velocity
		// (1000,0,0).
		GameObject clone = (GameObject) Instantiate(BodyRand, PlanetVector3, transform.rotation);
		Body cur = clone.GetComponent("Body") as Body;
		cur.Velocity = TempBody2Vector3;
		cur.parentSun = S;
	}
	
	public void AddSunToList(Sun S)
	{
	SunList.Add(S);
	
	}
	
	public void RemoveSunFromList(Sun S)
	{
	
	SunList.Remove(S);
	
	}
	
	public GameObject Tree;
	public GameObject PalmTree;
	public GameObject PineTree;
	public GameObject WoodlandTree;
	public GameObject FunkyTree;
	public GameObject Castle;
	public GameObject Cactus;
	public GameObject TeePee;
	public GameObject Pyramid;
	public GameObject Igloo;
	public GameObject Mushroom;
	public GameObject Mushroom2;
	public GameObject Hut1;
	public GameObject Hut2;	
	public GameObject Hut3;	
	public GameObject SkyScraper1;
	public GameObject SkyScraper2;	
	public GameObject SkyScraper3;		
	public GameObject Observatory;
	public GameObject SatDish;
	public GameObject SpaceNeedle;
	public GameObject EifelTower;	
	
	public bool QualityMessage=false;

	public string GenerateRandomName()
	{
	// phrases coded in caps are starting names
	
	string whole = string.Empty;
	// Integer Random.Range excludes its upper bound, so this gives 1 to 19.
	int prefixIndex = Random.Range(1,20);
	switch (prefixIndex)
	{
		case 1:
			whole = "Amphi";			
			break;
		case 2:
			whole = "Apo";
			break;
		case 3:
			whole = "Enatio";
			break;
		case 4:
			whole = "Cata";
			break;
		case 5:
			whole = "Are";
			break;
		case 6:
			whole = "Eros";
			break;
		case  7:
			whole = "Hera";
			break;	
		case 8:
			whole = "Titan";
			break;			
		case 9:
			whole = "Astro";
			break;
		case 10:
			whole = "Leto";
			break;		
		case 11:
			whole = "Omni";
			break;
		case 12:
			whole = "Anu";
			break;	
		case 13:
			whole = "Nimbus";
			break;			
		case 14:
			whole = "Nepta";
			break;
		case 15:
			whole = "Terra";
			break;		
		case 16:
			whole = "Gaia";
			break;
		case 17:
			whole = "Inti";
			break;	
		case 18:
			whole = "Juno";
			break;			
		case 19:
			whole = "Marta";
			break;			
		default:
			whole = "Mc";
			break;						
	}
	
	// For example, prefix 8 with suffix 6 and a drawn 42 gives "Titan-42"; the numbers appended
	// range from 1 to 101.
	int suffixIndex = Random.Range(1,13);
	switch (suffixIndex)
	{
		case 1:
			whole += "vestas";			
			break;
		case 2:
			whole += "ite";
			break;
		case 3:
			whole += "ion";
			break;
		case 4:
			whole += "virtus";
			break;
		case 5:
			whole += "ravi";
			break;
		case 6:
			whole += "-"+Random.Range(1,102).ToString();
			break;
		case 7:
			whole +="dos";
			break;	
		case 8:
			whole +="diabollicus";
			break;			
		case 9:
			whole +="-X";
			break;
		case 10:
			whole += "-"+Random.Range(1,102).ToString();
			break;		
		case 11:
			whole += "-"+Random.Range(1,102).ToString();
			break;
		case 12:
			whole += string.Empty+Random.Range(1,102).ToString();
			break;	
		case 13:
			whole += string.Empty+Random.Range(1,102).ToString();
			break;			
		default:
			whole +="defaultus";
			break;						
	}
	

	
	return whole;
	}	
	
}
