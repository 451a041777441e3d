// The start: `dotnet run --project example` opens the game at its first scene and reads typed lines
// from standard input: `<object> <method> [argument]`, `wait <seconds>`, `show`, `quit`,
// `key <KeyCode> [seconds]`, `click <x> <y>`, `touch <phase> <x> <y> <dx> <dy> ...`,
// `device <object> <method> [argument]` (the phone's own call into the game). The run ends once the
// game quits, as the phone closes the app.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(Environment.GetEnvironmentVariable("GAME_PREFS") ?? "game.prefs");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && Host.Command(line)) { }
        PlayerPrefs.Save();
    }
}
