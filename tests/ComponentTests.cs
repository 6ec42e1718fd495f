using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The components and calls that no scene places and no script calls: each test does the part of
// the inspector or the caller in the game scene, then plays frames.
public class ComponentTests
{
    static float Angle(Vector3 a, Vector3 b)
    {
        return Mathf.Rad2Deg * (float)System.Math.Acos(Mathf.Clamp(Vector3.Dot(a.normalized, b.normalized), -1, 1));
    }

    // The game scene one frame in (the time scale set), and a new object with the component.
    static T Add<T>(string name) where T : Component, new()
    {
        Play.Start(2);
        Play.Frames(1);
        return new GameObject(name).AddComponent<T>();
    }

    [Fact]
    public void CamLookAtKeepsFacingTheOrigin()
    {
        CamLookAt look = Add<CamLookAt>("Look");
        look.transform.position = new Vector3(3, 2, -1);
        Play.Frames(1);
        Play.Near(-look.transform.position.normalized, look.transform.rotation * Vector3.forward);
        look.transform.position = new Vector3(-5, 1, 4);
        Play.Frames(1);
        Play.Near(-look.transform.position.normalized, look.transform.rotation * Vector3.forward);
    }

    [Fact]
    public void RotAroundTurnsAboutTheParentOnTheAxesSwitchedOnAtARandomSpeed()
    {
        RotAround moon = Add<RotAround>("Moon");
        moon.Parent = new GameObject("Planet");
        moon.Parent.transform.position = new Vector3(10, 0, 0);
        moon.speed = 300;
        moon.transform.position = new Vector3(110, 0, 0);
        Play.Frames(1);
        Play.Near(new Vector3(110, 0, 0), moon.transform.position);
        moon.up = true;
        var speeds = new List<float>();
        for (int i = 0; i < 5; i++)
        {
            Vector3 before = moon.transform.position - moon.Parent.transform.position;
            Play.Frames(1);
            Vector3 after = moon.transform.position - moon.Parent.transform.position;
            Assert.Equal(0, after.y, 3);
            Assert.Equal(100, after.magnitude, 2);
            speeds.Add(Angle(before, after) / Time.deltaTime);
        }
        Assert.All(speeds, a => Assert.InRange(a, 149.9f, 300.1f));
        Assert.True(speeds.Distinct().Count() > 1);
        moon.up = false;
        moon.forward = true;
        Play.Frames(1);
        Assert.NotEqual(0, moon.transform.position.y, 3);
    }

    [Fact]
    public void CloudScriptTiltsThirteenDegreesOnceAndSpinsThirtyASecond()
    {
        CloudScript clouds = Add<CloudScript>("Clouds");
        Play.Frames(60);
        float seconds = 60 * Time.deltaTime;
        Quaternion expected = Quaternion.Euler(13, 0, 0) * Quaternion.Euler(0, 30 * seconds, 0);
        Play.Near(expected * Vector3.up, clouds.transform.rotation * Vector3.up);
        Play.Near(expected * Vector3.forward, clouds.transform.rotation * Vector3.forward);
    }

    [Fact]
    public void ShipScriptSetsTheSatelliteAtTheBodyThenCirclesIt()
    {
        Play.Start(2);
        Play.Frames(1);
        Control control = Play.Find<Control>("Control");
        GameObject planet = (GameObject)Object.Instantiate(control.BodyRand, new Vector3(600, 0, 0), Quaternion.identity);
        Body body = planet.GetComponent<Body>();
        Play.Frames(1);
        // What HUD's Launch Satellite button does.
        GameObject satellite = (GameObject)Object.Instantiate(body.SatellitePrefab, body.transform.position, Quaternion.identity);
        ShipScript ship = satellite.GetComponent<ShipScript>();
        ship.OrbitingBody = body;
        ship.transform.parent = body.transform;
        Play.Frames(1);
        float radius = Vector3.Distance(body.transform.position, satellite.transform.position);
        Assert.InRange(radius, body.transform.localScale.x / 2, body.transform.localScale.x);
        Vector3 offset = satellite.transform.position - body.transform.position;
        Play.Frames(10);
        Assert.Equal(radius, Vector3.Distance(body.transform.position, satellite.transform.position), 2);
        // The body spins about y and carries the satellite; the satellite's own circle is about x.
        Assert.True(Mathf.Abs((satellite.transform.position - body.transform.position).y - offset.y) > radius / 50);
    }

