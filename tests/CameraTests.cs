using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The game scene's camera, inspection, locking and cinematic mode.
public class CameraTests
{
    static Transform Cam { get { return Camera.main.transform; } }
    static CameraScriptWithInspector View { get { return Play.Find<CameraScriptWithInspector>("Main Camera"); } }
    static PlayerInteraction Player { get { return Play.Find<PlayerInteraction>("Main Camera"); } }

    // The game after its intro, skipped with Space once the camera has risen over the dust.
    static void Game(int introFrames = 400)
    {
        Play.Game(introFrames);
        Play.Frames(1);
    }

    // The intro skipped at once, the camera set at its home above the sun.
    static void QuickGame()
    {
        Game(60);
        Cam.position = View.HomePosition;
    }

    // How far the camera goes after an input, once its movement has settled.
    static Vector3 Moved(Action input)
    {
        Vector3 before = Cam.position;
        input();
        Play.Frames(30);
        return Cam.position - before;
    }

    static void Drag(int button, float y, float dx)
    {
        Input.Point(960, y);
        Play.Frames(1);
        Input.Hold(button, true);
        for (int i = 1; i <= 3; i++)
        {
            Play.Frames(1);
            Input.Point(960 + dx * i / 3, y);
        }
        Play.Frames(1);
        Input.Hold(button, false);
        Play.Frames(1);
    }

    // Dust in view grown past 50 mass: the game turns it into a planet.
    static Body Planet()
    {
        Sun sun = Play.Find<Sun>("Sun");
        Body dust = sun.bodiesList.Cast<Body>().First(b => b.name == "TinyBody(Clone)" && Math.Abs(b.transform.position.z) < 1000);
        dust.Mass = 60;
        Play.Frames(3);
        return sun.bodiesList.Cast<Body>().Single(b => b.name == "GenericBody_Prefab(Clone)");
    }

    static Vector3 OnScreen(Vector3 world) { return Camera.main.WorldToScreenPoint(world); }

    // Presses a button for one frame over the body, or over the point offset from it along z.
    static void Press(int button, Body body, float offset = 0)
    {
        Vector3 at = OnScreen(body.transform.position + Vector3.forward * offset);
        Play.Click(at.x, at.y, button);
    }

    [Fact]
    public void KeysWheelAndDragsMoveTheCameraAndBodiesShowTheirNames()
    {
        Game();
        Assert.True(Moved(() => Play.Tap(KeyCode.W, 10)).z > 100);
        Assert.True(Moved(() => Play.Tap(KeyCode.S, 10)).z < -100);
        Assert.True(Moved(() => Play.Tap(KeyCode.D, 10)).x > 100);
        Assert.True(Moved(() => Play.Tap(KeyCode.A, 10)).x < -100);
        Assert.True(Moved(() => Play.Tap(KeyCode.R, 5)).y < -100);
        Assert.True(Moved(() => Play.Tap(KeyCode.F, 5)).y > 100);
        Assert.True(Moved(() => Play.Tap(KeyCode.E, 5)).y < -100);
        Assert.True(Moved(() => Play.Tap(KeyCode.Q, 5)).y > 100);
        Assert.True(Moved(() => Input.Scroll(0.1f)).y < -100);
        Assert.True(Moved(() => Input.Scroll(-0.1f)).y > 100);
        // The view follows the pointer: dragging it right moves the camera left.
        Assert.True(Moved(() => Drag(1, 600, 100)).x < -100);
        Input.Hold(KeyCode.Space, true);
        Assert.True(Moved(() => Drag(0, 600, -100)).x > 100);
        Input.Hold(KeyCode.Space, false);

        Body planet = Planet();
        Vector3 p = OnScreen(planet.transform.position);
        Assert.NotEqual(string.Empty, planet.UserName);
        Assert.Contains("Label " + new Rect(p.x - 25, UnityEngine.Screen.height - p.y - 25, 500, 50) + " \"" + planet.UserName + "\"", Play.Screen());
    }

