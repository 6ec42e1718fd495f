// The host's part: the four scenes in build order, built in code with the objects the scripts find
// by name or that Unity's inspector would have assigned. Art is a blank placeholder named after its
// field; values the inspector would set are chosen so that the game plays.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Guards the build order: a second registration would append the four names again, so the
    /// scene list would hold duplicates.
    /// </summary>
    static bool registered;

    /// <summary>
    /// The order of these calls is the build order, so LoadLevel(1) is Main, 2 is Lumos and 3 is
    /// Loader; each builder runs on every load, so each load builds fresh objects.
    /// </summary>
    public static void Register()
    {
        if (registered) return;
        registered = true;
        Host.AddScene("InitialScene", () => new GameObject("InitialScene").AddComponent<InitialScene>());
        Host.AddScene("Main", () => Art(new GameObject("FrontEnd").AddComponent<FrontEnd>()));
        Host.AddScene("Lumos", Game);
        Host.AddScene("Loader", () => Art(new GameObject("Loader").AddComponent<LoadScript>()));
    }

    // Fills each empty public art field (textures, skins, sounds, fonts, materials) with a blank
    // placeholder named after the field.
    static T Art<T>(T component) where T : Component
    {
        // Only public instance fields are considered, and a field that is already set keeps its
        // value; fields assigned after Art overwrite its placeholders.
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // A field declared as Texture is filled with a Texture2D.
            Type type = f.FieldType == typeof(Texture) ? typeof(Texture2D) : f.FieldType;
            bool art = type == typeof(Texture2D) || type == typeof(GUISkin) || type == typeof(AudioClip) || type == typeof(Font) || type == typeof(Material) || type == typeof(Cubemap);
            if (art && f.GetValue(component) == null)
            {
                // Needs a public parameterless constructor on each art type.
                var placeholder = (UnityEngine.Object)Activator.CreateInstance(type);
                placeholder.name = f.Name;
                f.SetValue(component, placeholder);
            }
        }
        return component;
    }

    /// <summary>
    /// The parent is set before the scale, so the scale is local: a child of scale 5 under a parent
    /// of scale 300 ends up 1500 in world terms.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float scale = 1)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent;
        g.transform.localScale = Vector3.one * scale;
        return g;
    }

    // A visible object: a mesh, a renderer and its material.
    static GameObject Shape(string name, Mesh mesh, Transform parent = null, float scale = 1)
    {
        GameObject g = Make(name, parent, scale);
        g.AddComponent<MeshFilter>().sharedMesh = mesh;
        g.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = name };
        return g;
    }

    /// <summary>
    /// 13 rings from latitude -90 to +90 in 15° steps, each with 24 points every 15° of longitude,
    /// give 312 vertices on a sphere of radius 0.5. The poles repeat 24 times, and only vertices
    /// are set, with no triangles.
    /// </summary>
    static Mesh Sphere()
    {
        var points = new System.Collections.Generic.List<Vector3>();
        for (int i = 0; i <= 12; i++)
            for (int j = 0; j < 24; j++)
            {
                float lat = Mathf.Deg2Rad * (i * 15 - 90), lon = Mathf.Deg2Rad * j * 15;
                points.Add(new Vector3((float)(Math.Cos(lat) * Math.Cos(lon)), (float)Math.Sin(lat), (float)(Math.Cos(lat) * Math.Sin(lon))) * 0.5f);
            }
        return new Mesh { name = "Sphere", vertices = points.ToArray() };
    }

    /// <summary>
    /// An 11 by 11 grid one unit apart on y = 0: i = 0 gives (-5, 0, -5), i % 11 picks the column
    /// and i / 11 the row, and i = 120 gives (5, 0, 5), so the plane is a 10 by 10 square.
    /// </summary>
    static Mesh Plane()
    {
        var points = new Vector3[121];
        for (int i = 0; i < 121; i++) points[i] = new Vector3(i % 11 - 5, 0, i / 11 - 5);
        return new Mesh { name = "Plane", vertices = points };
    }

    static GameObject Prefab(string name)
    {
        return Host.Template(Make(name));
    }

    /// <summary>
    /// A detonator prefab of the given size, with destroyTime fixed at 3.
    /// </summary>
    static GameObject Blast(string name, float size)
    {
        GameObject g = Make(name);
        Detonator d = g.AddComponent<Detonator>();
        d.size = size;
        d.destroyTime = 3;
        return Host.Template(g);
    }

    /// <summary>
    /// A standalone audio source; Art gives it a placeholder clip named "clip".
    /// </summary>
    static AudioSource Sound(string name)
    {
        return Art(new GameObject(name).AddComponent<AudioSource>());
    }

    // A body prefab: what Body reads from its own object.
    static GameObject BodyPrefab(string name, float mass, bool collider)
    {
        GameObject g = Shape(name, Sphere());
        Body body = g.AddComponent<Body>();
        body.Mass = mass;
        Art(g.AddComponent<TrailRenderer>());
        g.AddComponent<LineRenderer>().enabled = false;
        // Without a collider the body is not hit by rays; the cursor relies on this so the
        // pointer's ray passes through it.
        if (collider) g.AddComponent<SphereCollider>();
        return g;
    }

    static void Game()
    {
        Mesh sphere = Sphere();

        // Prefabs.
        GameObject explosion = Make("Explosion");
        explosion.AddComponent<Detonator>();
        explosion.AddComponent<AudioSource>();
        Host.Template(explosion);
        GameObject thumbsUp = Prefab("ThumbsUp"), thumbsDown = Prefab("ThumbsDown"), techUp = Prefab("TechUp");
        GameObject satellite = Make("Satellite");
        satellite.AddComponent<ShipScript>();
        Host.Template(satellite);

        // The template is marked only after the particle child is added below, because marking
        // covers only the children present at that moment. A child added later would stay live,
        // ticked and findable.
        GameObject planet = BodyPrefab("GenericBody_Prefab", 100, true);
        Life life = planet.AddComponent<Life>();
        life.ThumbsUpSubtle = thumbsUp;
        planet.GetComponent<Body>().SatellitePrefab = satellite;
        GameObject atmosphere = Make("Particle System", planet.transform);
        atmosphere.AddComponent<ParticleRenderer>().enabled = false;
        atmosphere.AddComponent<EllipsoidParticleEmitter>().emit = false;
        Host.Template(planet);

        // The tiny body's GBPrefab points at the planet template.
        GameObject dust = BodyPrefab("TinyBody", 10, true);
        dust.GetComponent<Body>().GBPrefab = planet;
        GameObject smoke = Make("Smoke Trail", dust.transform);
        smoke.AddComponent<ParticleEmitter>();
        smoke.AddComponent<ParticleRenderer>();
        Host.Template(dust);

        GameObject asteroid = BodyPrefab("Asteroid_Prefab", 30, true);
        asteroid.GetComponent<Body>().isAsteroid = true;
        Host.Template(asteroid);
        GameObject chunk = Host.Template(BodyPrefab("Chunk Prefab", 40, true));

        GameObject bigText = Make("BigTextObject");
        Art(bigText.AddComponent<BigTextDisplay>());
        Host.Template(bigText);
        GameObject smallText = Make("SmallTextObject");
        Art(smallText.AddComponent<SmallTextDisplay>());
        Host.Template(smallText);

        GameObject booster = Make("Booster");
        booster.AddComponent<ParticleAnimator>();
        booster.AddComponent<BoosterCloud>().DeathDet = Blast("BoosterBurst", 500);
        Host.Template(booster);

        GameObject blackHole = Make("BlackHole");
        blackHole.AddComponent<BlackHole>();
        Host.Template(blackHole);

        // The scene.
        GameObject control = Make("Control");
        Control controlScript = Art(control.AddComponent<Control>());
        controlScript.asteroid = asteroid;
        controlScript.BodyRand = planet;
        controlScript.TinyBody = dust;
        // GetFields without flags returns only public fields. Every GameObject field still null
        // after the three assignments above gets an empty template named after the field, except
        // SelectedSunGO, which stays null.
        foreach (FieldInfo f in typeof(Control).GetFields())
            if (f.FieldType == typeof(GameObject) && f.GetValue(controlScript) == null && f.Name != "SelectedSunGO")
                f.SetValue(controlScript, Prefab(f.Name));
        HUD hud = Art(control.AddComponent<HUD>());
        hud.BigTextObject = bigText;
        hud.SmallTextObject = smallText;
        hud.FireHighScoreObject = Prefab("HighScoreObject");
        Art(control.AddComponent<GameProgression>());
        TutorialScript tutorial = Art(control.AddComponent<TutorialScript>());
        tutorial.TutorialOn = false;
        tutorial.ChunkPrefab = chunk;
        Art(control.AddComponent<EnergyBar>());
        Art(control.AddComponent<AudioSource>());
        control.AddComponent<LineRenderer>();

        // Camera.main finds the camera by this exact name. Euler(90, 0, 0) turns the forward axis
        // from (0, 0, 1) to (0, -1, 0), so the camera looks straight down onto the y = 0 plane.
        GameObject camera = Make("Main Camera");
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        Camera lens = camera.AddComponent<Camera>();
        lens.nearClipPlane = 1;
        lens.farClipPlane = 100000;
        Art(camera.AddComponent<CameraScriptWithInspector>());
        PlayerInteraction player = camera.AddComponent<PlayerInteraction>();
        player.body_Prefab = planet;
        camera.AddComponent<CinematicMode>();

        // Two suns are built the same way: the first is the live one the player starts with, and
        // the second becomes the template for new suns. Each MakeSun call makes its own blasts and
        // checkpoints, so the two share none of them.
        GameObject sun = MakeSun(sphere, dust, explosion, thumbsUp, thumbsDown, techUp, booster, blackHole);
        player.SelectedObject = sun;
        GameObject sunPrefab = MakeSun(sphere, dust, explosion, thumbsUp, thumbsDown, techUp, booster, blackHole);
        player.SunPrefab = Host.Template(sunPrefab);

        // Mass 10000 and no collider; it stays live and carries its own plane and light.
        GameObject cursor = BodyPrefab("CursorCube", 10000, false);
        Shape("Plane", Plane(), cursor.transform);
        Make("CubeLight", cursor.transform).AddComponent<Light>();

        new GameObject("Cube Particle System").AddComponent<ParticleEmitter>();
        new GameObject("CubeHeatWave").AddComponent<Detonator>().size = 100;
        Sound("SFX");
        Sound("HudSound");
        Sound("WindSFX");
        GameObject warehouse = Make("MaterialWarehouse_Prefab");
        Art(warehouse.AddComponent<MaterialWarehouse>());

        // The plane of the orbits, on layer 0, that the pointer's ray lands on.
        GameObject mainPlane = Shape("MainPlane", Plane(), null, 1000);
        // The box is 1000 by 1 by 1000 at scale 1000, centred at local y -0.5, which is world y
        // -500 with a half-height of 500. Its top face therefore lies exactly at y = 0, and a ray
        // from the camera above stops on the orbit plane.
        BoxCollider floor = mainPlane.AddComponent<BoxCollider>();
        floor.size = new Vector3(1000, 1, 1000);
        floor.center = new Vector3(0, -0.5f, 0);
    }

    static GameObject MakeSun(Mesh sphere, GameObject dust, GameObject explosion, GameObject thumbsUp, GameObject thumbsDown, GameObject techUp, GameObject booster, GameObject blackHole)
    {
        // Scale 300 on the radius-0.5 sphere mesh makes a sun 150 units in radius.
        GameObject sun = Shape("Sun", sphere, null, 300);
        Sun s = Art(sun.AddComponent<Sun>());
        s.TinyBodyPrefab = dust;
        s.explosion_Prefab = explosion;
        s.ThumbsUp = thumbsUp;
        s.ThumbsDown = thumbsDown;
        s.TechUp = techUp;
        s.BoosterPrefab = booster;
        s.BlackHole = blackHole;
        s.GrowDetPrefab = Blast("GrowDetonator", 1500);
        s.SupernovaPrefab = Blast("Supernova", 2000);
        s.FinalExplosion = Blast("FinalExplosion", 2000);
        // Each checkpoint is both stored on the Sun and placed on the +z axis, at 5000, 10000,
        // 24000 and 32000 in order.
        GameObject[] checkpoints = { s.CheckPoint1 = Prefab("CheckPoint1"), s.CheckPoint2 = Prefab("CheckPoint2"), s.CheckPoint3 = Prefab("CheckPoint3"), s.CheckPoint4 = Prefab("CheckPoint4") };
        float[] distances = { 5000, 10000, 24000, 32000 };
        for (int i = 0; i < 4; i++) checkpoints[i].transform.position = new Vector3(0, 0, distances[i]);

        // The ring is its own threshold: it orbits at the edge of the sun's area of influence.
        GameObject ring = Make("Ring", sun.transform);
        // This sets the world position after parenting, so the ring starts 2000 units out along +z
        // from the origin.
        ring.transform.position = new Vector3(0, 0, 2000);
        RingScript ringScript = Art(ring.AddComponent<RingScript>());
        ring.AddComponent<ParticleAnimator>();
        ringScript.Thresholder = ring;
        // Local scale 5 under the sun's 300 gives 1500, so this plane spans ±7500.
        ringScript.DarkPlane = Shape("DarkPlane", Plane(), sun.transform, 5);

        GameObject smoke = Make("Smoke Trail", sun.transform);
        smoke.AddComponent<ParticleEmitter>();
        smoke.AddComponent<ParticleRenderer>();
        s.Light = Make("Point light", sun.transform);
        s.Light.AddComponent<Light>();
        // The placement plane is present but its renderer is disabled.
        Shape("SunPlacePlane", Plane(), sun.transform).GetComponent<Renderer>().enabled = false;
        Shape("DistortionPlane 1", Plane(), sun.transform);
        // Local scale 1.7 under the sun's 300 gives 510, so the gravity well plane spans ±2550.
        Shape("GravityWellPlane", Plane(), sun.transform, 1.7f).AddComponent<GravityWell>();
        return sun;
    }
}
