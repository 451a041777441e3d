// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3): an ad and analytics service is
// not rebuilt. It prints each event and keeps them in a list.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public readonly List<string> events = new List<string>();

    void Record(string e) { events.Add(e); Debug.Log("analytics: " + e); }

    public void StartSession() { Record("start session"); }
    public void StopSession() { Record("stop session"); }
    public void LogScreen(string screen) { Record("screen " + screen); }
    public void LogEvent(string category, string action, string label, long value) { Record("event " + category + " " + action + " " + label + " " + value); }
    public void Dispose() { Record("dispose"); }
}
