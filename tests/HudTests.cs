/*
 * Drives the game scene through the Play, Input and Host helpers, then checks what the HUD draws
 * and logs and the state of the HUD, Sun and Control components. Each test calls Begin, which
 * loads the game and stores those three components in static fields, so every test must call Begin
 * before it reads them. Time moves only through Play.Frames. Checks either read the drawn screen
 * with Play.Shows or count log lines with Logged. Timing checks set Time.timeScale or
 * Time.timeSinceLevelLoad directly, so that a threshold falls within the next few frames.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game scene's HUD, quality, achievements, end of the round and controller.
public class HudTests
{
    /// <summary>
    /// Static and reassigned by every Begin, so after a second Begin these point at the freshly
    /// loaded scene's objects, not the earlier ones.
    /// </summary>
    static HUD hud;
    static Sun sun;
    static Control control;

    // The game scene with the intro skipped, as holding Space does.
    static void Begin()
    {
        Play.Game(1);
        Play.Frames(1);
        hud = Play.Find<HUD>("Control");
        control = Play.Find<Control>("Control");
        sun = Play.Find<Sun>("Sun");
    }

    // A planet as Control spawns one, past its first frame (its birth resets the mass).
    static Body Planet() { return Play.Planets(1).Last(); }

    /// <summary>
    /// Counts every matching log line, so a message logged twice counts 2; tests use it to prove a
    /// load or explosion happened a given number of times.
    /// </summary>
    static int Logged(string text) { return Play.Log.Count(l => l.Contains(text)); }

    [Fact]
    public void HudMutesHidesOpensItsMenusTakesAShotAndShowsTips()
    {
        Begin();
        // Unity keeps a volume between 0 and 1, so a sum of 3 after unmuting means all three
        // sources are back at full volume.
        Play.ClickOn("[MuteOffTexture]");
        Assert.True(Play.Shows("[MuteOnTexture]"));
        Assert.Equal(0, hud.BGMusic.volume + hud.WindSound.volume + hud.HUDSound.volume);
        Play.ClickOn("[MuteOnTexture]");
        Assert.Equal(3, hud.BGMusic.volume + hud.WindSound.volume + hud.HUDSound.volume);

        // The HUD hides at once, but its re-enable message only appears after the next frame is
        // drawn.
        Play.Tap(KeyCode.F10);
        Assert.False(Play.Shows("[houseLogo]"));
        Play.Frames(1);
        Assert.True(Play.Shows("\"F10 to Re-Enable HUD\""));
        // The 20 frames let the F10 guard lapse; the second test shows that a tap inside the guard
        // is swallowed.
        Play.Frames(20);
        Play.Tap(KeyCode.F10);
        Assert.True(Play.Shows("[houseLogo]"));

        // Hovering the pointer over the house logo shows its HOME caption after one frame.
        Input.Point(907, 45);
        Play.Frames(1);
        Assert.True(Play.Shows("\"HOME\""));
        Play.ClickOn("[houseLogo]");
        Assert.True(Play.Shows("\"HOME MENU\""));
        // An open menu stops time entirely; Resume restores 0.2, the game's own scale that Hint's
        // frame times are based on.
        Assert.Equal(0, Time.timeScale);
        Play.ClickOn("\"Resume\"");
        Assert.False(Play.Shows("\"HOME MENU\""));
        Assert.Equal(0.2f, Time.timeScale);

        Play.ClickOn("[statLogo]");
        Assert.True(Play.Shows("\"STATS\""));
        Assert.True(Play.Shows("\"People Perished\""));
        // Each pair holds a button to click on the stats page and a text that must then be on
        // screen.
        string[][] facts = { new[] { "Drakes Equation", "N = Ns fp Ne Fl Fi Fc FL" }, new[] { "\"SETI\"", "The SETI Institute" },
            new[] { "\"Credits\"", "Special thanks" }, new[] { "\"Controls\"", "Disable/Enable HUD: F10" } };
        foreach (string[] fact in facts)
        {
            Play.ClickOn(fact[0]);
            Assert.True(Play.Shows(fact[1]));
        }
        Play.ClickOn("[solarSysBack]");
        Assert.False(Play.Shows("\"STATISTICS\""));

        // Old screenshots are removed first so that Single proves the snap wrote exactly one new
        // file.
        foreach (string old in Directory.GetFiles(".", "*Game Screenshot.png")) File.Delete(old);
        Play.ClickOn("[camLogo]");
        Assert.True(Play.Shows("\"SCREEN SHOT\""));
        Play.ClickOn("[screenShotSnapLogo]");
        Assert.Single(Directory.GetFiles(".", "*Game Screenshot.png"));
        Play.ClickOn("[solarSysBack]");
        Assert.False(Play.Shows("[screenShotSnapLogo]"));

        // Right Shift must be held while Z is tapped for the tip line to appear.
        Input.Hold(KeyCode.RightShift, true);
        Play.Tap(KeyCode.Z);
        Input.Hold(KeyCode.RightShift, false);
        Assert.True(Play.Shows("\"Rapid Prototyping based on Constant Feedback\""));

        Play.ClickOn("[houseLogo]");
        Play.ClickOn("\"Restart\"");
        // Two loads of the game scene are logged: one from Begin and one from Restart.
        Assert.Equal(2, Logged("load Lumos"));
        // One frame lets the reloaded scene draw its HUD before the next click looks for the logo.
        Play.Frames(1);
        Play.ClickOn("[houseLogo]");
        Play.ClickOn("\"Quit\"");
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void HudIgnoresASecondF10WithinItsGuardAndASecondMenuWhileOneIsOpen()
    {
        Begin();
        Play.Tap(KeyCode.F10);
        // The immediate second tap falls inside the guard, so the HUD stays hidden instead of
        // toggling back.
        Play.Tap(KeyCode.F10);
        Assert.False(hud.HudEnabled);
        Play.Frames(20);
        Play.Tap(KeyCode.F10);
        Assert.True(hud.HudEnabled);

        // With the home menu open, clicks on the other menu logos open nothing.
        Play.ClickOn("[houseLogo]");
        Play.ClickOn("[statLogo]");
        Play.ClickOn("[camLogo]");
        Assert.False(Play.Shows("\"STATISTICS\"") || Play.Shows("[screenShotSnapLogo]"));
        Play.ClickOn("\"Resume\"");
        Play.ClickOn("[statLogo]");
        // An achievement that has not been earned shows none of its quote; the achievements test
        // shows an earned one doing so.
        Play.ClickOn("First Life!");
        Assert.False(Play.Shows("Joel Primack"));
        // While the menu pauses time, F10's message fades out in real time.
        Play.Tap(KeyCode.F10);
        Assert.False(hud.HudEnabled);
        Play.Frames(250);
        Assert.False(Play.Shows("F10 to Re-Enable HUD"));
    }

    [Fact]
    public void QualityKeysStepTheLevelTheSunHidesItsPlanesOnFastAndControlRecommends()
    {
        Begin();
        // Minus and Underscore each step one level down, so two taps from the starting level reach
        // Fast, and Equals then steps one up to Simple.
        Play.Tap(KeyCode.Minus);
        Play.Tap(KeyCode.Underscore);
        Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
        // On Fast the sun's distortion and main planes stop rendering, and stepping back up
        // restores both.
        Assert.False(sun.Distort.renderer.enabled || sun.MainPlane.renderer.enabled);
        Play.Tap(KeyCode.Equals);
        Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);
        Assert.True(sun.Distort.renderer.enabled && sun.MainPlane.renderer.enabled);
        // Frames of 0.0083 s count as fast at Simple, so the hint suggests raising quality.
        Assert.EndsWith("\"Recommendation : Press '+' to Increase Quality. Current Level : Simple\"", Hint(0.5f));
    }

    // The hint shown once the first wait is over, with every frame's time scaled by the given
    // factor (the game's own 0.2 gives 0.0033 s frames, 0.5 gives 0.0083 s, 0.7 gives 0.0117 s and
    // 1 gives 0.0167 s); a larger factor only shortens the wait.
    static string Hint(float scale)
    {
        // The loop always covers about 3.08 s of game time: at scale 1 it runs 185 frames of
        // 0.0167 s, and at 0.2 it runs 925 frames of 0.0033 s.
        for (int i = 0; i < 185 / scale; i++)
        {
            Time.timeScale = scale;
            Play.Frames(1);
        }
        // Returns null when no recommendation line is drawn.
        return Play.Screen().FirstOrDefault(l => l.Contains("Recommendation"));
    }

    /// <summary>
    /// Loads a fresh game, so the level set here replaces whatever the scene started with.
    /// </summary>
    static string Recommendation(QualityLevel level, float scale)
    {
        Begin();
        QualitySettings.currentLevel = level;
        return Hint(scale);
    }

    [Fact]
    public void QualityRecommendationFollowsTheFrameTimeThresholdsAndStopsAtTheEnds()
    {
        // At Good, 0.0167 s frames ask for lower quality, while 0.0117 s frames ask for nothing.
        // Fastest gets no advice because no lower level exists, and Fantastic at 0.0083 s gets
        // none because no higher level exists.
        Assert.EndsWith("\"Recommendation : Press '-' to Decrease Quality and Increase Performance. Current Level : Good\"", Recommendation(QualityLevel.Good, 1));
        Assert.Null(Recommendation(QualityLevel.Fastest, 1));
        Assert.Null(Recommendation(QualityLevel.Good, 0.7f));
        Assert.Null(Recommendation(QualityLevel.Fantastic, 0.5f));
    }

    [Fact]
    public void AchievementsShowTheirBannerAndMessageOnceAndCount()
    {
        Begin();
        Body planet = Planet();
        // Names and triggers are paired by index, and each trigger earns one achievement on a
        // planet spawned for it.
        string[] names = { "Mega Planet!", "Colossal Planet!", "First Life", "Big Boom!", "Red Death" };
        System.Action[] triggers = {
            () => planet.Mass = 2500, () => planet.Mass = 7000,
            () => { planet.SpawnLife = true; planet.MyLife.StageOfDevelopment = 1; },
            () => planet.Alive = false,
            () => { Body gas = Planet(); gas.name = "GasPlanet_Prefab"; gas.Alive = false; } };
        for (int i = 0; i < names.Length; i++)
        {
            triggers[i]();
            Play.Frames(2);
            // Each achievement draws a banner box and its name at the top, plus a large copy of
            // the name lower on screen.
            Assert.True(Play.Shows("Box (19, 24, 384, 92) \"ACHIEVEMENT\""));
            Assert.True(Play.Shows("Label (19, 29, 384, 92) \"" + names[i] + "\""));
            Assert.True(Play.Shows("Label (0, 450, 1920, 300) \"" + names[i] + "\""));
            Play.Frames(3);
            // The count rises by exactly one per achievement, so none is counted twice.
            Assert.Equal(i + 1, hud.AchievementCount);
        }
        Play.ClickOn("[statLogo]");
        Play.ClickOn("Mega Planet!");
        Assert.True(Play.Shows("T.S. Elliot"));
    }

    [Fact]
    public void AchievementsFireOnceForManyBodiesNeedTheirThresholdAndWaitWhileTheSunDies()
    {
        Begin();
        Body first = Planet(), second = Planet();
        // Two planets crossing the mass threshold together still earn a single achievement.
        first.Mass = second.Mass = 2001;
        Play.Frames(3);
        Assert.Equal(1, hud.AchievementCount);

        // A dying planet of mass 166 gives no Big Boom, while one of mass 167 does, so the
        // threshold lies between the two.
        first.Mass = 166;
        first.Alive = false;
        Play.Frames(3);
        Assert.False(hud.BigBoom);
        second.Mass = 167;
        second.Alive = false;
        Play.Frames(3);
        Assert.True(hud.BigBoom);
        Assert.Equal(2, hud.AchievementCount);

        Body late = Planet();
        // Once the supernova has started, the colossal flag is still set but the achievement count
        // no longer rises.
        sun.CallSupernova();
        late.Mass = 7000;
        Play.Frames(3);
        Assert.True(hud.ColossalPlanet);
        Assert.Equal(2, hud.AchievementCount);
    }

    [Fact]
    public void EndOfRoundCountsDownRightAltEndsItAndTheSupernovaReturnsToTheTitle()
    {
        Begin();
        // The round's countdown starts at 600.
        Assert.True(Play.Shows("\"600\""));
        // Right Alt ends the round early: time stops and the choice window opens.
        Play.Tap(KeyCode.RightAlt);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shows("\"Would you like to keep playing in freemode or start from scratch?\""));
        Assert.True(Play.Shows("\"Planets with life\""));
        Play.ClickOn("Say Goodbye...Watch it burn");
        Assert.True(sun.Dying);
        Assert.False(Play.Shows("Would you like"));
        // A planet held 400 from the sun dies when the blast reaches it, before the final explosion.
        Body near = Planet();
        int start = Host.Frame, died = 0;
        // The planet is held 400 from the sun with zero velocity so that only the blast can kill
        // it. The frame of its death is recorded, and the loop stops once the final explosion is
        // logged.
        for (int i = 0; i < 3000 && Logged("FinalExplosion") == 0; i++)
        {
            if (near.Alive) near.transform.position = sun.transform.position + new Vector3(0, 0, -400);
            else if (died == 0) died = Host.Frame;
            near.Velocity = Vector3.zero;
            Play.Frames(1);
        }
        // Death must come at least 600 frames after the burn starts and at least 2 frames before
        // the loop ends.
        Assert.InRange(died - start, 600, Host.Frame - start - 2);
        Assert.Equal(1, Logged("Supernova(Clone) explodes"));
        for (int i = 0; i < 3000 && !Play.Shows("\"Thanks for watching!\""); i++) Play.Frames(1);
        // After the closing message only the cursor cube is left in the sun's body list.
        Assert.All(sun.bodiesList.Cast<Body>(), b => Assert.Equal("CursorCube", b.name));
        for (int i = 0; i < 3000 && Host.Scene == "Lumos"; i++) Play.Frames(1);
        Assert.Equal("InitialScene", Host.Scene);
    }

    [Fact]
    public void EndOfRoundWindowFreeModeAndAPlanetNamedSuper()
    {
        Begin();
        Play.Tap(KeyCode.RightAlt);
        // Free mode resumes at the 0.2 scale without starting the supernova, and Right Alt opens
        // no window afterwards.
        Play.ClickOn("Keep Playing in Freemode");
        Assert.True(control.FreeMode);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.False(sun.Dying);
        Play.Tap(KeyCode.RightAlt);
        Assert.False(Play.Shows("Would you like"));

        // The window opens with the HUD hidden too, and warns once; after the burn, never again.
        Begin();
        Play.Tap(KeyCode.F10);
        // With time just short of the end, the window stays shut for 2 frames and then opens
        // within the next 60, about 0.2 s of game time at scale 0.2; opening it also turns the HUD
        // back on.
        Time.timeSinceLevelLoad = 118.9f;
        Play.Frames(2);
        Assert.False(Play.Shows("Would you like"));
        Play.Frames(60);
        Assert.True(Play.Shows("Would you like"));
        Assert.True(hud.HudEnabled);
        // The SuperNova warning appears on two drawn lines while the window is open.
        Assert.Equal(2, Play.Screen().Count(l => l.Contains("about to go SuperNova")));
        Play.ClickOn("Say Goodbye...Watch it burn");
        Play.Frames(60);
        Assert.False(Play.Shows("about to go SuperNova"));

        Begin();
        // A planet given this user name alone makes the sun die, and the supernova explodes
        // exactly once.
        Planet().UserName = "_SUPER";
        Play.Frames(2);
        Assert.True(sun.Dying);
        Assert.Equal(1, Logged("Supernova(Clone) explodes"));
    }

    [Fact]
    public void ControlAddsAGraphNodeEveryTwoSecondsMarksTheSelectedSunAndTheCameraFollows()
    {
        Begin();
        // The population graph starts with a single node.
        Assert.Single(hud.PopulationGraphArray);
        foreach (float mark in new[] { 2f, 4f })
        {
            int nodes = hud.PopulationGraphArray.Count;
            // Starting 0.005 s before the mark, one 0.0033 s frame stays short of it (1.9983 at
            // the 2 s mark). Two more frames pass it (2.005), and exactly one node is added.
            Time.timeSinceLevelLoad = mark - 0.005f;
            Play.Frames(1);
            Assert.Equal(nodes, hud.PopulationGraphArray.Count);
            Play.Frames(2);
            Assert.Equal(nodes + 1, hud.PopulationGraphArray.Count);
        }

        CameraScriptWithInspector cam = Play.Find<CameraScriptWithInspector>("Main Camera");
        // In sun mode with the camera high above the scene, a click places a second sun. That sun
        // becomes the selected object at once, but it shows as marked only after later frames, by
        // which time the camera sits within 100 of its home offset.
        cam.SunMode = true;
        cam.transform.position = new Vector3(0, 60000, 0);
        Play.Frames(1);
        Play.Click(1900, 600);
        cam.SunMode = false;
        Sun placed = (Sun)control.SunList[1];
        Assert.Same(placed.gameObject, control.SelectedSunGO);
        Assert.False(sun.Selected);
        Play.Frames(60);
        Assert.True(placed.Selected);
        Assert.InRange(Vector3.Distance(cam.transform.position, placed.transform.position + cam.HomeOffset), 0, 100);

        // Back over the first sun the camera selects it, and only it stays marked.
        cam.transform.position = new Vector3(0, 3000, 0);
        Play.Frames(2);
        Assert.Same(sun, control.SelectedSunComponent);
        Assert.True(sun.Selected);
        Assert.False(placed.Selected);
    }
}
