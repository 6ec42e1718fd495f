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
}
