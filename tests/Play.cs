using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game afresh through the example's builders and plays it through the example's commands.
public abstract class Play : System.IDisposable
{
    /// <summary>
    /// Every test starts from this reset because the ad and interstitial fields are static and
    /// outlive a test, which is also why parallel runs are off.
    /// </summary>
    protected Play(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        AdMobAndroid.Reset();
        MainScript.InterstitialRequested = MainScript.InterstitialShownInSelectRaceType = false;
        MainScript.InterstitialCounter = 0;
        MainScript.InterstitialPoppingFrequency = 1;
        // A fixed seed keeps AI choices and timings the same from run to run.
        UnityEngine.Random.seed = 7;
        Levels.Start(platform);
    }

    // No exception may be logged in any run.
    public void Dispose() => Assert.Equal(0, Host.ExceptionCount);

    protected static string Run(string command) => Shell.Execute(command);

    /// <summary>
    /// Single throws when the style was drawn zero or several times in the last frame.
    /// </summary>
    protected static Drawing Button(string style) => Host.Drawn.Single(d => d.Kind == "button" && d.Name == style);

    // Taps the button drawn with that style in the last frame.
    protected static string Press(string style)
    {
        Vector2 c = Button(style).Centre;
        return Run($"tap {c.x} {c.y}");
    }

    protected static bool Drew(string name) => Host.Drawn.Any(d => d.Name == name);

    protected static string Level => Application.loadedLevelName;

    // Runs frames until the condition holds, at most for the given seconds.
    protected static bool WaitUntil(System.Func<bool> condition, float seconds)
    {
        // The condition is checked before each frame, so one that already holds costs no frame;
        // the final check covers the frame stepped last.
        for (float t = 0; t < seconds; t += Host.FrameTime)
        {
            if (condition()) return true;
            Host.Step();
        }
        return condition();
    }
}
