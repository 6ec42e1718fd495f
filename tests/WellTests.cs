/*
 * Exercises the game scene after the intro: the sun's list of bodies, the cursor's pull while the
 * left button is held, merging on overlap, dust turning into a planet, and a far planet moving to
 * another sun. StartGame builds a fresh game and caches the sun, Control and PlayerInteraction, so
 * each test must call it first. Helpers place the cursor by projecting a world point to the
 * screen, make bodies from a prefab and hold them still, and set Age and protection so collisions
 * can happen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The game scene: the gravity well, orbits and collisions, dust into planets.
public class WellTests
{
    Sun sun;
    Control control;
    PlayerInteraction player;

    // The game with the intro skipped and the camera where the intro's rise leaves it.
    void StartGame()
    {
        Play.Game(2);
        // Point projects through Camera.main, so every cursor position in these tests assumes this
        // height of 3000 above the plane.
        Camera.main.transform.position = new Vector3(0, 3000, 0);
        sun = Play.Find<Sun>("Sun");
        control = Play.Find<Control>("Control");
        player = Play.Find<PlayerInteraction>("Main Camera");
    }

    static void Point(Vector3 world)
    {
        Vector3 s = Camera.main.WorldToScreenPoint(world);
        Input.Point(s.x, s.y);
    }

    // Bodies as the game makes them, born, then placed, weighed and held still.
    List<Body> Bodies(GameObject prefab, params Vector3[] at)
    {
        // Instantiate returns Object, hence the cast; position and velocity are set again after
        // the frame, so each body begins the next frame exactly at its point and at rest.
        var made = at.Select(p => ((GameObject)Object.Instantiate(prefab, p, Quaternion.identity)).GetComponent<Body>()).ToList();
        Play.Frames(1);
        for (int i = 0; i < at.Length; i++)
        {
            made[i].transform.position = at[i];
            made[i].Velocity = Vector3.zero;
        }
        return made;
    }

    // Old enough to collide.
    static void Ripen(params Body[] bodies)
    {
        foreach (Body b in bodies)
        {
            b.Age = 30;
            b.protection = 0;
        }
    }

    static float Spread(Transform plane, Vector3[] verts, Vector3 cursor)
    {
        // Sums the distances from every plane vertex, in world space, to the cursor; a smaller sum
        // later means the mesh has bent toward the cursor.
        return verts.Sum(v => Vector3.Distance(plane.TransformPoint(v), cursor));
    }

    [Fact]
    public void HoldingTheLeftButtonInsideTheRingPullsUnlockedBodiesToTheCursor()
    {
        StartGame();
        Point(new Vector3(1200, 0, 0));
        // The cursor sits at x 1200, the free dust 300 beyond it and the locked dust 300 short of
        // it, so locking is the only difference between them.
        List<Body> dust = Bodies(sun.TinyBodyPrefab, new Vector3(1500, 0, 0), new Vector3(900, 0, 0));
        Body free = dust[0], locked = dust[1];
        locked.Locked = true;
        Transform plane = GameObject.Find("GravityWellPlane").transform;
        // Turned a quarter about its normal, the plane still dents toward the cursor.
        plane.rotation = Quaternion.Euler(0, 90, 0);
        Mesh well = plane.GetComponent<MeshFilter>().mesh;
        Vector3 cursor = player.CursorCube.transform.position;
        float spread = Spread(plane, well.vertices, cursor);
        int nearest = Enumerable.Range(0, well.vertices.Length).OrderBy(i => Vector3.Distance(plane.TransformPoint(well.vertices[i]), cursor)).First();
        float gap = Vector3.Distance(plane.TransformPoint(well.vertices[nearest]), cursor);
        // Waves are counted against this baseline: one per held frame gives 30, and leaving the
        // ring adds none.
        int waves = Play.Log.Count(l => l.Contains("CubeHeatWave explodes"));

        Input.Hold(0, true);
        Play.Frames(30);
        Assert.True(player.MouseMassOn);
        Assert.True(free.GetComponent<LineRenderer>().enabled);
        Assert.False(locked.GetComponent<LineRenderer>().enabled);
        Assert.True(Vector3.Distance(free.transform.position, cursor) < 250);
        Assert.True(Vector3.Distance(locked.transform.position, cursor) > 300);
        Assert.Equal(waves + 30, Play.Log.Count(l => l.Contains("CubeHeatWave explodes")));
        Assert.True(Spread(plane, well.vertices, cursor) < spread);
        Assert.True(Vector3.Distance(plane.TransformPoint(well.vertices[nearest]), cursor) < gap * 0.9f);

        // x 2600 puts the cursor outside the ring, which turns the cursor mass and the bodies'
        // lines off within one frame.
        Point(new Vector3(2600, 0, 0));
        Play.Frames(1);
        Assert.False(player.MouseMassOn);
        Assert.False(free.GetComponent<LineRenderer>().enabled);
        Assert.Equal(waves + 30, Play.Log.Count(l => l.Contains("CubeHeatWave explodes")));
    }

    [Fact]
    public void TheHeavierOfTwoOverlappingBodiesTakesTheLightersMassAndTheSunEatsWhatTouchesIt()
    {
        StartGame();
        control.SpawnPlanet(sun);
        control.SpawnPlanet(sun);
        Play.Frames(1);
        // The two newest entries are the spawned planets; heavy is set to 300, so ending at 400
        // means it took light's 100.
        Body light = (Body)sun.bodiesList[sun.bodiesList.Count - 2], heavy = (Body)sun.bodiesList[sun.bodiesList.Count - 1];
        heavy.Mass = 300;
        Ripen(light, heavy);
        Play.Frames(2);
        Assert.Equal(400, heavy.Mass);
        Assert.True(heavy.Alive);
        Assert.False(light.Alive);
        Play.Frames(1);
        GameObject boom = GameObject.Find("Explosion(Clone)");
        // The explosion exists one frame after the merge, with size 600 and a large-body collision
        // clip.
        Assert.Equal(600, boom.GetComponent<Detonator>().size);
        Assert.StartsWith("CollisionLargeBody", boom.GetComponent<AudioSource>().clip.name);
        Assert.Contains("log Detonator Explosion(Clone) explodes, size 600", Play.Log);

        // At 200 units from the sun, heavy is removed within one frame.
        heavy.transform.position = sun.transform.position + new Vector3(200, 0, 0);
        Play.Frames(1);
        Assert.False(heavy.Alive);
    }

    [Fact]
    public void DustFromTheRingBecomesANamedPlanetThatGoesToTheNearestSunWhenFarAway()
    {
        StartGame();
        Play.Frames(10);
        // After ten frames the ring has made at least five dust bodies, each between 1800 and 2200
        // from the sun.
        Assert.True(sun.TinyList.Count >= 5);
        Body dust = sun.bodiesList.Cast<Body>().First(b => b.name == "TinyBody(Clone)");
        Assert.InRange(Vector3.Distance(dust.transform.position, sun.transform.position), 1800, 2200);

        // Mass 60 turns the dust into a single GenericBody_Prefab planet within two frames.
        dust.Mass = 60;
        Play.Frames(2);
        Assert.False(dust.Alive);
        Body planet = sun.bodiesList.Cast<Body>().Single(b => b.name == "GenericBody_Prefab(Clone)");
        Assert.NotEmpty(planet.UserName);
        string[] materials = { "Yellow8", "Blue8", "Blue1", "Green8", "Red8", "Purple8" };
        // The climate enum is cast to an index into this list, so the list's order must match the
        // climate values.
        Assert.Equal(materials[(int)planet.MyLife.MyClimate], planet.renderer.sharedMaterial.name);

        Sun second = ((GameObject)Object.Instantiate(player.SunPrefab, new Vector3(0, 0, 150000), Quaternion.identity)).GetComponent<Sun>();
        Play.Frames(1);
        // At z 120000 the planet is 30000 from the second sun and 120000 from the first, so the
        // second sun takes it and the first sun's list drops it.
        planet.transform.position = new Vector3(0, 0, 120000);
        Play.Frames(2);
        Assert.Same(second, planet.parentSun);
        Assert.Contains(planet, second.bodiesList.Cast<Body>());
        Assert.DoesNotContain(planet, sun.bodiesList.Cast<Body>());
    }

    [Fact]
    public void MergingKeepsTheMassOfTheHeavierFirstAndOfTwoAsteroidsButNotOfAnAsteroidAndAPlanet()
    {
        StartGame();
        // Two planets share one point and a third stands alone at z 3000; two asteroids share x
        // -3000 and the third shares the lone planet's point.
        List<Body> planets = Bodies(control.BodyRand, new Vector3(3000, 0, 0), new Vector3(3000, 0, 0), new Vector3(0, 0, 3000));
        control.SpawnLifeAsteroid(sun, new Vector3(-3000, 0, 0));
        control.SpawnLifeAsteroid(sun, new Vector3(-3000, 0, 0));
        control.SpawnLifeAsteroid(sun, new Vector3(0, 0, 3000));
        Play.Frames(1);
        List<Body> asteroids = sun.bodiesList.Cast<Body>().Where(b => b.isAsteroid).ToList();
        for (int i = 0; i < 3; i++)
        {
            // Spawned asteroids are moved to their points and stopped, as Bodies does for the
            // planets.
            asteroids[i].transform.position = i < 2 ? new Vector3(-3000, 0, 0) : new Vector3(0, 0, 3000);
            asteroids[i].Velocity = Vector3.zero;
        }
        planets[0].Mass = 300;
        asteroids[1].Mass = 40;
        Ripen(planets.Concat(asteroids).ToArray());
        Play.Frames(2);

        // Planet 300 takes the other's 100 for 400; the asteroids' 40 and 30 give 70; the asteroid
        // touching the lone planet dies while the planet stays at 100.
        Assert.Equal(400, planets[0].Mass);
        Assert.False(planets[1].Alive);
        Body merged = Assert.Single(asteroids.Take(2), a => a.Alive);
        Assert.Equal(70, merged.Mass);
        Assert.True(planets[2].Alive);
        Assert.Equal(100, planets[2].Mass);
        Assert.False(asteroids[2].Alive);
    }

    [Fact]
    public void TheSunPullsByMassAndTheHeldCursorPullsOnlyWithinItsFallOffDistance()
    {
        StartGame();
        Point(new Vector3(1200, 0, 0));
        // b[0] and b[1] sit 1000 from the sun on different axes, b[1] with mass 200; b[2] is near
        // the cursor at x 1200.
        List<Body> b = Bodies(control.BodyRand, new Vector3(-1000, 0, 0), new Vector3(0, 0, -1000), new Vector3(1200, 0, 300));
        b[1].Mass = 200;
        Input.Hold(0, true);
        Play.Frames(1);
        Vector3 cursor = player.CursorCube.transform.position;

        // A body moves against its velocity.
        Assert.True(b[0].Velocity.x < 0 && Mathf.Abs(b[0].Velocity.z) < 0.01f);
        Assert.True(b[1].Velocity.z < 0 && Mathf.Abs(b[1].Velocity.x) < 0.01f);
        // b[1] at mass 200 moves twice as fast as b[0], to two decimal places.
        Assert.Equal(2 * b[0].Velocity.magnitude, b[1].Velocity.magnitude, 2);
        // b[2] lies between 250 and DistanceFallOff from the cursor, so the held cursor pulls it
        // and its velocity points away from the cursor.
        Assert.InRange(Vector3.Distance(b[2].transform.position, cursor), 250, player.DistanceFallOff);
        Vector3 toCursor = (cursor - b[2].transform.position).normalized;
        Assert.True(Vector3.Distance(-b[2].Velocity.normalized, toCursor) < 0.01f);
        Assert.True(b[2].Velocity.magnitude > b[0].Velocity.magnitude);
    }
}
