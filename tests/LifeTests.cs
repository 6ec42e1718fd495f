/*
 * Builds planets from the camera's body prefab and sets their mass, population and stage directly.
 * It then steps frames and checks the resulting Life, Sun, ring and booster state. Planet waits
 * out a new planet's birth before overriding its mass, and People pins the population at its cap
 * so that it cannot drift between frames. Most threshold checks set a value exactly at a limit,
 * step one frame, then set it one past and step again.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game scene's life, milestones and boosters, and the rules they rest on.
public class LifeTests
{
    /// <summary>
    /// Indexed by the planet's climate cast to int: every model a new civilization places must
    /// start with the name at that index.
    /// </summary>
    static readonly string[] FirstModel = { "Cactus", "PalmTree", "PineTree", "WoodlandTree", "PalmTree", "Mushroom" };

    // The game after its intro (held Space ends it), the camera as high as the intro left it.
    static Sun Game(int intro = 1)
    {
        Play.Game(intro);
        return Play.Find<Sun>("Sun");
    }

    // A planet from the scene's planet prefab, given its mass after birth as if it had gathered
    // dust (its orbital speed scaled with it), and people as if life had been started.
    static Body Planet(Vector3 at, float mass, float people = 0)
    {
        var g = (GameObject)Object.Instantiate(Play.Find<PlayerInteraction>("Main Camera").body_Prefab, at, Quaternion.identity);
        // Two frames let the birth reset the mass before it is overwritten below.
        Play.Frames(2);
        Body b = g.GetComponent<Body>();
        // Velocity keeps its ratio to mass; for example, a birth mass of 100 set to 300 triples
        // the speed.
        b.Velocity *= mass / b.Mass;
        b.Mass = mass;
        if (people > 0)
        {
            b.SpawnLife = true;
            b.MyLife.StageOfDevelopment = 1;
            b.MyLife.Population = people;
        }
        return b;
    }

    // Exactly n people that stay put: the population sits at its cap of twice the mass.
    static void People(Body b, float n)
    {
        // For example, n = 1001 gives a mass of 500.5, whose cap of twice the mass is exactly
        // 1001.
        b.Mass = n / 2;
        b.MyLife.Population = n;
    }

    static int Children(Body b, string name)
    {
        // Counts only direct children with exactly this name.
        return Enumerable.Range(0, b.transform.GetChildCount()).Count(i => b.transform.GetChild(i).name == name);
    }

    [Fact]
    public void StartLifeInInspectionGrowsPeopleTechYearsAndShowsThemOnTheHud()
    {
        Game(400);
        Body planet = Planet(new Vector3(-600, 0, 1200), 300);
        Play.Frames(1);
        Assert.True(Play.Shows("\"Suitable for Life \\n (Right Click / Double Click Me)\""));
        Vector3 at = Camera.main.WorldToScreenPoint(planet.transform.position);
        // Button 1 is a right click, which opens the planet's inspection page.
        Play.Click(at.x, at.y, 1);
        Assert.True(Play.Shows("\"Civilization Type: 0\""));
        Play.ClickOn("[StartLifeTexture]");
        Assert.True(Play.Shows("\"Civilization Type: 1\""));
        Assert.False(Play.Shows("[StartLifeTexture]"));
        Play.ClickOn("[solarSysBack]");
        Play.Frames(700);

        Life life = planet.MyLife;
        // After 700 frames the population is between 1 and the cap of 600, twice the mass of 300.
        Assert.InRange(life.Population, 1, 600);
        Assert.Equal(1000, life.TechScore);
        Assert.True(life.AgeYears >= 1);
        Assert.True(Play.Shows("\"" + life.Population + "/ " + planet.Mass * 2 + "\""));
        Assert.True(Play.Shows("\"" + life.Population + " / 1000\""));
        Assert.True(Play.Shows("Label (1343, 1137, 960, 300) \"1\""));
        Assert.True(Play.Shows("Label (600, 1137, 960, 300) \"1000\""));
        Assert.NotEmpty(life.ModelsOnPlanet);
        Assert.All(life.ModelsOnPlanet.Cast<GameObject>(), m => Assert.StartsWith(FirstModel[(int)life.MyClimate], m.name));
        int thumbs = Children(planet, "ThumbsUp(Clone)");
        Assert.True(thumbs >= 1);
        // Pushing the population past PopTick adds one thumbs-up and moves PopTick to the
        // population plus 250.
        life.Population = life.PopTick + 1;
        Play.Frames(1);
        Assert.Equal(thumbs + 1, Children(planet, "ThumbsUp(Clone)"));
        Assert.Equal(life.Population + 250, life.PopTick);
        Assert.DoesNotContain(Play.Log, line => line.Contains("Exception"));
    }

    [Fact]
    public void CollisionsAndTheSunAddTheDeadToTheDeathToll()
    {
        Sun sun = Game();
        Body big = Planet(new Vector3(1500, 0, 0), 400, 800);
        Body small = Planet(new Vector3(-1500, 0, 0), 300, 600);
        Play.Frames(70);
        Assert.Equal(2, sun.LifeCount);
        // Placing the smaller planet 10 units from the larger one makes them collide; the smaller
        // dies and adds 900 to the toll.
        small.transform.position = big.transform.position + new Vector3(10, 0, 0);
        Play.Frames(3);
        Assert.False(small.Alive);
        Assert.Equal(300 + 600, sun.DeathToll);
        Assert.InRange(big.MyLife.Population, 500, 503);
        Assert.Equal(1, sun.LifeCount);
        float left = big.MyLife.Population;
        // At 100 from the sun the larger planet dies, and its remaining people join the toll, give
        // or take one.
        big.transform.position = new Vector3(100, 0, 0);
        Play.Frames(2);
        Assert.False(big.Alive);
        Assert.InRange(sun.DeathToll, 900 + left, 901 + left);
        Assert.Equal(0, sun.LifeCount);
    }

    [Fact]
    public void PopulationPast1000MovesTheRingOutToTheFirstCheckpoint()
    {
        Sun sun = Game();
        // 1001 people passes the first milestone of 1000, so a detonator explodes and the ring
        // moves out past 5000. After that the HUD's population goal reads 2500.
        Planet(new Vector3(-1000, 0, 0), 600, 1001);
        Play.Frames(2);
        Assert.True(Play.Shows("\"Area of Influence Increased!\""));
        Assert.Contains(Play.Log, line => line.Contains("GrowDetonator(Clone) explodes"));
        Play.Frames(90);
        Assert.True(sun.MyRing.Distance > 5000);
        Assert.True(sun.AtCheck1);
        Assert.Equal(0, sun.MyRing.MoveTotal);
        Assert.True(Play.Shows(sun.SolarPopulation + " / 2500\""));
        Assert.True(Play.Shows("\"Population : " + sun.SolarPopulation + "/2500\""));
        Assert.False(Play.Shows("/1000\""));
    }

    [Fact]
    public void EachPopulationMilestoneMovesTheRingUntilItsCheckpoint()
    {
        Sun sun = Game();
        Body planet = Planet(new Vector3(-1000, 0, 0), 500, 500);
        Transform ring = sun.MyRing.transform;
        // Arrays are indexed by step k. For example, at k = 1 the ring sits at 9999; 2500 people
        // moves nothing, 2501 sets MoveTotal to 16000, and passing 10000 sets AtCheck2 and Minimum
        // 10000.
        float[] milestone = { 1000, 2500, 7500, 20000 }, checkpoint = { 5000, 10000, 24000, 32000 }, move = { 2000, 8000, 16000, 32000 };
        for (int k = 0; k < 4; k++)
        {
            People(planet, milestone[k]);
            ring.position = new Vector3(0, 0, checkpoint[k] - 1);
            Play.Frames(1);
            Assert.Equal(0, sun.MyRing.MoveTotal);
            People(planet, milestone[k] + 1);
            Play.Frames(1);
            Assert.Equal(2 * move[k], sun.MyRing.MoveTotal);
            Assert.False(new[] { sun.AtCheck1, sun.AtCheck2, sun.AtCheck3, sun.AtCheck4 }[k]);
            ring.position = new Vector3(0, 0, checkpoint[k] + 1);
            Play.Frames(1);
            Assert.True(new[] { sun.AtCheck1, sun.AtCheck2, sun.AtCheck3, sun.AtCheck4 }[k]);
            Assert.Equal(checkpoint[k], sun.MyRing.Minimum);
            Assert.Equal(0, sun.MyRing.MoveTotal);
        }
        Assert.Equal(4, Play.Log.Count(line => line.Contains("GrowDetonator(Clone) explodes")));
    }

    [Fact]
    public void TechScoresByStageAndStagesAdvancePastTheirThresholdsUpToSix()
    {
        Game();
        Life life = Planet(new Vector3(-1000, 0, 0), 300, 100).MyLife;
        int[] award = { 200, 400, 800, 1600, 3200, 0 }, threshold = { 1000, 3000, 6000, 12000, 24000, 1000000 };
        for (int stage = 1; stage <= 6; stage++)
        {
            life.StageOfDevelopment = stage;
            life.TechScore = 0;
            // With TechTick at 2, the next frame awards the stage's score; stage 3, for instance,
            // gives 800.
            life.TechTick = 2;
            Play.Frames(1);
            Assert.Equal(award[stage - 1], life.TechScore);
            // A score equal to the threshold keeps the stage, and one point more advances it,
            // except at stage 6, which never advances.
            life.TechScore = threshold[stage - 1];
            Play.Frames(1);
            Assert.Equal(stage, life.StageOfDevelopment);
            life.TechScore++;
            Play.Frames(1);
            Assert.Equal(stage == 6 ? 6 : stage + 1, life.StageOfDevelopment);
        }
    }

    [Fact]
    public void BoosterTouchingALivingPlanetGrowsItAndIsSpent()
    {
        Sun sun = Game();
        Body planet = Planet(new Vector3(-1000, 0, 0), 600, 1200);
        // Waits up to 1000 frames for the first booster to appear.
        for (int i = 0; i < 1000 && sun.BoosterList.Count == 0; i++) Play.Frames(1);
        BoosterCloud booster = (BoosterCloud)sun.BoosterList[0];
        Vector3 was = booster.transform.position;
        Play.Frames(10);
        // Over 10 frames the booster keeps its distance from the origin to the nearest unit, yet
        // moves more than 10, so it travels around the origin.
        Assert.Equal(was.magnitude, booster.transform.position.magnitude, 0);
        Assert.True(Vector3.Distance(was, booster.transform.position) > 10);
        int stage = planet.MyLife.StageOfDevelopment;
        planet.transform.position = booster.transform.position;
        Play.Frames(1);
        // Touching the booster raises mass from 600 to 750, people from 1200 to 1700, and the
        // stage by one.
        Assert.Equal(750, planet.Mass);
        Assert.Equal(1700, planet.MyLife.Population);
        Assert.Equal(stage + 1, planet.MyLife.StageOfDevelopment);
        Assert.False(booster.Alive);
        Assert.Contains(Play.Log, line => line.Contains("BoosterBurst(Clone) explodes"));
        Play.Frames(1);
        Assert.Empty(sun.BoosterList);
        // The booster leaves the list a frame later and is destroyed, which Unity's overloaded ==
        // reports as null.
        Assert.True(booster == null);
    }

    [Fact]
    public void BoostersComeOnePerThousandPeopleSkipEmptyPlanetsStopRaisingAtStageFiveAndExpire()
    {
        Sun sun = Game();
        Body lived = Planet(new Vector3(-1000, 0, 0), 600, 1200);
        Body empty = Planet(new Vector3(1000, 0, 0), 300);
        for (int i = 0; i < 1000 && sun.BoosterList.Count == 0; i++) Play.Frames(1);
        // 300 more frames still leave a single booster for 1200 people.
        Play.Frames(300);
        Assert.Single(sun.BoosterList);
        BoosterCloud booster = (BoosterCloud)sun.BoosterList[0];

        // A planet without people leaves the booster alive and itself unchanged.
        empty.transform.position = booster.transform.position;
        Play.Frames(1);
        Assert.True(booster.Alive);
        Assert.Equal(0, empty.MyLife.Population);
        Assert.Equal(0, empty.MyLife.StageOfDevelopment);
        empty.transform.position = new Vector3(1000, 0, 0);

        // At stage 5 the booster still multiplies the mass by 1.25, rounded, but leaves the stage
        // alone, and it is spent without logging a burst.
        lived.MyLife.StageOfDevelopment = 5;
        lived.transform.position = booster.transform.position;
        float mass = lived.Mass;
        Play.Frames(1);
        Assert.Equal(Mathf.Round(mass * 1.25f), lived.Mass);
        Assert.Equal(5, lived.MyLife.StageOfDevelopment);
        Assert.False(booster.Alive);
        Assert.DoesNotContain(Play.Log, line => line.Contains("BoosterBurst"));

        // At 2500 people a second booster appears.
        People(lived, 2500);
        for (int i = 0; i < 1000 && sun.BoosterList.Count < 2; i++) Play.Frames(1);
        Assert.Equal(2, sun.BoosterList.Count);
        BoosterCloud old = (BoosterCloud)sun.BoosterList[0];
        // A LifeTime of 0 destroys that booster on the next frame and removes it from the list.
        old.LifeTime = 0;
        Play.Frames(1);
        Assert.True(old == null);
        Assert.Single(sun.BoosterList);
    }
}
