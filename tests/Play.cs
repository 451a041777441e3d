// Runs the example's scenes from a fresh start, with a save file of the test's own.
using System.IO;
using UnityEngine;

public static class Play
{
    public static void Start()
    {
        string prefs = Path.Combine(Path.GetTempPath(), "tests-" + System.Guid.NewGuid() + ".prefs");
        Debug.quiet = true;
        // The same draws each run: the game's random starts (a box lock may start with five wheels right and clear itself) do not vary.
        Random.InitState(1);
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

    public static float Alpha(string box) { return Host.Find(box).GetComponent<UIPanel>().alpha; }

    /// <summary>Before a tap beneath them: waits out shown guide messages and taps system messages closed, until none shows for a second.</summary>
    public static void Clear()
    {
        for (float t = 0, quiet = 0; quiet < 1f; t += 0.1f)
        {
            Xunit.Assert.True(t < 30, "messages stay:\n" + Host.Show());
            quiet = Alpha("GuideMessage") > 0 || Alpha("SystemMessage") > 0 ? 0 : quiet + 0.1f;
            if (Alpha("SystemMessage") > 0) Host.Send("SystemMessage", "TouchBG", null);
            Host.Wait(0.1f);
        }
    }

    /// <summary>
    /// Plays typed lines split by ';': a number taps through open messages and dialogs until the
    /// story is at that step; "clear" clears the messages; else a wait or a tap.
    /// </summary>
    public static void Steps(string script)
    {
        foreach (string line in script.Split(';'))
        {
            string[] w = line.Split(' ');
            if (w[0] == "clear") Clear();
            else if (w.Length == 1)
                for (float t = 0; Chapter1Control.instance.state != int.Parse(w[0]); t += 0.1f)
                {
                    Xunit.Assert.True(t < 60, "step " + w[0] + " not reached:\n" + Host.Show());
                    if (Alpha("SystemMessage") > 0) Host.Send("SystemMessage", "TouchBG", null);
                    if (Host.Send("Dialog", "TypingEnd", null) == "ok" && Host.Find("Dialog/closeBtn").activeSelf) Host.Send("Dialog", "Close", null);
                    Host.Wait(0.1f);
                }
            else if (w[0] == "wait") Host.Wait(float.Parse(w[1]));
            else Tap(w[0], w[1]);
        }
    }

    /// <summary>A new game played to step 6 after the tutorial: the lab's door opens.</summary>
    public const string ToStep6 = "4;Room6/0000 OnClick;wait 3;Popups/0000/CloseBtn OnClick;6;Room6/0001 OnClick;0;6";

    /// <summary>A new game played to step 13: the player stands in the lab, its hotspots free.</summary>
    public const string ToStep13 = ToStep6 + ";Lab ClickObj;13";

    /// <summary>A new game played to step 17: the map icon is on and the control room open.</summary>
    public const string ToStep17 = ToStep13 + ";CCTV ClickCCTV;EvidenceAlarm/panel OnClick;17";
}