    [Fact]
    public void RightClickInspectsAPlanetWithItsPanelsAndTheBackButtonReturnsHome()
    {
        Game();
        Body planet = Planet();
        Press(1, planet);
        Assert.True(View.Inspecting);
        Play.Frames(200);
        float scale = planet.transform.localScale.x;
        Assert.Equal(2 * scale, Vector3.Distance(Cam.position, planet.transform.position), 1.0);
        Input.Scroll(-1);
        Play.Frames(60);
        Assert.Equal(4 * scale, Vector3.Distance(Cam.position, planet.transform.position), 1.0);
        foreach (string label in new[] { "Mass: 100 Sextillion kg", "Civilization Type: 0", "Years: 0", "Game Time: ", "Life Form Variations: 0", "Total Population: 0" })
            Assert.True(Play.Shows("\"" + label), label);

        Play.ClickOn("TextField");
        Input.Type("-Prime");
        Play.Tap(KeyCode.Return);
        string name = planet.UserName;
        Assert.EndsWith("-Prime", name);
        Assert.Contains("Label (0, 0, 1920, 300) \"" + name + "\"", Play.Screen());

        Play.ClickOn("\"Planetary Measurements\"");
        foreach (string label in new[] { "Diameter: 112", "Circumference: 351", "Distance from Sun: ", "Orbital Velocity:" })
            Assert.True(Play.Shows("\"" + label), label);
        Assert.False(Play.Shows("\"OVERVIEW\""));

        Play.ClickOn("[solarSysBack]");
        Play.Frames(60);
        Assert.False(View.Inspecting);
        Assert.True(Vector3.Distance(Cam.position, View.HomePosition) < 100);
        Assert.True(Play.Shows("\"" + name + "\""));
    }

    [Fact]
    public void MiddleClickOrShiftClickTogglesTheLockAndTheWellLeavesALockedPlanet()
    {
        Game();
        Body planet = Planet();
        Press(2, planet);
        Assert.True(planet.Locked);
        Assert.True(Play.Shows("[Lock]"));
        Assert.True(Sideways(planet) < 0.05f);

        Input.Hold(KeyCode.LeftShift, true);
        Press(0, planet);
        Input.Hold(KeyCode.LeftShift, false);
        Assert.False(planet.Locked);
        Assert.False(Play.Shows("[Lock]"));
        Assert.True(Sideways(planet) > 0.2f);
    }

    // Holds the gravity well beside the planet; gives the share of its pull that is not the sun's.
    static float Sideways(Body planet)
    {
        Vector3 toSun = (Vector3.zero - planet.transform.position).normalized;
        Vector3 well = OnScreen(planet.transform.position + Vector3.Cross(toSun, Vector3.up) * 300);
        Input.Point(well.x, well.y);
        Input.Hold(0, true);
        Play.Frames(2);
        Vector3 before = planet.Velocity;
        Play.Frames(1);
        Input.Hold(0, false);
        Play.Frames(1);
        return Vector3.Cross((planet.Velocity - before).normalized, toSun).magnitude;
    }

    [Fact]
    public void RightCtrlStartsTheCinematicWhoseTargetChangesAndAClickEndsItAtHome()
    {
        QuickGame();
        CinematicMode cinematic = Play.Find<CinematicMode>("Main Camera");
        Play.Tap(KeyCode.RightControl);
        Assert.True(cinematic.CinematicOn);
        Quaternion start = Cam.rotation;
        // The target tick runs down 100 a game second from 200: a new target every two.
        Play.Frames(30);
        Assert.Equal(190, cinematic.TargetTick, 1.0);
        Assert.DoesNotContain("log Changed Target", Play.Log);
        cinematic.TargetTick = 0.1f;
        Play.Frames(1);
        Assert.Contains("log Changed Target", Play.Log);
        Assert.NotEqual(start, Cam.rotation);
        Play.Click(960, 600);
        Assert.False(cinematic.CinematicOn);
        Play.Frames(60);
        Assert.True(Vector3.Distance(Cam.position, View.HomePosition) < 20);
    }

    [Fact]
    public void IdleTimeStartsTheCinematicAndInputPutsItOff()
    {
        QuickGame();
        Play.Frames(300);
        Assert.Equal(700, Player.Idletick, 1.0);
        Input.Point(900, 600);
        Play.Frames(1);
        Assert.Equal(800, Player.Idletick);
        Player.Idletick = 1;
        Play.Frames(4);
        Assert.True(View.MyCinematicMode.CinematicOn);
    }

