// The host's part: runs the game from an input script (a file, or standard input) and prints the
// screen: each scene load, log line and script exception, and each GUI item new on the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        TextReader script = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        // Every host output line, meaning scene loads, log lines and script exceptions, is
        // prefixed with the frame number current when it is written.
        Host.Output = line => Console.WriteLine(Host.Frame + " " + line);
        Scenes.Register();
        // Scenes must be registered first, because Start resets the run and loads scene 0 by its
        // registered position, which is InitialScene.
        Host.Start(0);
        // Holds the GUI items that were on screen after the previous frame, so Frame prints only
        // the ones that newly appear.
        var shown = new HashSet<string>();
        string command;
        // Stops at the end of the script or as soon as the game has asked to quit.
        while (!Host.Quitting && (command = script.ReadLine()) != null)
        {
            // Everything after '#' is ignored, and the rest splits once into a command word and
            // its argument: "mouse 100 200 # centre" gives "mouse" and "100 200".
            string[] words = command.Split('#')[0].Trim().Split(new[] { ' ' }, 2);
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "": break;
                // A non-numeric count makes int.Parse throw out of Main; the loop also ends early
                // if the game quits during the wait.
                case "wait": for (int i = int.Parse(argument); i > 0 && !Host.Quitting; i--) Frame(shown); break;
                case "mouse":
                    // The two numbers need exactly one space between them: with two spaces, Split
                    // yields an empty entry and float.Parse throws.
                    float[] xy = argument.Split(' ').Select(float.Parse).ToArray();
                    Input.Point(xy[0], xy[1]);
                    break;
                case "press": Input.Hold(int.Parse(argument), true); break;
                case "release": Input.Hold(int.Parse(argument), false); break;
                // The button is held for exactly one frame and released before the next one, and
                // "tap" does the same for a key.
                case "click":
                    Input.Hold(int.Parse(argument), true);
                    Frame(shown);
                    Input.Hold(int.Parse(argument), false);
                    break;
                case "key": Input.Hold(Key(argument), true); break;
                case "unkey": Input.Hold(Key(argument), false); break;
                case "tap":
                    Input.Hold(Key(argument), true);
                    Frame(shown);
                    Input.Hold(Key(argument), false);
                    break;
                case "scroll": Input.Scroll(float.Parse(argument)); break;
                case "type": Input.Type(argument); break;
                // Lists the whole current screen without stepping a frame and without touching the
                // shown set.
                case "screen": foreach (string item in GUI.screen) Console.WriteLine(Host.Frame + " screen " + item); break;
                case "quit": return 0;
                // An unknown command ends the run with exit code 2, skipping the rest of the
                // script.
                default: Console.Error.WriteLine("unknown command: " + command); return 2;
            }
        }
        return 0;
    }

    /// <summary>
    /// Enum.Parse is case-sensitive and throws on an unknown name; it also accepts a numeric string
    /// such as "13".
    /// </summary>
    static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name); }

    /// <summary>
    /// Steps one frame, then prints each item that was not on the previous frame's screen; an item
    /// that stays is printed once, and one that leaves and returns is printed again.
    /// </summary>
    static void Frame(HashSet<string> shown)
    {
        Host.Step();
        foreach (string item in GUI.screen)
            if (!shown.Contains(item)) Console.WriteLine(Host.Frame + " " + item);
        // The set must be replaced only after the print loop, which compares against the previous
        // frame.
        shown.Clear();
        shown.UnionWith(GUI.screen);
    }
}
