using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays Unity's part: registers the levels, loads Splash and runs the frame loop for the seconds
/// given on the command line (10 by default), printing what the game logs.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 10;
        Scenes.Register();
        Application.LoadLevel("Splash");
        string level = "";
        for (int frame = 0; frame < seconds * 60; ++frame)
        {
            Engine.Step(1 / 60f);
            if (Application.loadedLevelName != level)
            {
                level = Application.loadedLevelName;
                Console.WriteLine("Loaded level " + level + " at " + Time.time.ToString("0.00") + " s");
            }
        }
        Console.WriteLine("Stopped at " + Time.time.ToString("0.00") + " s");
    }
}