    [Fact]
    public void GUICamRendersItsCameraIntoTheCubemapEachFrame()
    {
        GUICam probe = Add<GUICam>("Probe");
        Camera lens = probe.gameObject.AddComponent<Camera>();
        probe.CubeToRenderTo = new Cubemap();
        Play.Frames(3);
        Assert.Equal(3, lens.cubemapRenders);
        Assert.True(probe.RendTexture.isCubemap && probe.RendTexture.isPowerOfTwo);
    }

    // A sphere of the given size whose vertex at local (-0.5, 0, 0) lies half a unit from the
    // cursor at the origin.
    static Deform Sculpted(float scale)
    {
        Deform deform = Add<Deform>("Planet");
        GameObject sphere = deform.gameObject;
        sphere.transform.localScale = Vector3.one * scale;
        sphere.transform.position = new Vector3(scale / 2 + 0.5f, 0, 0);
        sphere.AddComponent<MeshFilter>().sharedMesh = GameObject.Find("Sun").GetComponent<MeshFilter>().sharedMesh;
        sphere.AddComponent<MeshRenderer>().sharedMaterial = new Material();
        deform.Tree = Host.Template(new GameObject("Tree"));
        return deform;
    }

    static float[] Heights(Deform deform)
    {
        return deform.DeformMesh.vertices.Select(v => Vector3.Distance(deform.transform.TransformPoint(v), deform.transform.position)).ToArray();
    }

    [Fact]
    public void DeformPushesInWithTheLeftButtonAndPullsOutWithTheRight()
    {
        Deform deform = Sculpted(10);
        Play.Frames(1);
        float[] start = Heights(deform);
        int near = System.Array.FindIndex(deform.DeformMesh.vertices, v => v == new Vector3(-0.5f, 0, 0));
        Input.Hold(0, true);
        Play.Frames(1);
        Input.Hold(0, false);
        float[] pushed = Heights(deform);
        Assert.Equal(4.8f, pushed[near], 2);
        Assert.Equal(start.Where((h, i) => i != near), pushed.Where((h, i) => i != near));
        Play.Frames(1);
        Assert.Equal(pushed, Heights(deform));
        Input.Hold(1, true);
        Play.Frames(1);
        Input.Hold(1, false);
        Assert.Equal(4.8f + 0.1f / 0.7f, Heights(deform)[near], 2);
    }

    [Fact]
    public void DeformRegrowsTreesOnRaisedVerticesOnly()
    {
        Deform deform = Sculpted(10);
        Play.Frames(5);
        Assert.Empty(deform.TreeList);
        Assert.InRange(deform.TreeTimer, 999, 1000);
        deform.transform.localScale = Vector3.one * 12;
        for (int i = 0; i < 30 && deform.TreeList.Count == 0; i++)
        {
            deform.TreeTimer = 0;
            Play.Frames(1);
        }
        Assert.NotEmpty(deform.TreeList);
        GameObject[] trees = deform.TreeList.Cast<GameObject>().ToArray();
        Assert.All(trees, t => Assert.Equal(6, Vector3.Distance(t.transform.position, deform.transform.position), 2));
        deform.TreeTimer = 0;
        Play.Frames(1);
        Assert.All(trees, t => Assert.True(t == null));
    }

    // The older orbit camera on the camera object, in place of the inspector camera, after the intro.
    static CameraScript OrbitCamera(Vector3 position)
    {
        Play.Start(2);
        Play.Frames(1);
        Play.Find<GameProgression>("Control").GameIntro = false;
        GameObject camera = GameObject.Find("Main Camera");
        camera.GetComponent<CameraScriptWithInspector>().enabled = false;
        camera.transform.position = position;
        camera.transform.rotation = Quaternion.LookRotation(-position);
        CameraScript orbit = camera.AddComponent<CameraScript>();
        Play.Frames(1);
        return orbit;
    }

