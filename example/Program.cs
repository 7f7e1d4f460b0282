// The start: plays the Unity player's part. It builds each level's objects, runs frames and takes
// taps and keys as typed commands, one a line on stdin (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // Any "--android" argument starts the game as Android, where Host.Step also turns a tap
        // into a touch; otherwise the platform is LinuxPlayer.
        Levels.Start(args.Contains("--android") ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer);
        Console.WriteLine("level " + Application.loadedLevelName);
        string line;
        // Reading stops once Host.QuitRequested is set or stdin ends.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // A bad number or a missing argument prints "? " and the line, and the loop goes on;
            // any other exception ends the program.
            try { Console.Write(Shell.Execute(line)); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("? " + line); }
        }
        return 0;
    }
}

public static class Shell
{
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // Runs one command and answers what it printed, then any level change, URL opened and interstitial shown.
    public static string Execute(string line)
    {
        var output = new StringWriter();
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // These values are taken before the command runs, so that only what the command changed is
        // reported below.
        string level = Application.loadedLevelName;
        int urls = Host.OpenedUrls.Count;
        int interstitials = AdMobAndroid.InterstitialsShown;
        switch (w.Length == 0 ? "" : w[0])
        {
            case "look": Look(output); break;
            case "prefs": foreach (var p in Host.Prefs) output.WriteLine($"{p.Key} = {p.Value}"); break;
            // The tap lasts one frame, because Step clears it after OnGUI; the second frame lets
            // what the tap started, such as a newly loaded level, run Start.
            case "tap": Host.Tap(Number(w[1]), Number(w[2])); Host.Step(); Host.Step(); break;
            case "hold": Host.Hold(Number(w[1]), Number(w[2])); Host.Step(); break;
            case "release": Host.Release(); Host.Step(); break;
            case "key": Host.SetAxis(w[1], Number(w[2])); Host.Step(); break;
            case "tilt": Host.Tilt(Number(w[1])); Host.Step(); break;
            case "wait": Host.Wait(Number(w[1])); break;
            case "quit": Application.Quit(); break;
            case "": break;
            default: output.WriteLine("? " + line); break;
        }
        if (Application.loadedLevelName != level) output.WriteLine("level " + Application.loadedLevelName);
        foreach (string url in Host.OpenedUrls.Skip(urls)) output.WriteLine("url " + url);
        for (int i = interstitials; i < AdMobAndroid.InterstitialsShown; i++) output.WriteLine("interstitial shown");
        return output.ToString();
    }

    static void Look(TextWriter output)
    {
        output.WriteLine("level " + Application.loadedLevelName);
        foreach (Drawing d in Host.Drawn)
        {
            // Centres are rounded to whole pixels: a rect at 100, 200 of size 80 by 40 prints as
            // at 140 220.
            if (d.Kind == "button") output.WriteLine($"button {d.Name} at {d.Centre.x:0} {d.Centre.y:0}" + (d.Picture == null ? "" : " showing " + d.Picture));
            else if (d.Kind == "label") output.WriteLine($"label \"{d.Name.Replace("\n", " / ")}\"");
            else output.WriteLine($"{d.Kind} {d.Name} {d.Rect}");
        }
        foreach (GUITexture g in Host.FindAll<GUITexture>().Where(g => g.enabled))
        {
            Rect r = g.screenRect;
            // screenRect counts y from the bottom, so y is turned to count from the top like the
            // GUI rects: on a 480 high screen, y 10 and height 40 print as 450.
            output.WriteLine($"guitexture {g.name}: {g.texture?.name} at {r.x + r.width / 2:0} {Screen.height - r.y - r.height / 2:0}");
        }
    }
}
