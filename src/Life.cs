/*
 * Grows life on a planet body. Once StageOfDevelopment is above zero, population rises randomly up
 * to twice the body's mass, and tech points accrue on a timer that lifts the stage through five
 * thresholds. Each change of stage spawns scenery or buildings onto random mesh vertices of the
 * body, chosen by a random climate and sized by mass. Spawned models and their scales are kept in
 * two parallel lists, and ResizeModels restores those scales every frame while the body is alive.
 * Start must run first to find the control object that supplies the prefabs.
 */
using UnityEngine;
using System.Collections;
public class Life : MonoBehaviour {


    public Body MyBody;
    public float Population;
    public int StageOfDevelopment;
    private int OldStageOfDevelopment;
    public Control GameControl;
    GameObject TempGO;

    Vector3 RandomVector3;
    public Climate MyClimate;
    Vector3 SpawnVert;
    public float AgeYears;
    public float TimeOfCreation;
    public int RandomNumber;

    /// <summary>
    /// Parallel lists: GenerateModel appends a model and its local scale together, so the same
    /// index in both refers to the same model.
    /// </summary>
    public ArrayList ModelsOnPlanet = new ArrayList();
    public ArrayList ModelsScale = new ArrayList();

    public GameObject ThumbsUpSubtle;

    public int TechScore;
    public float TechTick;
    public float PopTick;
    // Use this for initialization
    public float Age = -1;

