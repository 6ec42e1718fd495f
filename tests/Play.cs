// Runs the game as the player does: its scenes, frames and input, and what it logs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static readonly List<string> Log = new List<string>();

    public static void Start(int scene)
    {
        Scenes.Register();
        Log.Clear();
        Host.Output = Log.Add;
        Host.Start(scene);
    }

    // The game scene, its intro skipped by holding Space for a frame after the given frames.
    public static void Game(int introFrames)
    {
        Start(2);
        Frames(introFrames);
        Input.Hold(KeyCode.Space, true);
        Frames(1);
        Input.Hold(KeyCode.Space, false);
    }

    // Holds a key for the given frames, then lets it go for one.
    public static void Tap(KeyCode key, int frames = 1)
    {
        Input.Hold(key, true);
        Frames(frames);
        Input.Hold(key, false);
        Frames(1);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Step();
    }

    public static void Click(float x, float y, int button = 0)
    {
        Input.Point(x, y);
        Input.Hold(button, true);
        Host.Step();
        Input.Hold(button, false);
        Host.Step();
    }

    // Clicks the centre of the first drawn item whose line holds the text.
    public static void ClickOn(string text)
    {
        string item = Screen().First(i => i.Contains(text));
        float[] r = item.Substring(item.IndexOf('(') + 1, item.IndexOf(')') - item.IndexOf('(') - 1).Split(',').Select(float.Parse).ToArray();
        Click(r[0] + r[2] / 2, UnityEngine.Screen.height - (r[1] + r[3] / 2));
    }

    public static List<string> Screen() { return GUI.screen; }

    public static bool Shows(string text) { return GUI.screen.Any(i => i.Contains(text)); }

    public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    // Planets as Control spawns them round the sun, past their first frame (birth resets the mass);
    // all the sun's planets are returned, the new ones last.
    public static Body[] Planets(int count)
    {
        Sun sun = Find<Sun>("Sun");
        for (int i = 0; i < count; i++) Find<Control>("Control").SpawnPlanet(sun);
        Frames(2);
        return sun.bodiesList.Cast<Body>().Where(b => b.name == "GenericBody_Prefab(Clone)").ToArray();
    }

    public static void Near(float expected, float actual, float within = 0.01f)
    {
        Assert.InRange(actual, expected - within, expected + within);
    }

    public static void Near(Vector3 expected, Vector3 actual, float within = 0.01f)
    {
        Assert.True(Vector3.Distance(expected, actual) < within, "expected " + expected + ", got " + actual);
    }
}