    [Fact]
    public void CameraStopsAtTheEdgeOfTheSystemAndWithinItsZoomLimits()
    {
        QuickGame();
        float scale = View.SunComponent.MyRing.DarkPlane.transform.localScale.x;
        // Past the edge a key pushing further out does nothing; the opposite key comes back.
        foreach (var (outward, back, side) in new[] { (KeyCode.D, KeyCode.A, -Vector3.left), (KeyCode.A, KeyCode.D, Vector3.left), (KeyCode.W, KeyCode.S, Vector3.forward), (KeyCode.S, KeyCode.W, -Vector3.forward) })
        {
            Cam.position = side * (300 * scale + 10) + Vector3.up * 2000;
            Assert.InRange(Vector3.Dot(Moved(() => Play.Tap(outward, 10)), side), -0.01f, 0.01f);
            Assert.True(Vector3.Dot(Moved(() => Play.Tap(back, 10)), side) < -100);
        }

        Play.Tap(KeyCode.F, 60);
        Assert.True(Cam.position.y >= 1098 * scale && Cam.position.y < 1098 * scale * 1.1f);
        Assert.InRange(Moved(() => Play.Tap(KeyCode.F, 10)).y, -0.01f, 0.01f);
        Play.Tap(KeyCode.R, 60);
        Play.Frames(30);
        Assert.InRange(Cam.position.y, 95, 101);
    }

    [Fact]
    public void OnlyAClickNearAPlanetOrADoubleClickOnItInspectsIt()
    {
        Game();
        Body planet = Planet();
        float radius = planet.transform.localScale.x + 100;
        Press(1, planet, radius + 50);
        Play.Frames(60);
        Assert.False(View.Inspecting);
        Press(0, planet);
        Play.Frames(45);
        Press(0, planet);
        Assert.False(View.Inspecting);
        Press(0, planet, radius + 50);
        Press(0, planet, radius + 50);
        Assert.False(View.Inspecting);
        Press(1, planet, radius - 50);
        Assert.True(View.Inspecting);
        Play.Frames(60);
        Play.ClickOn("[solarSysBack]");
        Play.Frames(60);
        Assert.False(View.Inspecting);
        Press(0, planet);
        Press(0, planet);
        Assert.Equal(planet.gameObject, View.InspectionGO);
    }

    [Fact]
    public void InspectionOrbitsWithARightDragOverSkyOrGroundAndZoomsBetweenTwoAndTwentyTimesTheScale()
    {
        Game();
        Body planet = Planet();
        Press(1, planet);
        Play.Frames(150);
        foreach (float y in new[] { 1100f, 100f })
        {
            float yaw = Cam.eulerAngles.y;
            Drag(1, y, -100);
            Assert.Equal(75, (yaw - Cam.eulerAngles.y + 360) % 360, 1.0);
        }
        // Over the sky a middle click, a double click and a shift click find no body.
        Play.Click(960, 1100, 2);
        Play.Click(960, 1100);
        Play.Click(960, 1100);
        Input.Hold(KeyCode.LeftShift, true);
        Play.Click(960, 1100);
        Input.Hold(KeyCode.LeftShift, false);
        Assert.DoesNotContain(Play.Log, line => line.Contains("Exception"));
        float scale = planet.transform.localScale.x;
        Input.Scroll(1);
        Play.Frames(30);
        Assert.Equal(2 * scale, Vector3.Distance(Cam.position, planet.transform.position), 1.0);
        for (int i = 0; i < 6; i++)
        {
            Input.Scroll(-1);
            Play.Frames(1);
        }
        Play.Frames(30);
        Assert.Equal(20 * scale, Vector3.Distance(Cam.position, planet.transform.position), 1.0);
        // A right click over the sky while the camera goes home.
        Play.ClickOn("[solarSysBack]");
        Play.Click(960, 1100, 1);
        Assert.DoesNotContain(Play.Log, line => line.Contains("Exception"));
    }

    [Fact]
    public void TheSunNearestTheCameraIsSelectedAsItMoves()
    {
        QuickGame();
        GameObject first = GameObject.Find("Sun");
        GameObject second = (GameObject)UnityEngine.Object.Instantiate(Player.SunPrefab, new Vector3(2000, 0, 0), Quaternion.identity);
        Play.Frames(2);
        Assert.Equal(first, View.SelectedSun);
        Play.Tap(KeyCode.D, 40);
        Play.Frames(30);
        Assert.True(Cam.position.x > 1000);
        Assert.Equal(second, View.SelectedSun);
        Assert.Equal(second, Player.GameControl.SelectedSunGO);
        Assert.True(Vector3.Distance(second.transform.position + View.HomeOffset, View.HomePosition) < 1);
        Play.Tap(KeyCode.A, 40);
        Play.Frames(30);
        Assert.Equal(first, View.SelectedSun);
    }
}