    [Fact]
    public void CameraScriptOrbitsTheCursorWithTheRightButtonAndZoomsWithTheWheel()
    {
        CameraScript orbit = OrbitCamera(new Vector3(0, 300, -300));
        Transform camera = orbit.transform;
        Vector3 target = GameObject.Find("CursorCube").transform.position;
        float distance = Vector3.Distance(camera.position, target);
        Input.Scroll(1);
        Play.Frames(60);
        float zoomed = Vector3.Distance(camera.position, target);
        Assert.InRange(zoomed, distance - 100, distance - 20);
        Input.Hold(1, true);
        Play.Frames(1);
        Input.Point(1060, 400);
        Play.Frames(1);
        Assert.True(camera.GetComponent<PlayerInteraction>().orbit);
        Play.Near(Quaternion.Euler(20, 10, 0) * Vector3.forward, camera.rotation * Vector3.forward);
        Input.Point(1060, -2000);
        Play.Frames(150);
        Play.Near(Quaternion.Euler(80, 10, 0) * Vector3.forward, camera.rotation * Vector3.forward);
        Play.Near(camera.rotation * Vector3.forward, (target - camera.position).normalized, 0.05f);
        Input.Hold(1, false);
        Play.Frames(1);
        Assert.False(camera.GetComponent<PlayerInteraction>().orbit);
    }

    [Fact]
    public void CameraScriptKeepsTwentyFromTheCursorAndHeightOneAndIgnoresTheRightButtonWhileTheLeftIsHeld()
    {
        CameraScript orbit = OrbitCamera(new Vector3(0, 5, -5));
        Transform camera = orbit.transform;
        Quaternion before = camera.rotation;
        Input.Hold(0, true);
        Play.Frames(1);
        Input.Hold(1, true);
        Input.Point(1060, 600);
        Play.Frames(1);
        Play.Near(before * Vector3.forward, camera.rotation * Vector3.forward);
        Input.Hold(0, false);
        Play.Frames(1);
        Input.Hold(1, false);
        Play.Frames(1);
        Input.Hold(1, true);
        Play.Frames(150);
        Vector3 target = GameObject.Find("CursorCube").transform.position;
        Assert.Equal(1, camera.position.y, 2);
        Assert.Equal(20, Vector3.Distance(new Vector3(camera.position.x, 0, camera.position.z), target), 0);
        // Raised 30 degrees, the camera keeps its height of about 10 over the cursor.
        Input.Point(1060, 300);
        Play.Frames(150);
        Assert.Equal(10, camera.position.y, 0);
    }

    [Fact]
    public void HintScriptFindsTheCameraAndFollowsControlsSelectedSun()
    {
        HintScript hint = Add<HintScript>("Hint");
        Control control = Play.Find<Control>("Control");
        Play.Frames(1);
        Assert.Same(Play.Find<CameraScriptWithInspector>("Main Camera"), hint.CameraObjectCameraScript);
        Assert.Same(control.SelectedSunComponent, hint.SelectedSun);
        Sun other = new GameObject("Sun 2").AddComponent<Sun>();
        other.enabled = false;
        control.SelectedSunComponent = other;
        Play.Frames(1);
        Assert.Same(other, hint.SelectedSun);
    }

    // Frames until the text leaves the screen.
    static int FramesShown(string text)
    {
        int frames = 0;
        while (Play.Shows(text) && frames < 1000) { Play.Frames(1); frames++; }
        return frames;
    }