    public void Start()
    {
        GameControl = GameObject.Find("Control").GetComponent("Control") as Control;
       // Integer Random.Range excludes its upper bound, so the cast yields values 0 through 5, one
       // for each climate case below.
       MyClimate = (Climate)UnityEngine.Random.Range(0, 6);
    }
    bool FirstUpdate = true;
    // Update is called once per frame
    public void Update()
    {

        if (Input.GetKeyDown(KeyCode.F3))
        {

        }
        if (FirstUpdate)
        {
            FirstUpdate = false;

        }
        ResizeModels();


        // Clamped at zero and rounded each frame, since the random growth step below can be
        // negative.
        if (Population < 0)
        {
            Population = 0;
        }
        Population = Mathf.RoundToInt(Population);

        // Each time population passes PopTick, the threshold moves 250 past the current value: at
        // 300 with PopTick 0 one icon spawns, and the next needs more than 550.
        if (Population > PopTick)
        {
            PopTick = Population + 250;
            if (MyBody.Alive)
            {
           GameObject GO =    GameObject.Instantiate(ThumbsUpSubtle, transform.position, Quaternion.identity) as GameObject;
                   GO.transform.parent = transform;
            }
        }



  

        if (StageOfDevelopment > 0)
        {
            Age += Time.deltaTime;

            // The growth step is deltaTime times a random float from -100 to 300, about +100 per
            // second on average; at 60 fps a frame adds roughly -2 to +5 after rounding. The check
            // below caps it, so with mass 500 population stops at 1000.
            if (Population < MyBody.Mass *2)
            {
            Population += Mathf.Round(Time.deltaTime * UnityEngine.Random.Range(-100, 300));

            

            }
            if (Population > MyBody.Mass * 2)
            {
                Population = MyBody.Mass *2;
            }
                // Tech points are awarded every 2 units, which at timeScale 1 means every 0.4
                // seconds; the scaled deltaTime makes this follow game speed.
                TechTick += Time.deltaTime * 5;
                // Each tick scores points by stage and spawns the selected sun's TechUp effect as
                // a child of this object.
                if (TechTick > 2)
                {
                    TechTick = 0;
                    TechScoring();
                 GameObject GO =   GameObject.Instantiate(GameControl.SelectedSunComponent.TechUp, gameObject.transform.position, Quaternion.identity) as GameObject;
                    GO.transform.parent = gameObject.transform;


                }


                // Only the current stage's threshold is tested, so the stage rises at most one
                // step per frame. With TechScoring's gains, stage 1 needs 6 ticks (1200) and stage
                // 2 five more (3200). Four ticks each then reach 6400, 12800 and 25600, ending at
                // stage 6, which has no case here or in TechScoring.
                switch (StageOfDevelopment)
                {
                    case 1:
                        if (TechScore > 1000)
                            StageOfDevelopment += 1;


                        break;
                    case 2:
                        if (TechScore > 3000)
                            StageOfDevelopment += 1;


                        break;
                    case 3:
                        if (TechScore > 6000)
                            StageOfDevelopment += 1;


                        break;
                    case 4:
                        if (TechScore > 12000)
                            StageOfDevelopment += 1;


                        break;
                    case 5:
                        if (TechScore > 24000)
                            StageOfDevelopment += 1;


                        break;
                }

        }

        // OldStageOfDevelopment starts at 0 and is synced at the end of every Update, so models
        // spawn once per change, including the first move from 0 to 1. Nothing here removes
        // earlier models, so stages stack.
        if (StageOfDevelopment != OldStageOfDevelopment)
        {
            // Mass is clamped to 10..1000, and the integer part divided by 100 gives a multiplier
            // from 0 to 10. Mass 250 gives 2, so 90 cacti at stage 1, while any mass under 100
            // spawns none of the mass-scaled models; stage 5 counts are fixed.
            float PlanetInteger = MyBody.Mass;
            PlanetInteger = Mathf.Clamp(PlanetInteger, 10, 1000);

            // Stages 3 and 4 use the same castle and skyscraper set in every climate, while stages
            // 1 and 2 vary by climate; the last three arguments are the scale range and an Euler
            // tilt.
            switch (MyClimate)
            {
                
                case Climate.Desert:
                    switch (StageOfDevelopment)
                    {


                        case 1:
                            GenerateModel(GameControl.Cactus, 45*((int)PlanetInteger/100), 20, 25, new Vector3(0, 180, 0));
                            break;
                        case 2:
                            GenerateModel(GameControl.TeePee, 4 * ((int)PlanetInteger / 100), 80, 100, new Vector3(0, 180, 0));
                            break;
                        case 3:
                            GenerateModel(GameControl.Castle, 3 * ((int)PlanetInteger / 100), 150, 150, new Vector3(90, 180, 0));
                            break;
                        case 4:
                            GenerateModel(GameControl.SkyScraper2, 3 * ((int)PlanetInteger / 100), 190, 190, new Vector3(0, 180, 0));
                            break;
                        case 5:
                            GenerateModel(GameControl.SpaceNeedle, 1, 20, 20, new Vector3(180, 180, 0));
                            GenerateModel(GameControl.Observatory, 1, 25, 25, new Vector3(0, 180, 0));
                            GenerateModel(GameControl.SatDish, 3, 30, 30, new Vector3(0, 180, 0));
                            break;
                    }
                    break;
                case Climate.Tropical:
                    switch (StageOfDevelopment)
                    {


                        case 1:
                            GenerateModel(GameControl.PalmTree, 40 * ((int)PlanetInteger / 100), 110, 120, new Vector3(90, 180, 0));
                            break;
                        case 2:
                            GenerateModel(GameControl.Hut3, 7 * ((int)PlanetInteger / 100), 150, 160, new Vector3(0, 180, 0));
                            break;
                        case 3:
                            GenerateModel(GameControl.Castle, 3 * ((int)PlanetInteger / 100), 150, 150, new Vector3(90, 180, 0));
                            break;
                        case 4:
                            GenerateModel(GameControl.SkyScraper2, 3 * ((int)PlanetInteger / 100), 190, 190, new Vector3(0, 180, 0));
                            break;
                        case 5:
                            GenerateModel(GameControl.SpaceNeedle, 1, 20, 20, new Vector3(0, 180, 0));
                            GenerateModel(GameControl.Observatory, 1, 25, 25, new Vector3(0, 180, 0));
                            GenerateModel(GameControl.SatDish, 3, 30, 30, new Vector3(0, 180, 0));
                            break;
                    }
                    break;
                case Climate.Snow:
                    switch (StageOfDevelopment)
                    {


                        case 1:
                            GenerateModel(GameControl.PineTree, 40 * ((int)PlanetInteger / 100), 1, 1.25f, new Vector3(90, 180, 0));
                            break;
                        case 2:
                            GenerateModel(GameControl.Igloo, 5 * ((int)PlanetInteger / 100), 170, 170, new Vector3(90, 180, 0));
                            break;
                        case 3:
                            GenerateModel(GameControl.Castle, 3 * ((int)PlanetInteger / 100), 150, 150, new Vector3(90, 180, 0));
                            break;
                        case 4:
                            GenerateModel(GameControl.SkyScraper2, 3 * ((int)PlanetInteger / 100), 190, 190, new Vector3(0, 180, 0));
                            break;
                        case 5:
                            GenerateModel(GameControl.SpaceNeedle, 1, 20, 20, new Vector3(0, 180, 0));
                            GenerateModel(GameControl.Observatory, 1, 25, 25, new Vector3(0, 180, 0));
                            GenerateModel(GameControl.SatDish, 3, 30, 30, new Vector3(0, 180, 0));
                            break;
                    }
                    break;
                case Climate.Woodland:
                    switch (StageOfDevelopment)
                    {


                        case 1:
                            GenerateModel(GameControl.WoodlandTree, 40 * ((int)PlanetInteger / 100), 0.5f, 3, new Vector3(90, 180, 0));
                            break;
                        case 2:
                            GenerateModel(GameControl.Hut1, 7 * ((int)PlanetInteger / 100), 120, 120, new Vector3(0, 180, 0));
                            break;
                        case 3:
                            GenerateModel(GameControl.Castle, 3 * ((int)PlanetInteger / 100), 150, 150, new Vector3(90, 180, 0));
                            break;
                        case 4:
                            GenerateModel(GameControl.SkyScraper2, 3 * ((int)PlanetInteger / 100), 190, 190, new Vector3(0, 180, 0));
                            break;
                        case 5:
                            GenerateModel(GameControl.SpaceNeedle, 1, 20, 20, new Vector3(0, 180, 0));
                            GenerateModel(GameControl.Observatory, 1, 25, 25, new Vector3(0, 180, 0));
                            GenerateModel(GameControl.SatDish, 3, 30, 30, new Vector3(0, 180, 0));
                            break;
                    }
                    break;
                case Climate.Magma:
                    switch (StageOfDevelopment)
                    {


                        case 1:
                            GenerateModel(GameControl.PalmTree, 40 * ((int)PlanetInteger / 100), 110, 120, new Vector3(90, 180, 0));
                            break;
                        case 2:
                            GenerateModel(GameControl.TeePee, 4 * ((int)PlanetInteger / 100), 80, 100, new Vector3(0, 180, 0));
                            break;
                        case 3:
                            GenerateModel(GameControl.Castle, 3 * ((int)PlanetInteger / 100), 150, 150, new Vector3(90, 180, 0));
                            break;
                        case 4:
                            GenerateModel(GameControl.SkyScraper2, 3 * ((int)PlanetInteger / 100), 190, 190, new Vector3(0, 180, 0));
                            break;
                        case 5:
                            GenerateModel(GameControl.SpaceNeedle, 1, 20, 20, new Vector3(0, 180, 0));
                            GenerateModel(GameControl.Observatory, 1, 25, 25, new Vector3(0, 180, 0));
                            GenerateModel(GameControl.SatDish, 3, 30, 30, new Vector3(0, 180, 0));
                            break;
                    }
                    break;
                case Climate.Funky:
                    switch (StageOfDevelopment)
                    {


                        case 1:
                            GenerateModel(GameControl.Mushroom, 20 * ((int)PlanetInteger / 100), 10, 30, new Vector3(90, 180, 0));
                            GenerateModel(GameControl.Mushroom2, 20 * ((int)PlanetInteger / 100), 10, 30, new Vector3(90, 180, 0));
                            break;
                        case 2:
                            GenerateModel(GameControl.Hut2, 7 * ((int)PlanetInteger / 100), 100, 150, new Vector3(90, 180, 0));
                            break;
                        case 3:
                            GenerateModel(GameControl.Castle, 3 * ((int)PlanetInteger / 100), 150, 150, new Vector3(90, 180, 0));
                            break;
                        case 4:
                            GenerateModel(GameControl.SkyScraper2, 3 * ((int)PlanetInteger / 100), 190, 190, new Vector3(0, 180, 0));
                            break;
                        case 5:
                            GenerateModel(GameControl.SpaceNeedle, 1, 20, 20, new Vector3(0, 180, 0));
                            GenerateModel(GameControl.Observatory, 1, 25, 25, new Vector3(0, 180, 0));
                            GenerateModel(GameControl.SatDish, 3, 30, 30, new Vector3(0, 180, 0));
                            break;
                    }
                    break;
            }


           
        }
        // Runs every frame after the spawn check, so the next frame sees no change unless the
        // stage moves again.
        OldStageOfDevelopment = StageOfDevelopment;

        

	
	}
    /// <summary>
    /// Spawns Count copies of model on random vertices of MyBody; a Count of 0 or less spawns
    /// nothing.
    /// </summary>
    public void GenerateModel(GameObject model, int Count, float Min, float Max, Vector3 rotation)
    {
        

             for (int i = 0; i < Count; i++)
             {
                 // Integer Range excludes its upper bound, so the index is 1 through Length - 2
                 // and the first and last vertices are never picked.
                 RandomNumber = UnityEngine.Random.Range(1, MyBody.Verts.Length-1);
                 SpawnVert = MyBody.Verts[RandomNumber];


                 TempGO = GameObject.Instantiate(model, MyBody.transform.TransformPoint(SpawnVert), Quaternion.identity) as GameObject;

                 // Uniform scale from Min to Max; the model then faces the body's center and gets
                 // rotation in its own local axes, so the same tilt applies on every side of the
                 // body.
                 TempGO.transform.localScale = UnityEngine.Vector3.one * UnityEngine.Random.Range(Min, Max);
                 TempGO.transform.LookAt(MyBody.transform.position);
                 TempGO.transform.Rotate(rotation);
                 // Assigning the parent keeps world scale, so the localScale read below is
                 // relative to the body's scale at that moment; ResizeModels reapplies it so
                 // models follow later changes of the body's scale.
                 TempGO.transform.parent = MyBody.transform;
                 ModelsOnPlanet.Add(TempGO);

                 ModelsScale.Add(TempGO.transform.localScale);
                 
             }
        
    }

    /// <summary>
    /// Only with life started and the body alive; each model's position in ModelsOnPlanet is looked
    /// up to fetch its stored scale from the parallel list.
    /// </summary>
    public void ResizeModels()
    {
        if (StageOfDevelopment > 0)
        {
            if (MyBody.Alive)
            {
                foreach (GameObject Model in ModelsOnPlanet)
                {

                    int Index = ModelsOnPlanet.IndexOf(Model);

                    Model.transform.localScale = (Vector3)ModelsScale[Index];

                }
            }
        }
    }

    /// <summary>
    /// Points per tick double with each stage, from 200 up to 3200; any other stage adds nothing.
    /// </summary>
    public void TechScoring()
    {
    switch (StageOfDevelopment)
                {
                    case 1:
                           TechScore += 200;
 


                        break;
                    case 2:
                            TechScore += 400;


                        break;
                    case 3:
                            TechScore += 800;


                        break;
                    case 4:
                            TechScore += 1600;


                        break;
                    case 5:
                            TechScore += 3200;


                        break;
                }
    
    
    
    
    }

}
