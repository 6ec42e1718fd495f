using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Sun : MonoBehaviour 
{
	public string PlayerName; // Needed for applying upgrades.
	public string PlayerComment;
	public System.Collections.ArrayList bodiesList = new System.Collections.ArrayList(); // Master list of all bodies spawned for this sun.
	public System.Collections.ArrayList IconList = new System.Collections.ArrayList(); // Master list of all body icons
	public int GravitationalConstant = 3; // The 'base' gravity used for bodies. It is reflected by the body mass to calculate how quickly objects move towards the sun.
	public int GravityScale = 3000000; // Further reduces the gravity, multiplied by the mass of the body.
	public System.Collections.ArrayList TinyList = new System.Collections.ArrayList(); // List of all 'dust' that spawns on the ring edge (these have no collision)
	public System.Collections.ArrayList BoosterList = new System.Collections.ArrayList(); // List of boosters in this solar system.
	private Vector3 Position; // Position of the sun
	public float Mass; // Mass of the sun
	public float Scale; // Actual scale of the sun.
	public string Name; // Name for the sun.
	public bool Selected; // For use with drawing lines when placing a body.
	public bool Dying; // Whether the sun is going Supernova.
	public bool SupernovaChosen; // Basic boolean used to compare what is going to happen.
	public bool BlackHoleChosen; // Basic boolean used to compare what is going to happen

	public GameObject BoosterPrefab; // Prefab for the booster
	public BoosterCloud BoosterCloudScript; // Reference to the booster script.
	public GameObject DestructionPlanet_Prefab; // Silly planet used as easter egg for destroying the sun.
	public HUD HUDScript; // HUD piece	
	
	public Control GameControl; // Actual control class
	public GameObject GameControlObject; // GameObject storing the Control.
	public GameObject SunPrefab; // Prefab for the sun, if need to spawn a new one.
	public GameObject accretionDisk_Prefab;
	public GameObject accretionDisk_PrefabAlt; // I don't think these are used any more. Either way, they were part of the planet
	public PlayerInteraction PlayerControl; // Reference to the player's control, mainly to access mass when spawning a body.
	public Body body; // Doesn't look like this is used any more.
	public GameObject TinyBodyPrefab; // Reference to the 'TinyBody' prefab - a small wandering cloud of dust.
	public GameObject SupernovaPrefab; // Reference to the big explosion prefab for when the sun explodes.
	public RingScript MyRing; // The sun's ring, holds reference to closest body, and used to spawn the dust and move the sun "map" so players can find planets. Also controls the Complexity ramp.
	public GameObject SunPlacePlane; // Transparent plane around the sun to allow the body placement icon to scroll around the sun - determines where a body can be placed.

	public GameObject GrowDetPrefab; // Detonator prefab for when the sun expands outwards.
	public GameObject Supernova; // Stored reference to the supernova explosion when it's going off.

	public GameObject FinalExplosion; // The big finale for watching the sun blow up.
	public GameObject ThumbsUp; // Reference to the inital smiley face prefab when satisfying a mission.
	public GameObject ThumbsDown; // Reference to the frowny face prefab when a mission fails.
	public GameObject TechUp; // Not used any more: was originally showing a tech increase.
	public GameObject BlackHole; // Reference to the prefab of the blackhole for explosion.
	
	public Rect PopulationRect1; // Where the population rects will be drawn.
	public Rect PopulationRect2;
	public Rect PopulationRect3;
	public Rect PopulationRect4;
	
	public GameObject CheckPoint1; // Stored refs to the population checkpoints prefabs.
	public GameObject CheckPoint2;	
	public GameObject CheckPoint3;	
	public GameObject CheckPoint4;	
	
	private GameObject checkpoint; // These spawn at the edge of the ring when the corresponding checkpoint is complete
	private GameObject checkpoint2;	
	private GameObject checkpoint3;	
	private GameObject checkpoint4;	
	
	public bool AtCheck1; // Store whether the checkpoint is cleared
	public bool AtCheck2;	
	public bool AtCheck3;	
	public bool AtCheck4;	
	
	private Vector3 CheckVect1 = new Vector3(0, 0, 2000); // Check coordinate vectors to put the checkpoints into the gameworld.
	private Vector3 CheckVect2 = new Vector3(0, 0, 5000);
	private Vector3 CheckVect3 = new Vector3(0, 0, 10000);
	private Vector3 CheckVect4 = new Vector3(0, 0, 20000);
	
	private float Milestone1 = 1000; // How much population we need to reach (doesn't count dales on planets)
	private float Milestone2 = 2500;
	private float Milestone3 = 7500;
	private float Milestone4 = 20000;	
	
	private Vector3 sunDiminishRate = Vector3.one / 100; // Amount a sun diminishes by when consuming a body.
	private Vector3 Differance = Vector3.zero; // Vector check function
		
	private bool BoomBool;
	public float CurrentMilestone;
	public GameObject ClusterCloud_Prefab;
	private GameObject ClusterCloudGO;

	
	private Vector3 DirectionToTranslate; // Directional Vector for calculating movement towards the sun.
	private float AmountToTranslate; // Amount the vector will translate towards the sun by.
	public Vector3 targetScale; // When the sun eats planet, this informs it to move
	private Vector3 DirectionToTranslateVector3; //used in the rebound functions	
	private float distance; // distance of cursor to body when determining what body needs mouse mass effect.
	private Vector3 Direction; // Used to determine direction when needing to bounce a planet back towards the sun. 
	
	private LineRenderer BodyLR; // Linerenderer drawing a line between the gravity well and a body.
	private float sunCollisionDistance;
	private bool bDestroyPlanet; 
	private int indexHolder; // Used to determine object in gameworld hierarchy for body destruction.
	
	public GameObject explosion_Prefab; // Gameobject storage for prefabs used during sun destruction sequence.
	public GameObject TinySpark_Prefab;
	private Transform sunParticle; // The actual sun sphere - NOT the body of the sun
	public GameObject Light;
	private Light sunLightComponent;
	
	private bool bodyAlive; //used in sun eating 
	public GameObject Distort; // Distortion plane within the ring for visual effects.
	public GameObject MainPlane; // Sun body plane.
	
	//********Used to select different audio clips for when a ball hits the sun and dies.
	public AudioClip CollisionTinyBody1;
	public AudioClip CollisionTinyBody2;
	public AudioClip CollisionTinyBody3;
	public AudioClip CollisionTinyBody4;	
	public AudioClip CollisionTinyBody5;
	public AudioClip CollisionTinyBody6;
	public AudioClip CollisionTinyBody7;
	public AudioClip CollisionTinyBody8;
	public AudioClip CollisionTinyBody9;
	public AudioClip CollisionTinyBody10;
	public AudioClip CollisionTinyBody11;
	public AudioClip CollisionLargeBody1;
	public AudioClip CollisionLargeBody2;
	public AudioClip CollisionLargeBody3;
	public AudioClip CollisionLargeBody4;	
	//*******	
	public AudioClip CollisionLargeBody5;
	public AudioClip CollisionLargeBody6;
	public AudioClip CollisionLargeBody7;
	public AudioClip CollisionLargeBody8;
	public AudioClip CollisionLargeBody9;
	public AudioClip CollisionLargeBody10;
	public AudioClip CollisionLargeBody11;

	public AudioClip ExplosionReal; // Note: unused
	public AudioClip ExplosionReal2; // Not: Unused	
	public AudioClip ExplosionReal3; // Used for final explosions
	public AudioClip Scream; // Used for ending an explosion.
	public AudioSource AS;
	
	private Vector3 TinyInsPos;
	public int LifeCount; // How many planets currently have life.
	public Texture DefaultTexture; // Stored reference to the default texture for the sun
	private GUIPlanet GP; // Used for creating icons
	public bool SunSpawned;
	public Material EffectedMat;

	private GameObject TinyTempGO; // Random material color generator for inital cloud spawns.
	private ParticleAnimator PATemp; // "                                                  "
	private float NovaForce; // Basic forcefield for supernova and blackhole distant detonations.
	private bool Finalboom;
	
	public int SolarPopulation; //The total current population of the star system
	public int SolarTechScore; //The total tech score of the star system.

	public int DeathToll; //How many deaths have occurred in the solar system.

	public int HighestPopulation; // Highest pop per solar system.
	public int HighestTech; // Highest Tech.
	public int HighestNumberOfLifePlanets; // ^
	

	void Start () 
	{
		AS = GameObject.Find("SFX").GetComponent<AudioSource>();
		GameControlObject = GameObject.Find("Control");
		GameControl = GameControlObject.GetComponent<Control>();
		SunPlacePlane = transform.FindChild("SunPlacePlane").gameObject;
		PlayerControl = (PlayerInteraction) Camera.main.camera.GetComponent("PlayerInteraction");
		HUDScript = (HUD) GameControl.gameObject.GetComponent("HUD");
		Name = GameControl.GenerateRandomName();
		// Must run before the SunList check below, since it registers the sun with Control.
		onBirth(Vector3.zero,100000,100);
		targetScale = transform.localScale;
		sunParticle = transform.Find("Smoke Trail");
		sunLightComponent = (Light) Light.GetComponent("Light");
		MyRing = (RingScript) transform.FindChild("Ring").GetComponent("RingScript");
		MyRing.MySun = this;
		Distort = transform.FindChild("DistortionPlane 1").gameObject;
		MainPlane = GameObject.Find("MainPlane");
		// onBirth has already added this sun to SunList, so a count of 1 means it is the first.
		if(GameControl.SunList.Count == 1) // if this is the first system.
		{
			checkpoint = (GameObject)Instantiate(CheckPoint1); // Instantiate the check points.
			checkpoint.transform.position += transform.position;
			checkpoint2 = (GameObject)Instantiate(CheckPoint2);
			checkpoint2.transform.position += transform.position;
			checkpoint3 = (GameObject)Instantiate(CheckPoint3);
			checkpoint3.transform.position += transform.position;
			checkpoint4 = (GameObject)Instantiate(CheckPoint4);	
			checkpoint4.transform.position += transform.position;
		}
	}
	
	private void onBirth(Vector3 position,int mass, int scale){
		Position = position;
		Mass = mass;
		Scale = scale;
		Selected = true;
		GameControl.AddSunToList(this);//if we need to remove this sun we need to be able to call this sun from our control class
	}
	public void AddBodyToList(Body b){
		bodiesList.Add(b);
	}

	
	/// <summary>
	/// Adds an icon only once per body; bodies that already have a GUIPlanet are left alone.
	/// </summary>
	public void AddIcon(Body B) // Add GUIPlanet to bodies (Those that don't have one.)
	{
		GP = B.gameObject.GetComponent("GUIPlanet") as GUIPlanet;
		if(GP == null) // for the bodies that don't have one.
		{
			B.gameObject.AddComponent("GUIPlanet");
			GP =  B.gameObject.GetComponent("GUIPlanet") as GUIPlanet;
			IconList.Add(GP);
			GP.BodyToRepresent = B;
			GP.MySun = this;
			SortIcons();
		}
		
		
		
	}
	public void RemoveIcon(GUIPlanet GP){ 
		IconList.Remove(GP);
		SortIcons();
	}
	
	public void SortIcons()
	{
		float xCounter = 1;
		float yCounter = 1;
		foreach(GUIPlanet GP in IconList)
		{
			// Icons fill columns of six, top to bottom, then move one column right.
			GP.DrawRect = new Rect((Screen.width/40)*yCounter, (Screen.height/8)*xCounter,Screen.width/10, Screen.width/20);
			GP.NameRect = new Rect(GP.DrawRect.left ,GP.DrawRect.top, GP.DrawRect.width*2, GP.DrawRect.height/4);
			xCounter++;
			if(xCounter > 6)
			{
				yCounter++;
				xCounter = 1;
			}
			
		}
	}
   

	void LateUpdate()
	{
		// On Fastest or Fast quality the distortion plane, main plane and dust particles are
		// hidden.
		if(QualitySettings.currentLevel == QualityLevel.Fastest || QualitySettings.currentLevel == QualityLevel.Fast) // Disable if the player is using the fastest/fast rendering option.
		{
			Distort.renderer.enabled = false;
			MainPlane.renderer.enabled = false;
			foreach(Body B in PlayerControl.SunComponent.bodiesList)
			{
				try
				{
					B.AtmosphereEffect.renderer.enabled = false;
				}
				catch{}
				 if(B.name == "TinyBody(Clone)"){
					GameObject TinyBodyGo = B.transform.FindChild("Smoke Trail").gameObject;
					ParticleRenderer PR = (ParticleRenderer)TinyBodyGo.GetComponent("ParticleRenderer");
					PR.enabled = false;
					
				}
			}
		}
		else
		{
			Distort.renderer.enabled = true;// Otherwise - visual effects!
			MainPlane.renderer.enabled = true;
			foreach(Body B in PlayerControl.SunComponent.bodiesList)
			{
				try
				{
					B.AtmosphereEffect.renderer.enabled = true;
				}
				catch{}
				 if(B.name == "TinyBody(Clone)"){
					GameObject TinyBodyGo = B.transform.FindChild("Smoke Trail").gameObject;
					ParticleRenderer PR = (ParticleRenderer)TinyBodyGo.GetComponent("ParticleRenderer");
					PR.enabled = true;
				}
			}
				
		}
		
		// These record the highest values seen; they use last frame's totals, since the sums are
		// rebuilt further below.
		if (SolarPopulation > HighestPopulation){ //check if the current population is the highest and if so set it to be the highest population
			HighestPopulation = SolarPopulation;
		}
		
		if (SolarTechScore > HighestTech){ //check if the current tech is the highest and if so set it to be the highest tech
			HighestTech = SolarTechScore;
		}
		
		if(LifeCount > HighestNumberOfLifePlanets){ //check if the current score is the higest and if so set it to be the highest score
			HighestNumberOfLifePlanets = LifeCount;
		}
		
		if(BoosterList.Count > 0){
			foreach(Body B in bodiesList){
				foreach(BoosterCloud BC in BoosterList){
					if(B.name == "GenericBody_Prefab(Clone)"){
						if(bodyCollision(B.transform.position, B.transform.localScale.x/2, BC.transform.position, 200f))
						{
							Debug.Log("TR = " + B.TRComponent.material);
							// Boosters only affect populated planets. Each cloud is spent once, on
							// its first populated hit (Alive set false). Mass grows by 25% and is
							// rounded, so 100 becomes 125.
							if(B.MyLife.Population > 0)
							{
								if(BC.Alive)
								{
									B.Mass *= 1.25f;
									B.Mass = Mathf.Round(B.Mass);
									B.MyLife.Population +=500;
									// Stage of development stops rising at 5, and the burst and
									// thumbs-up appear only when it rises.
									if (B.MyLife.StageOfDevelopment != 5) {
										B.MyLife.StageOfDevelopment +=1;
										GameObject DeathDetGO = (GameObject)Instantiate(BC.DeathDet,BC.transform.position, Quaternion.identity);
										Detonator DetScript = (Detonator) DeathDetGO.GetComponent("Detonator");
										DetScript.Explode();
										Instantiate(ThumbsUp,DeathDetGO.transform.position,Quaternion.identity);
									}
									BC.Alive = false;
								}
							}
						
						}
					}
				}
			}
		}
			
		// At most one booster per 1000 population. Random.Range(1,100) on ints returns 1..99, so
		// the chance is 1 in 99 per frame.
		if(BoosterList.Count < SolarPopulation/1000){
			if(UnityEngine.Random.Range(1,100) == 99)
			{
				if(SolarPopulation> 0)
				{
					SpawnBooster();
				}
			}
		}
		if(Dying == true)
		{
			// deltaTime is scaled by timeScale, so NovaForce grows about 35 units per real second.
			// It reaches 500 after roughly 14 s.
			Time.timeScale = 0.1f;
			MyRing.DarkPlane.renderer.enabled = false;
			if(PlayerControl.CameraObjectCameraScript.MyCinematicMode.CinematicOn != true)
			{
				PlayerControl.CinematicMode = true;
				PlayerControl.CameraObjectCameraScript.MyCinematicMode.CinematicOn = true;
				PlayerControl.CameraObjectCameraScript.MyCinematicMode.LookAtVector = Vector3.zero;
				PlayerControl.CameraObjectCameraScript.MyCinematicMode.LookAtTarget = gameObject;
			}
			gameObject.renderer.enabled = false;
			
			NovaForce += 350*Time.deltaTime;
			
			foreach(Body B in bodiesList)
			{
				// Everything inside the growing radius dies, except supernova bits and black hole
				// arms.
				if(Vector3.Distance(B.transform.position, transform.position) < NovaForce && B.name != "SuperBit" && B.name != "BlackHoleArm")
				{
					B.Alive = false;
				}
			}
			if(SupernovaChosen == true && NovaForce > 500 && Finalboom == false)
			{
				Instantiate(FinalExplosion);
				Finalboom = true;
				AS.clip = Scream;
				AS.Play();
				foreach(Body B in bodiesList)
				{
					B.Alive = false;
				}
			}
			if(BlackHoleChosen == true)
			{
				Time.timeScale = 0.1f;
				if(NovaForce > 500 && Finalboom == false)
				{
					Finalboom = true;
					AS.clip = Scream;
					AS.Play();
					foreach(Body B in bodiesList)
					{
						B.Alive = false;
					}
				}
			}
			
			// At the current growth rate this 10-unit window lasts only a fraction of a second, so
			// the message is shown for just a few frames.
			if(NovaForce > 1000 && NovaForce < 1010)
			{
				HUDScript.BigMessage("Thanks for watching!", 2, true,10);
			}
			// Past 1200 the game returns to scene 0 and the cursor is restored.
			if(NovaForce > 1200)
			{
				Application.LoadLevel(0);
				Screen.showCursor  = true;
			}
		}
		TinyInsPos = transform.FindChild("Ring").transform.position;
		// Only the first registered sun owns the checkpoint objects. Start creates them only when
		// SunList holds one sun.
		if (GameControl.SunList[0] == this) //tweak the check points setup.
		{
			checkpoint.transform.RotateAround(transform.position,Vector3.up,100*Time.deltaTime); // Keep 'em spinning.
			checkpoint2.transform.RotateAround(transform.position,Vector3.up,300*Time.deltaTime);
			checkpoint3.transform.RotateAround(transform.position,Vector3.up,600*Time.deltaTime);
			checkpoint4.transform.RotateAround(transform.position,Vector3.up,600*Time.deltaTime);
			// The thresholds are checked in ascending order, so Minimum ends at the largest one
			// passed. Resetting BoomBool lets the next milestone fire its grow detonator again.
			if(MyRing.Distance > 5000)
			{
				MyRing.Minimum = 5000f;
				if(AtCheck1 == false)
				{
					AtCheck1 = true;
					MyRing.MoveTotal = 0;
					BoomBool = false;
				}
			}
			if(MyRing.Distance > 10000)
			{
				MyRing.Minimum = 10000f;
				if(AtCheck2 == false)
				{
					AtCheck2 = true;
					MyRing.MoveTotal = 0;
					BoomBool = false;
				}
			}
			if(MyRing.Distance > 24000)
			{
				MyRing.Minimum = 24000f;
				if(AtCheck3 == false)
				{
					AtCheck3 = true;
					MyRing.MoveTotal = 0;
					BoomBool = false;
				}
				
			}
			if(MyRing.Distance > 32000)
			{
				MyRing.Minimum = 32000f;
				if(AtCheck4 == false)
				{
					AtCheck4 = true;
					MyRing.MoveTotal = 0;
					BoomBool = false;
				}
				
			}
		}
		// Ambient dust is capped at ring distance / 75. Example: a distance of 5000 allows 66.
		if(TinyList.Count< MyRing.Distance/75 && Dying == false) //small 'ambient' bodies - more appear as time goes on.
		{
			// Below five pieces, one is added every frame, so the first few appear at once.
			if(TinyList.Count < 5)
			{
				TinyList.Add(Instantiate(TinyBodyPrefab, TinyInsPos, Quaternion.identity));
			}
			// Range(1,20) returns 1..19, so the chance is 1 in 19 per frame.
			if(UnityEngine.Random.Range(1,20) == 1) // Every now and then add a random one
			{
				TinyList.Add(Instantiate(TinyBodyPrefab, TinyInsPos, Quaternion.identity));
				TinyTempGO = (GameObject)TinyList[TinyList.Count-1];
				PATemp = (ParticleAnimator) MyRing.gameObject.GetComponent("ParticleAnimator"); // This method assigns a randomly generated color for their inital state - vanilla color hue shift over time.
				// Index 0..4 picks one of the first five animator colours.
				TinyTempGO.renderer.material.SetColor("_Color", PATemp.colorAnimation[UnityEngine.Random.Range(0,PATemp.colorAnimation.Length)]);
			}
		}
		transform.RotateAround(Vector3.zero,Vector3.up,0.03f*Time.deltaTime); // Rotate sun about world.
		Position = gameObject.transform.position; // unused
		// Lerp factor equals timeScale: at 1 the sun snaps to targetScale, at 0.1 it closes 10% of
		// the gap per frame.
		transform.localScale = Vector3.Lerp(transform.localScale, targetScale, Time.timeScale); //smoothly scale our planet to target scale
		transform.Find("Smoke Trail").particleEmitter.maxSize = transform.localScale.x; // Changing sun visual scale over time to adapt to tech progression and bodies consumed.
		sunParticle.particleEmitter.maxSize = transform.localScale.x;
		
		//return total population and total tech level
		SolarPopulation = 0;
		SolarTechScore = 0;
		foreach(Body B in bodiesList)
		{
			
			if(B.MyLife != null) //calculate the solar systems total tech score and total population
			{
				SolarPopulation += (int)B.MyLife.Population;
				SolarTechScore += B.MyLife.TechScore;
			}
			if(B.name=="GenericBody_Prefab(Clone)" && B.SpawnLife == true && B.LifeCounted == false) //count how many planets have life on them
			{
				// LifeCounted makes each planet count toward LifeCount once only.
				LifeCount +=1;
				B.LifeCounted = true;
			}
			// Bodies heavier than 200 that are not used for a mission are allowed life.
			if(B.Mass > 200 && B.UsedForMission == false && B.LifeAllowed == false) // Used in later missions for add the illusion of a spawned body.
			{
				B.LifeAllowed = true;
			}
			if(B.name == "TinyBody(Clone)" && Vector3.Distance(transform.position, B.transform.position)>2200)
			{
				Direction = transform.position - B.transform.position;
				Direction.Normalize();
				// Dust drifting past 2200 from the sun is pushed with a force proportional to its
				// mass.
				B.adjustVelocity(Direction*-(Mathf.Abs(B.Mass)*5000)*Time.deltaTime);
			}
			if(B.Discovered) // if a body is discovered by the large ring, push it off camera.
			{
				if(Vector3.Distance(transform.position, B.transform.position) > MyRing.Distance)
				{
				Direction = transform.position - B.transform.position;
				Direction.Normalize();
				B.adjustVelocity(Direction*-(Mathf.Abs(B.Mass)*1000)*Time.deltaTime);
				}
			}
			else if(B.Discovered == false)
			{
				// Bodies become discovered once they enter the ring radius. Discovered bodies
				// outside it are pushed at 1000 times their mass.
				if(Vector3.Distance(transform.position, B.transform.position) < MyRing.Distance) // The radius around the sun which can discover bodies.
				{
					B.Discovered = true;
				}
			}
			
			DirectionToTranslate = transform.position - B.transform.position;
			DirectionToTranslate.Normalize();
			
			// Pull from the sun scales with both masses. Example: 3 * (100 * 100000) / 3000000 =
			// 10, stored as -10.
			AmountToTranslate = (GravitationalConstant * (B.Mass*Mass)/GravityScale)*-1; //amount we need to move our planet by, adjust for testing
		
			if(B.gameObject.name != "MouseMass")
			{
				BodyLR = (LineRenderer)B.gameObject.GetComponent("LineRenderer");
				if(PlayerControl.MouseMassOn == true)
				{
					distance = Vector3.Distance(PlayerControl.CursorCube.transform.position, (B.transform.position));
					if(distance < PlayerControl.DistanceFallOff)
					{
						if(!B.Locked)
						{
							B.drawLock = false;
							BodyLR.enabled = true;
							BodyLR.SetPosition(0, B.transform.position);
							BodyLR.SetPosition(1,PlayerControl.CursorCube.transform.position);
							BodyLR.SetWidth(20f,1);
							
							DirectionToTranslate = PlayerControl.CursorCube.transform.position - B.transform.position;
							if(B.name != "SuperBit")
							{
								// Only a SuperBit may be pulled off the plane; every other body
								// keeps y at zero.
								DirectionToTranslate.y = 0;
							}
							DirectionToTranslate.Normalize();
							// Adds the cursor pull on top of the sun term. Body mass enters as its
							// fourth root, so mass 16 counts as 2. Distance is divided by camera
							// height / 500000, so a higher camera weakens the pull less. Example:
							// camera y 50000 gives a divisor of 0.1, so distance 1000 acts as
							// 10000.
							AmountToTranslate += ((GravitationalConstant * (Mathf.Sqrt(Mathf.Sqrt(Mathf.Abs(B.Mass)))*10*PlayerControl.CursorCubeBody.Mass))/(distance/(PlayerControl.CameraObjectCameraScript.transform.position.y/500000)))*-1;
						}
					}
					else
					{
						BodyLR.enabled = false;
					}
				}
				else
				{
					BodyLR.enabled = false;
				}
			}
			
			if(B.gameObject.name != "CursorCube") // Freaking Hack
			{
			
			// Every ordered pair is visited, so each pair is tested twice per frame: once as (B,
			// B2) and once as (B2, B).
			foreach(Body B2 in bodiesList){ //Checks for collision
			
				if(B2.gameObject.name != "CursorCube" && B2.gameObject.name != "BlackHoleArm")
				{
					// Bodies farther than 100000 from this sun are handed to another sun.
					if (Vector3.Distance(B.transform.position,transform.position) > 100000 && B.Alive){
					B.FindNewSun(this);
					}
				
					if(B2.Alive && B.Alive){
						if(B.Age > 25 && B2.Age > 25)
						{
							if(B.protection == 0 && B2.protection == 0 && B2 != B){
								if(bodyCollision(B.transform.position,B.transform.localScale.x/2,B2.transform.position,B2.transform.localScale.x/2)){
									// When only one of the pair is an asteroid, nothing merges
									// here. When both are asteroids, the first one absorbs the
									// second.
									if(B2.isAsteroid || B.isAsteroid)
									{
										if(B2.isAsteroid && B.isAsteroid){
											B.Mass += Mathf.Abs(B2.Mass);
											B2.bodyHealth = 0;
											B2.Alive = false;
										}
									}
									else
									{
										// With equal masses both branches run, so both bodies die.
										if(Mathf.Abs(B.Mass)>=Mathf.Abs(B2.Mass)){
											B.Mass += Mathf.Abs(B2.Mass);
											B2.bodyHealth = 0;
											B2.Alive = false;
										}						
										if(Mathf.Abs(B2.Mass)>=Mathf.Abs(B.Mass))
										{
											B2.Mass += Mathf.Abs(B.Mass);
											B.bodyHealth = 0;
											B.Alive = false;
										}
									}
									// Population lost equals the eaten body's mass, clamped so it
									// never goes below zero.
									if(Mathf.Abs(B.Mass)>=Mathf.Abs(B2.Mass)){
										B2.bodyHealth = 0;
										if(B2.name == "GenericBody_Prefab(Clone)" && B.MyLife.Population > 0)
										{
											float PopulationToRemove = B2.Mass;
											PopulationToRemove = Mathf.Clamp(PopulationToRemove,0,B.MyLife.Population);
											B.MyLife.Population -= PopulationToRemove;
											DeathToll +=(int)PopulationToRemove;
											GameObject TDGO = (GameObject)Instantiate(ThumbsDown, B.transform.position, Quaternion.identity);
											TDGO.transform.parent = B.transform;
											// PopTick is set 250 above the new population.
											B.MyLife.PopTick = B.MyLife.Population+250f;
										}
									}
									if(Mathf.Abs(B2.Mass)>=Mathf.Abs(B.Mass)){
										B.bodyHealth = 0;
										if(B.name == "GenericBody_Prefab(Clone)" && B2.MyLife.Population > 0)
										{
											float PopulationToRemove = B.Mass;
											PopulationToRemove = Mathf.Clamp(PopulationToRemove,0,B2.MyLife.Population);
											B2.MyLife.Population -= PopulationToRemove;
											DeathToll +=(int)PopulationToRemove;
											GameObject TDGO = (GameObject)Instantiate(ThumbsDown, B2.transform.position, Quaternion.identity);
											TDGO.transform.parent = B2.transform;
											B2.MyLife.PopTick = B2.MyLife.Population+250f;
										}
									}
								}
							}
							// Overlapping the sun's radius kills the body; the sad face appears
							// only for populated planets.
							if(bodyCollisionSun(B.transform.position,B.transform.localScale.x/2,transform.position,transform.localScale.x/2))
							{
								if(B.name=="GenericBody_Prefab(Clone)" && B.MyLife.Population > 0)
								{
									Instantiate(ThumbsDown, B.transform.position, Quaternion.identity);
								}
								B.Alive=false;
							}
						}
					}
				}
			}
			
			
			// Applied once per body per frame, after the cursor term has been added. The
			// deltaTime*500 factor keeps the push tied to frame time.
			B.adjustVelocity(DirectionToTranslate*AmountToTranslate*(Time.deltaTime*500));
			}
			
			
		}

		// BoomBool is shared by all four milestones, so only one grow detonator spawns until a
		// checkpoint resets the flag.
		if(SolarPopulation > Milestone1 && !AtCheck1)
		{
			MyRing.MoveOut(2000);
			if(BoomBool == false)
			{
				Instantiate(GrowDetPrefab);
				BoomBool = true;
			}
		}
		if(SolarPopulation > Milestone2 && !AtCheck2)
		{
			MyRing.MoveOut(8000);
			if(BoomBool == false)
			{
				Instantiate(GrowDetPrefab);
				BoomBool = true;
			}
		}
		if(SolarPopulation > Milestone3 && !AtCheck3)
		{
			MyRing.MoveOut(16000);
			if(BoomBool == false)
			{
				Instantiate(GrowDetPrefab);
				BoomBool = true;
			}
		}
		if(SolarPopulation > Milestone4 && !AtCheck4)
		{
			MyRing.MoveOut(32000);
			if(BoomBool == false)
			{
				Instantiate(GrowDetPrefab);
				BoomBool = true;
			}
		}
		
	}
	
	/// <summary>
	/// The overlap test is strict: bodies that exactly touch do not collide.
	/// </summary>
	private bool bodyCollision(Vector3 position1, float radius1, Vector3 position2, float radius2){ // Vector3 distance checking against radius.
		if(Vector3.Distance(position1, position2) - (Mathf.Abs(radius1)+Mathf.Abs(radius2)) < 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	private bool bodyCollisionSun(Vector3 position1, float radius1, Vector3 position2, float radius2){ //used for eating bodies collisiion with the sun
		if(Vector3.Distance(position1, position2) - (((Mathf.Abs(radius1))+(Mathf.Abs(radius2))))< 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	private bool NearMiss(Vector3 position1, float radius1, Vector3 position2, float radius2)
	{
		// Counts as a near miss within 300 units beyond the combined radii.
		if(Vector3.Distance(position1, position2) - (((radius1)+(radius2))+300)< 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, while removal from the list happens
	/// immediately. This must not be called while bodiesList is being enumerated.
	/// </summary>
	private void destroyPlanet(Body b)  // Destroyer function
	{
		Destroy(b.gameObject);
		bodiesList.Remove(b);
	}
	
	private bool Vector3NearlyEqual(Vector3 Vector3One, Vector3 Vector3Two, float MaxDifferance)
	{
		Differance = Vector3One - Vector3Two;
		
		if(Differance.magnitude < MaxDifferance)
		{
			return true;
		}
		else
		{
			return false;
		}
		
	}
	private bool floatNearlyEqual(float floatOne, float floatTwo, float MaxDifferance)
	{
		float result = floatOne - floatTwo;
		
		if(Mathf.Abs(result) <  MaxDifferance)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	void OnGUI()
	{
		if(HUDScript.HudEnabled)
		{
			Vector3 Vect1 = PlayerControl.CameraObjectCameraScript.camera.WorldToScreenPoint(CheckVect1); // Simple pos for the checkpoint rects.
			Vector3 Vect2 = PlayerControl.CameraObjectCameraScript.camera.WorldToScreenPoint(CheckVect2);
			Vector3 Vect3 = PlayerControl.CameraObjectCameraScript.camera.WorldToScreenPoint(CheckVect3);
			Vector3 Vect4 = PlayerControl.CameraObjectCameraScript.camera.WorldToScreenPoint(CheckVect4);
			PopulationRect1 = new Rect(Vect1.x - Screen.width/20, Screen.height - Vect1.y, 500,50);
			PopulationRect2 = new Rect(Vect2.x - Screen.width/20, Screen.height - Vect2.y, 500,50);
			PopulationRect3 = new Rect(Vect3.x - Screen.width/20, Screen.height - Vect3.y, 500,50);
			PopulationRect4 = new Rect(Vect4.x - Screen.width/20, Screen.height - Vect4.y, 500,50);
			if (!PlayerControl.CameraObjectCameraScript.Inspecting)
			{
			// The checks run from largest to smallest, so CurrentMilestone ends as the nearest
			// milestone not yet reached. At exactly Milestone4, none of the branches assign it.
			if(SolarPopulation < Milestone4) {
				GUI.Label(PopulationRect4,"Population : "+ SolarPopulation + "/" + Milestone4, PlayerControl.CameraObjectCameraScript.GS);
				CurrentMilestone = Milestone4;
			}
			if(SolarPopulation < Milestone3) {
				GUI.Label(PopulationRect3,"Population : "+ SolarPopulation + "/" + Milestone3, PlayerControl.CameraObjectCameraScript.GS);
				CurrentMilestone = Milestone3;
			}
			if(SolarPopulation < Milestone2) {
				GUI.Label(PopulationRect2,"Population : "+ SolarPopulation + "/" + Milestone2, PlayerControl.CameraObjectCameraScript.GS);
				CurrentMilestone = Milestone2;
			}
			if(SolarPopulation < Milestone1) {
				GUI.Label(PopulationRect1,"Population : "+ SolarPopulation + "/" + Milestone1, PlayerControl.CameraObjectCameraScript.GS);
				CurrentMilestone = Milestone1;
			}
			if(SolarPopulation > Milestone4)
			{				
				CurrentMilestone = float.PositiveInfinity;
			}
			}
		}
	
	}
	public void CallSupernova()
	{
		Instantiate(SupernovaPrefab);
		SupernovaChosen = true;
		Dying = true;
	}
	public void CallBlackHole()
	{
		Instantiate(BlackHole);
		BlackHoleChosen = true;
		Dying = true;
		
	}
	public void SpawnBooster()
	{
		Instantiate(BoosterPrefab);
	}
	public void AddToBoosterList(BoosterCloud BC)
	{
		BoosterList.Add(BC);
	}
}
