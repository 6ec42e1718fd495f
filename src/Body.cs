/*
 * Simulates one orbiting body: each frame it spins, drifts by its velocity divided by its mass,
 * resizes from its mass and counts orbital years. Setup comes in two steps: Start caches
 * components and the HUD, then the first Update runs onBirth. onBirth picks a color style and
 * climate material, attaches the body to the nearest Sun through that sun's AddBodyToList, and
 * gives it a sideways starting velocity. When Alive turns false, OnDeath spawns a sized explosion
 * with a sound, unregisters from the sun and sets DieTime. After that, Update only counts KillTime
 * down until the object is destroyed. Many branches test the GameObject's name, so clone names
 * decide behavior.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Body : MonoBehaviour
{
    public PlayerInteraction PlayerControl;
    public HUD HUDScript;
    public bool Locked;
    private MeshFilter DeformMeshFilter;
    public Mesh DeformMesh;
    /// <summary>
    /// Vertex copy taken from the mesh in Start.
    /// </summary>
    public Vector3[] Verts;
    public TrailRenderer TRComponent;
    public ParticleRenderer AtmosphereEffect;
    public ParticleEmitter AtmosEmit;
    public MaterialWarehouse MW;
    /// <summary>
    /// Update divides velocity by the absolute value of this and takes a square root of it for
    /// scale; onBirth resets it to 100 for most prefab names.
    /// </summary>
    public float Mass = 1f;
    public bool Alive = true;
    public string UserName = string.Empty;
    public bool CanCollide = true;
    /// <summary>
    /// Starts at 10 and Update lowers it by 50 per second, clamping at zero, so it lasts about 0.2
    /// seconds after spawn.
    /// </summary>
    public float protection = 10f;
    public GameObject SatellitePrefab;
    public GameObject MinerPrefab;
    public GameObject VoyagerPrefab;
    public GameObject GBPrefab;
    public ArrayList  SateliteList = new ArrayList();
    public ArrayList  SpaceStationList = new ArrayList();
    public ArrayList  VoyagerList = new ArrayList();
    public Vector3 Position;
    public Vector3 Velocity;
    /// <summary>
    /// Makes the first Update call onBirth, which clears it; onBirth relies on Start having already
    /// cached MyLife and TRComponent.
    /// </summary>
    public bool JustBorn = true;
    public bool Selected;
    public float Age;
    public bool LifeAllowed;
    public bool SpawnLife;
    public bool LifeCounted;
    public float YearsExisted;
    public float TimeOfCreation;
    /// <summary>
    /// Zero until onBirth sets it to 100. Update calls onBirth before its health check, so a new
    /// body is not marked dead on its first frame.
    /// </summary>
    public float bodyHealth;
    public GameObject parent;
    public Sun parentSun;
    private float bodyCollisionDistance;
    public bool bodyCollided;
    public bool isAsteroid;
    public GameObject PointLight;
    private HSBColor MyHSB = new HSBColor();
    public AudioClip Death;
    public bool StyleSet;
    private Sun NewSun;
    private bool ChangingSun;
    /// <summary>
    /// Once DieTime is set, Update lowers this by 500 per second, so the object is destroyed about
    /// 2 seconds after OnDeath (1000 / 500).
    /// </summary>
    private float KillTime = 1000f;
    public LayerMask LM;
    private MeshRenderer MR;
    /// <summary>
    /// Cooldown after a year is counted: set to 10 and lowered by 100 per second, it blocks a
    /// second count for about 0.1 seconds.
    /// </summary>
    private float YearTick;
    /// <summary>
    /// Set by OnDeath for non-mission bodies; while true, Update skips all simulation and runs only
    /// the kill timer.
    /// </summary>
    private bool DieTime;
    public bool drawLock;
    /// <summary>
    /// Screen rectangle in GUI coordinates, rebuilt each live frame in Update and drawn by OnGUI
    /// while Locked is true.
    /// </summary>
    public Rect lockRect;
    public bool Discovered;
    public bool UsedForMission;
    public Life MyLife;
    public style MyStyle;

    // Use this for initialization
    void Start()
    {
        #region Collider Search

        // Clones of the tiny body prefab switch their collider off.
        if (this.name == "TinyBody(Clone)")
        {
            Debug.Log ("Searching for Collider...");
            // If no SphereCollider is attached, the as-cast yields null and setting enabled
            // throws; the catch turns that into a log message.
            try
            {
                SphereCollider MyCollider = this.gameObject.GetComponent("SphereCollider") as SphereCollider;
                MyCollider.enabled = false;
            }
            catch
            {
                Debug.Log ("No Collider found");
            }
        }
        #endregion
        #region Component Assignment
        // Components are fetched by string name, and the as-cast leaves a field null when a
        // component is absent.
        MR = this.gameObject.GetComponent("MeshRenderer") as MeshRenderer;
        TRComponent = this.gameObject.GetComponent("TrailRenderer") as TrailRenderer;
        MyLife = this.gameObject.GetComponent("Life") as Life;
        DeformMeshFilter = this.GetComponent("MeshFilter") as MeshFilter;
        // MeshFilter.mesh returns this object's own mesh instance, so reading its vertices does
        // not touch the shared asset.
        DeformMesh = DeformMeshFilter.mesh;
        Verts = DeformMesh.vertices;
        #endregion
        TimeOfCreation = Time.timeSinceLevelLoad;
        // Update and OnDeath use HUDScript directly, so an object named Control with a HUD
        // component must exist before any Body starts.
        HUDScript = GameObject.Find("Control").GetComponent ("HUD") as HUD;

        // Only the object named CursorCube is put on layer 2; every other body goes to layer 0,
        // and LM is given the matching value.
        if (this.name == "CursorCube")
        {
            this.gameObject.layer = 2;
            this.LM.value = 2;
        }
        else
        {
            this.gameObject.layer = 0;
            this.LM.value = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame; the sun's Dying flag is read so the supernova call is skipped once
        // that sun reports it is dying.
        if (UserName == "_SUPER" && parentSun.Dying == false)
        {
            parentSun.CallSupernova();
        }

        // The integer Random.Range excludes its upper bound and returns 1 to 99, so a SuperBit
        // dies on any frame with a 1 in 99 chance.
        if(this.name == "SuperBit" && UnityEngine.Random.Range(1,100) == 99)
        {
            Alive = false;
        }

        // The kill timer only reaches below zero in the dead branch, so this destroys bodies that
        // finished dying.
        if(KillTime < 0f) Destroy(this.gameObject);

        if(DieTime == false)
        {
        // Living bodies spin at 100 degrees per second about the Y axis.
        this.transform.Rotate(0f, -100f * Time.deltaTime, 0f);


        if (this.name == "GenericBody_Prefab(Clone)" && this.SpawnLife)
        {
            MyLife.MyBody = this;
            // The first time the life has any age while still at stage 0, it moves to stage 1, its
            // clock restarts and an unnamed body gets a random name.
            if (MyLife.Age > 0f && MyLife.StageOfDevelopment < 1)
            {
                MyLife.StageOfDevelopment = 1;
                MyLife.TimeOfCreation = Time.timeSinceLevelLoad;
                if (this.name != "TinyBody(Clone)" && UserName == string.Empty)
                    {
                        UserName = PlayerControl.GameControl.GenerateRandomName();
                    }
            }

            if (MyLife.Age > 20f)
            {
            }

            if (MyLife.Age > 50f)
            {
            }

            if (MyLife.Age > 100f)
            {
            }

            if (MyLife.Age > 125f)
            {
            }
        }
        #region OnBirth
        if (JustBorn)
        {
            onBirth();
        }
        #endregion
        #region AgeBasedProcess

        // A tiny body that grows past mass 50 is replaced: it spawns a generic body at its
        // position and marks itself dead, clearing the camera's firstplanet flag.
        if(this.name == "TinyBody(Clone)" &&  Mass > 50f)
        {
                Instantiate(GBPrefab, this.transform.position, Quaternion.identity);
                Alive = false;

                if(PlayerControl.CameraObjectCameraScript.firstplanet)
                {
                    PlayerControl.CameraObjectCameraScript.firstplanet = false;
                }
        }
        // Age counts frames, not seconds, so thresholds such as 2000 depend on frame rate.
        Age ++;

        if(protection > 0f)
        {
            protection -= 50f * Time.deltaTime;
        }

        if (protection< 0f)
        {
            protection = 0f;
        }

        // Tiny bodies that cannot collide expire after 2000 frames.
        if(CanCollide == false  && this.name == "TinyBody(Clone)" && Age >= 2000f)
            {
                Alive = false;
            }

        #endregion
        #region Shipping
        // The cursor cube neither moves nor rescales here.
        if(this.gameObject.name != "CursorCube")
        {
            if(this.name != "SuperBit")
            {
            // Zeroing Y keeps every body except SuperBit on the XZ plane.
            this.Velocity.y = 0;
            //NOTE: We only set body velocity on 2D plane!
            }
        // The body moves opposite to Velocity, by Velocity / |Mass| * deltaTime * 40. Example:
        // Velocity (0,0,3000), Mass 100, deltaTime 0.02 gives 30 * 0.8 = 24 units along -Z.
        this.transform.Translate(-(this.Velocity / Mathf.Abs(this.Mass)) * (Time.deltaTime * 40), Space.World);
        #endregion

        // Repellers keep their scale. Colliding bodies scale as sqrt(|Mass| * 125), so mass 100
        // gives about 111.8. Tiny bodies scale as sqrt(|Mass| * 30), so mass 30 gives 30.
        // Non-colliding bodies stay at a fixed 30.
        if(this.gameObject.name != "Repeller")
        {
        if(CanCollide)
        {
            if(this.gameObject.name != "TinyBody(Clone)")
            {
        this.transform.localScale = Vector3.one * Mathf.Sqrt(Mathf.Abs(Mass) * 125.0f);
            }
            else
            {
            this.transform.localScale = Vector3.one * Mathf.Sqrt(Mathf.Abs(Mass) * 30.0f);
            }
        }
        else this.transform.localScale = Vector3.one * 30.0f;
        }
        }
        this.Position = this.transform.position;



        if(this.gameObject.name == "GenericBody_Prefab(Clone)" || this.gameObject.name == "GenericBody_Prefab")
        {
            // Above mass 500 the atmosphere emits particles sized Mass/12 to Mass/8; mass 600
            // gives 50 to 75. AtmosEmit is only looked up in onBirth for these same two names.
            if(this.Mass > 500f)
            {
                AtmosEmit.emit = true;
                AtmosphereEffect.enabled = true;
                AtmosEmit.minSize = Mass / 12f;
                AtmosEmit.maxSize = Mass / 8f;
                AtmosEmit.maxEmission = 100f;
                AtmosEmit.maxEnergy = 2f; 
            }
        }


        #region OnDeath
        // OnDeath runs on every dead frame until it sets DieTime, after which this branch is no
        // longer reached.
        if(this.gameObject.name != "CursorCube" && this.Alive == false)
        {
            this.OnDeath();
        }
        // Health is checked after OnDeath, so a body whose health falls below 1 starts dying on
        // the next frame.
        if(bodyHealth < 1) Alive = false;
        #endregion


        #region CheckSun
        // The sun change flagged by FindNewSun(Sun) is applied here: the body leaves the old sun's
        // list, joins the new one, and both parent references are switched.
        if(ChangingSun)
        {
        #region Changing Sun Code
        this.parentSun.bodiesList.Remove (this);
        this.NewSun.AddBodyToList(this);
        this.parentSun = NewSun;
        this.parent = NewSun.gameObject;
        ChangingSun = false;
        #endregion
        }
        #endregion


        #region Achievements 

        // Each achievement fires once per HUD, guarded by its HUD flag, when a generic body passes
        // mass 2000 or 6000.
        if(!HUDScript.MegaPlanet)
        {
        if(this.name == "GenericBody_Prefab(Clone)" && Mass > 2000f)
            {
                HUDScript.TriggerAchievement("Mega Planet!");
                HUDScript.MegaPlanet = true;
            }
        }
        if(!HUDScript.ColossalPlanet)
        {
            if(this.name == "GenericBody_Prefab(Clone)" && Mass > 6000f)
            {
                HUDScript.TriggerAchievement("Colossal Planet!");
                HUDScript.ColossalPlanet = true;
            }
        }
        #endregion


        #region AgeYears
        if(this.gameObject.name == "GenericBody_Prefab(Clone)")
        {
        // A year is counted when a generic body passes through the region 0 < x < 100 with z > 0;
        // YearTick stops the same pass from counting twice. Life years advance only once the life
        // has reached stage 1.
        if (this.transform.position.x > 0f)
        {
            if (this.transform.position.x < 100f && YearTick == 0f)
            {
                if (this.transform.position.z > 0f)
                {
                    this.YearsExisted += 1;
                    YearTick = 10f;
                    if(this.MyLife.StageOfDevelopment > 0)
                    {
                        this.MyLife.AgeYears += 1;
                    }
            }   

                }
            }
            if(YearTick > 0f)
            {
                YearTick -= 100f * Time.deltaTime;
            }

            if(YearTick < 0f)
            {
                YearTick = 0f;
            }
        }


        #endregion

        // WorldToScreenPoint has its origin at the bottom left, so Y is subtracted from
        // Screen.height to get GUI coordinates, which start at the top left.
        lockRect = new Rect(PlayerControl.CameraObjectCameraScript.camera.WorldToScreenPoint(this.transform.position).x, Screen.height - PlayerControl.CameraObjectCameraScript.camera.WorldToScreenPoint(this.transform.position).y, 20, 20);
        }
        else
        {
        #region Timer
        KillTime -= Time.deltaTime * 500f;
        #endregion
        }
    }

    /// <summary>
    /// Called from the first Update rather than Start, and looks up the material warehouse and the
    /// main camera's PlayerInteraction by name.
    /// </summary>
    public void onBirth()
    {
        MW = GameObject.Find("MaterialWarehouse_Prefab").GetComponent("MaterialWarehouse") as MaterialWarehouse;
        PlayerControl = Camera.mainCamera.GetComponent("PlayerInteraction") as PlayerInteraction;

        // Mission bodies keep their preset color, mass and name; only non-mission bodies are
        // randomized here.
        if(!UsedForMission)
        {
        if(!StyleSet)
        {
            // The integer Range(1,6) returns 1 to 5, so each of the five styles is equally likely.
            switch(UnityEngine.Random.Range(1,6))
            {
                case 1:
                    MyHSB = PlayerControl.GameControl.RedFifty;
                    this.renderer.material.color = PlayerControl.GameControl.RedFifty.ToColor();
                    // Tiny bodies and SuperBits get a color but no trail material.
                    if(this.name != "TinyBody(Clone)" && this.name != "SuperBit")
                    {
                        this.TRComponent.material = MW.RedTrail;
                    }
                    MyStyle = style.red;
                    break;
                case 2:
                    MyHSB = PlayerControl.GameControl.BlueFifty;
                    this.renderer.material.color = PlayerControl.GameControl.BlueFifty.ToColor();
                    if(this.name != "TinyBody(Clone)" && this.name != "SuperBit")
                    {
                        this.TRComponent.material = MW.BlueTrail;
                    }
                    MyStyle = style.blue;
                    break;
                case 3:
                    MyHSB = PlayerControl.GameControl.GreenFifty;
                    this.renderer.material.color = PlayerControl.GameControl.GreenFifty.ToColor();
                    if(this.name != "TinyBody(Clone)" && this.name != "SuperBit")
                    {
                        this.TRComponent.material = MW.GreenTrail;
                    }
                    MyStyle = style.green;
                    break;
                case 4:
                    MyHSB = PlayerControl.GameControl.PurpleFifty;
                    this.renderer.material.color = PlayerControl.GameControl.PurpleFifty.ToColor();
                    if(this.name != "TinyBody(Clone)" && this.name != "SuperBit")
                    {
                        this.TRComponent.material = MW.PurpleTrail;
                    }
                    MyStyle = style.purple;
                    break;
                    case 5:
                    MyHSB = PlayerControl.GameControl.YellowFifty;
                    this.renderer.material.color = PlayerControl.GameControl.YellowFifty.ToColor();
                    if(this.name != "TinyBody(Clone)" && this.name != "SuperBit")
                    {
                        this.TRComponent.material = MW.YellowTrail;
                    }
                    MyStyle = style.yellow;
                    break;
            }
        }

        // Every name outside this list has its mass reset to 100; chunks, the cursor, asteroids,
        // tiny bodies and the gas planet keep their own mass.
        if(this.gameObject.name != "Chunk Prefab(Clone)" && 
           this.gameObject.name != "CursorCube" && 
           this.gameObject.name != "Asteroid_Prefab" &&
           this.gameObject.name != "Asteroid_Prefab(Clone)" && 
           this.gameObject.name != "TinyBody(Clone)" &&
           this.gameObject.name != "GasPlanet_Prefab")
        {
            this.Mass = 100f;
        }
        if(this.gameObject.name == "TinyBody(Clone)")
        {
            CanCollide = true;
        }
        
        if(this.name == "GenericBody_Prefab(Clone)")
        {
            UserName = PlayerControl.GameControl.GenerateRandomName();
        }
        }
        #region MaterialSetting
        // Generic bodies then get a whole material chosen by MyLife's climate, which replaces the
        // color set above. This needs the Life component found in Start.
        if(this.name == "GenericBody_Prefab(Clone)")
        {
            switch(MyLife.MyClimate)
            {
                case Climate.Desert:
                    this.renderer.material = MW.Yellow8;
                    break;

                case Climate.Funky:
                    this.renderer.material = MW.Purple8;
                    break;

                case Climate.Magma:
                    this.renderer.material = MW.Red8;
                    break;

                case Climate.Snow:
                    this.renderer.material = MW.Blue1;
                    break;

                case Climate.Tropical:
                    this.renderer.material = MW.Blue8;
                    break;

                case Climate.Woodland:
                    this.renderer.material = MW.Green8;
                    break;
            }
            
        }
        #endregion
        
        
        
        //if its not specifically suited for life, or is an asteroid - no atmosphere
        if(this.gameObject.name == "GenericBody_Prefab(Clone)" || this.gameObject.name == "GenericBody_Prefab")
        {
            //These next two lines are the ones reponsible for wide screen atmospheres.
        AtmosphereEffect = this.transform.FindChild("Particle System").GetComponent("ParticleRenderer") as ParticleRenderer;
            // Generic bodies must have a child named Particle System that carries both particle
            // components.
            AtmosEmit = this.transform.FindChild ("Particle System").GetComponent ("EllipsoidParticleEmitter") as ParticleEmitter;
        }

        // A body with no assigned parent attaches to whichever sun in the game's list is nearest.
        if(parent == null)
        {
            parent = FindNewSun();
        }

        if(parent != null)
            {
                //Update Sun's Reference to Body
            parentSun = parent.GetComponent("Sun") as Sun;
            parentSun.AddBodyToList(this);
            }

        this.transform.LookAt(parentSun.gameObject.transform.position);
        // Unit vector from the sun to the body, used for the tangential start velocity.
        Vector3 dir = this.transform.position - parentSun.transform.position;
        dir.Normalize();

        if(!this.UsedForMission)
        {
            // (-dir.z, dir.x) is dir turned 90 degrees in the XZ plane, and the speed is Mass * 30
            // * distance / 800. Example: mass 100 at distance 800 gives 3000, which Update turns
            // into 1200 units per second.
            this.Velocity.x = (-dir.z * (this.Mass * 30f) * (Vector3.Distance(this.parentSun.transform.position, this.transform.position)/800));
            this.Velocity.z = dir.x * (this.Mass * 30f) * (Vector3.Distance(this.parentSun.transform.position, this.transform.position)/800);
        }
        bodyHealth = 100;

        JustBorn = false;

        // A SuperBit then overrides that velocity with random values from -10000 to 9999 on each
        // axis, keeps its Y component, and gets an integer mass from 100 to 149.
        if(this.name == "SuperBit")
        {
            this.Velocity = new Vector3(UnityEngine.Random.Range(-10000, 10000), UnityEngine.Random.Range(-10000, 10000), UnityEngine.Random.Range(-10000, 10000));
            this.Mass = UnityEngine.Random.Range(100, 150);
        }

    }


    public void adjustVelocity(Vector3 adjustment){
        this.Velocity += adjustment;
    }

    /// <summary>
    /// Picks the nearest sun from the game's sun list and only sets ChangingSun when it differs
    /// from the current one; the list swap happens later in Update.
    /// </summary>
    public void FindNewSun(Sun S)
    {
        float tempDist = float.MaxValue;
                foreach(Sun A in PlayerControl.SunComponent.GameControl.SunList)
                {
                    if(Vector3.Distance(this.transform.position, A.transform.position) < tempDist)
                    {
                        tempDist = Vector3.Distance(this.transform.position, A.transform.position);
                        NewSun = A;
                    }
                }
        if(NewSun != parentSun)
        {
            ChangingSun = true;
        }
    }

    /// <summary>
    /// Returns the nearest sun's GameObject for onBirth, by the same distance scan as the overload
    /// above, which also leaves NewSun set.
    /// </summary>
    public GameObject FindNewSun()
    {
     float tempDist = float.MaxValue;
        foreach(Sun A in PlayerControl.SunComponent.GameControl.SunList)
        {
            if(Vector3.Distance(this.transform.position, A.transform.position) < tempDist)
            {
            tempDist = Vector3.Distance(this.transform.position, A.transform.position);
            NewSun = A;
            }
        }

    return NewSun.gameObject;

    }

    /// <summary>
    /// The Red Death check runs on every call, before the DieTime guard, and fires once per HUD.
    /// </summary>
    public void OnDeath()
    {
        if(this.gameObject.name == "GasPlanet_Prefab" && !HUDScript.RedDeath)
        {

            HUDScript.TriggerAchievement("Red Death");
            HUDScript.RedDeath = true;
        }

        // The cleanup below runs only once: afterwards DieTime is set, or the object is destroyed
        // for mission bodies.
        if(!DieTime)
        {
        TRComponent.time = 0.5f;

        #region Remove Icon
        // Bodies with life lower the sun's life count and add their rounded population to its
        // death toll.
        if(SpawnLife)
        {
            parentSun.LifeCount--;
            parentSun.DeathToll += Mathf.RoundToInt(MyLife.Population);
        }
        GUIPlanet toDestroy = this.GetComponent("GUIPlanet") as GUIPlanet;




        if(toDestroy != null)
        {
            parentSun.RemoveIcon(toDestroy);
            Destroy(toDestroy);
        }

        if(this.name == "TinyBody(Clone)")
            {
            parentSun.TinyList.Remove(this.gameObject);
        
            }

    #endregion
        #region Explosion
        // Size is Mass * 6 clamped to 300–2000, and duration is Mass / 500 clamped to 0.03–1
        // second, with destroyTime 2 seconds later. Example: mass 250 gives size 1500, which also
        // earns Big Boom, and duration 0.5.
        GameObject boom = (GameObject)Instantiate(parentSun.explosion_Prefab, this.transform.position, this.transform.rotation);
            Detonator setter = boom.GetComponent ("Detonator") as Detonator;
            setter.size = Mass * 6;
            setter.size = Mathf.Clamp (setter.size, 300f, 2000f);
            setter.color = this.renderer.material.color;
            setter.duration = Mass / 500;
            setter.duration = Mathf.Clamp (setter.duration, 0.03f, 1f);
            setter.destroyTime = setter.duration + 2f;
            if(!HUDScript.BigBoom && setter.size > 1000f)
            {
                HUDScript.TriggerAchievement("Big Boom!");
                HUDScript.BigBoom = true;
            }
            AudioSource TempA = (AudioSource)boom.GetComponent("AudioSource");
            if(HUDScript.MuteOn == false)
            {
            TempA.volume = 0.5f;
            }
            else
            {
                TempA.volume = 0f;
            }
            // Other bodies pick one of eleven clips, Range(1,12) giving 1 to 11, from the tiny set
            // below mass 100 or the large set at 100 and above. SuperBits pick one of three
            // explosion clips.
            if(this.name != "SuperBit")
            {
            if(Mass < 100)
            {
                switch(UnityEngine.Random.Range(1, 12))
                {
                    case 1:
                        TempA.clip = parentSun.CollisionTinyBody1;
                    break;
                    case 2:
                        TempA.clip = parentSun.CollisionTinyBody2;
                    break;
                    case 3:
                        TempA.clip = parentSun.CollisionTinyBody3;
                    break;
                    case 4:
                        TempA.clip = parentSun.CollisionTinyBody4;
                    break;
                    case 5:
                        TempA.clip = parentSun.CollisionTinyBody5;
                    break;
                    case 6:
                        TempA.clip = parentSun.CollisionTinyBody6;
                    break;
                    case 7:
                        TempA.clip = parentSun.CollisionTinyBody7;
                    break;
                    case 8:
                        TempA.clip = parentSun.CollisionTinyBody8;
                    break;
                    case 9:
                        TempA.clip = parentSun.CollisionTinyBody9;
                    break;
                    case 10:
                        TempA.clip = parentSun.CollisionTinyBody10;
                    break;
                    case 11:
                        TempA.clip = parentSun.CollisionTinyBody11;
                    break;
                }
            }
            if(Mass >= 100)
            {
                switch(UnityEngine.Random.Range(1, 12))
                {
                    case 1:
                        TempA.clip = parentSun.CollisionLargeBody1;
                        break;
                    case 2:
                        TempA.clip = parentSun.CollisionLargeBody2;
                        break;
                    case 3:
                        TempA.clip = parentSun.CollisionLargeBody3;
                        break;
                    case 4:
                        TempA.clip = parentSun.CollisionLargeBody4;
                        break;
                    case 5:
                        TempA.clip = parentSun.CollisionLargeBody5;
                        break;
                    case 6:
                        TempA.clip = parentSun.CollisionLargeBody6;
                        break;
                    case 7:
                        TempA.clip = parentSun.CollisionLargeBody7;
                        break;
                    case 8:
                        TempA.clip = parentSun.CollisionLargeBody8;
                        break;
                    case 9:
                        TempA.clip = parentSun.CollisionLargeBody9;
                        break;
                    case 10:
                        TempA.clip = parentSun.CollisionLargeBody10;
                        break;
                    case 11:
                        TempA.clip = parentSun.CollisionLargeBody11;
                        break;
                }
            }
            }
            else
            {
            switch(UnityEngine.Random.Range(1, 4))
            {
                case 1:
                    TempA.clip = parentSun.ExplosionReal;
                    break;
                
                case 2:
                    TempA.clip = parentSun.ExplosionReal2;
                    break;
                    
                case 3:
                    TempA.clip = parentSun.ExplosionReal3;
                    break;
            }
            }
            #endregion






            parentSun.bodiesList.Remove(this);

            // The body is hidden and its children removed at once, while the object itself lives
            // on until KillTime runs out.
            renderer.enabled = false;
            for(int i = 0; i < this.transform.GetChildCount(); i++)
            {
            Destroy(this.transform.GetChild(i).gameObject);
            }
        // Mission bodies are destroyed immediately instead of going through the kill timer.
        if(!UsedForMission)
        {
        DieTime = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
        }
    }
    
    /// <summary>
    /// Moves f1 toward f2 by deltaTime * speed per call (speed 10 at deltaTime 0.016 gives 0.16).
    /// The step is not clamped, so f1 can land past f2 and then step back.
    /// </summary>
    public void SmoothFloat(ref float f1, float f2, float speed)
    {
        if(f1 < f2)
        {
            f1 += Time.deltaTime * speed;
        }
        if(f1 > f2)
        {
            f1 -= Time.deltaTime * speed;
        }
    }

    private void SmoothTransform(Vector3 Current, Vector3 Target, float Speed)
    {
        Vector3.Lerp(Current, Target, Time.deltaTime * Speed);
    }

    /// <summary>
    /// The new hue is the mean of the current and given hues (0.2 and 0.6 give 0.4), with
    /// saturation fixed at 0.5 and brightness at 1.
    /// </summary>
    public void ReevaluateColor(Color c, float mass)
    {
        HSBColor ColorA = new HSBColor(this.renderer.material.color);
        HSBColor ColorB = new HSBColor(c);
        ColorA.h = (ColorA.h + ColorB.h) / 2f;
        ColorA.b = 1f;
        ColorA.s = 0.5f;
        this.renderer.material.color = ColorA.ToColor ();
    }

    void OnGUI()
    {
        if(Locked)
        {
            // Draws the lock texture at the screen position computed in Update.
            GUI.DrawTexture (lockRect, PlayerControl.GameControl.Lock);
        }
    }
}