    [Fact]
    public void TextDisplaysFadeInRealTimeWhenScaledAndByFixedStepsWhenNotThenGo()
    {
        Play.Start(2);
        Play.Frames(1);
        Play.Find<GameProgression>("Control").GameIntro = false;
        HUD hud = Play.Find<HUD>("Control");
        hud.BigMessage("Big scaled", 1, true, 1);
        Play.Frames(1);
        Assert.InRange(FramesShown("\"Big scaled\""), 24, 28);
        hud.BigMessage("Big fixed", 3, false, 1);
        Play.Frames(1);
        Assert.InRange(FramesShown("\"Big fixed\""), 4, 8);
        hud.SmallMessage("Small scaled", 2, true);
        Play.Frames(1);
        Assert.True(Play.Shows("Label (0, 450, 1920, 300) \"Small scaled\""));
        Assert.InRange(FramesShown("\"Small scaled\""), 240, 245);
        hud.SmallMessage("Small fixed", 1, false);
        Play.Frames(1);
        Assert.InRange(FramesShown("\"Small fixed\""), 40, 43);
        Assert.Null(GameObject.Find("SmallTextObject(Clone)"));
    }

    [Fact]
    public void TutorialHidesTheSunUntilTheChunkIsOutThenRunsToTheStyleMatch()
    {
        Play.Start(2);
        TutorialScript tutorial = Play.Find<TutorialScript>("Control");
        Sun sun = Play.Find<Sun>("Sun");
        // The tutorial scene as its inspector would hold it: the tutorial on, its light, its
        // chunk, and no ambient dust (the sun's ring on the sun).
        tutorial.TutorialOn = true;
        tutorial.asteroidLight = new GameObject("Asteroid Light").AddComponent<Light>();
        GameObject chunk = (GameObject)Object.Instantiate(tutorial.ChunkPrefab, new Vector3(0, 0, 400), Quaternion.identity);
        chunk.name = "TutorialChunk";
        RingScript ring = sun.transform.Find("Ring").GetComponent<RingScript>();
        ring.transform.localPosition = Vector3.zero;
        ring.Distance = 0;
        AudioSource ding = GameObject.Find("SFX").GetComponent<AudioSource>();
        Play.Frames(1);
        Assert.False(sun.renderer.enabled);
        Assert.False(sun.transform.Find("Point light").gameObject.active);
        Assert.True(Play.Shows("[tut1]"));
        Play.Click(960, 600, 1);
        Assert.Equal(0, tutorial.tutorialText);
        Play.Click(960, 600);
        Assert.Equal(1, tutorial.tutorialText);
        Assert.Equal(1, ding.plays);
        tutorial.timeNow -= 10;
        Play.Frames(1);
        Assert.Equal(2, tutorial.tutorialText);
        chunk.transform.position = new Vector3(0, 0, 600);
        Play.Frames(1);
        Assert.Equal(2, tutorial.tutorialText);
        Assert.True(Play.Shows("[tut3]"));
        tutorial.timeNow -= 10;
        Play.Frames(1);
        Assert.Equal(3, tutorial.tutorialText);
        Assert.True(sun.renderer.enabled);
        Assert.True(sun.transform.Find("Point light").gameObject.active);
        Play.Frames(1);
        Assert.Equal(4, tutorial.tutorialText);
        tutorial.timeNow -= 10;
        Play.Frames(1);
        Assert.Equal(5, tutorial.tutorialText);
        chunk.GetComponent<Body>().Alive = false;
        Play.Frames(2);
        Assert.Equal(6, tutorial.tutorialText);
        GameObject planet = (GameObject)Object.Instantiate(Play.Find<Control>("Control").BodyRand, new Vector3(100, 0, 300), Quaternion.identity);
        Play.Frames(1);
        Assert.Equal(7, tutorial.tutorialText);
        Play.Frames(1);
        Body spawned = sun.bodiesList.Cast<Body>().Single(b => b.name == "Chunk Prefab(Clone)");
        Assert.True(spawned.StyleSet);
        // On the planet's orbit (x and z of the planet swapped).
        Assert.Equal(planet.transform.position.magnitude, spawned.transform.position.magnitude, 0);
        Play.Frames(60);
        Assert.Equal(7, tutorial.tutorialText);
        Assert.True(Play.Shows("[tut8]"));
        Assert.Equal(7, ding.plays);
        // The win screen stays until a click.
        tutorial.tutorialText = 9;
        Play.Frames(2);
        Assert.True(Play.Shows("[tut10]"));
        Play.Click(960, 600);
        Assert.False(tutorial.TutorialOn);
    }
}
