// Runs the example's scenes from a fresh start, with a save file of the test's own.
using System.IO;
using UnityEngine;

public static class Play
{
    public static void Start()
    {
        string prefs = Path.Combine(Path.GetTempPath(), "tests-" + System.Guid.NewGuid() + ".prefs");
        Debug.quiet = true;
        Host.Start(prefs);
    }

    /// <summary>Runs the splash scenes into the title screen.</summary>
    public static void ToTitle()
    {
        Start();
        Host.Wait(10);
    }

    public static void Tap(string target, string method, string argument = null)
    {
        Xunit.Assert.Equal("ok", Host.Send(target, method, argument));
    }
}
