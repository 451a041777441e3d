// Stand-in for the Unity engine's Social API (sign-in, achievements, leaderboards). The sign-in
// service is not rebuilt: the stand-in signs in when asked, shows nothing, prints and records what it
// was told; the host may make the sign-in fail.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string userName { get; }
        void Authenticate(Action<bool> callback);
    }

    public class LocalUser : ILocalUser
    {
        public bool refuse;
        public bool authenticated { get; internal set; }
        public string userName { get { return authenticated ? "player" : ""; } }
        public void Authenticate(Action<bool> callback)
        {
            authenticated = !refuse;
            Debug.Log("social: signed in " + authenticated);
            if (callback != null) callback(authenticated);
        }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        public static readonly LocalUser user = new LocalUser();
        public static readonly List<string> shown = new List<string>();
        public static readonly List<string> reported = new List<string>();

        public static ILocalUser localUser { get { return user; } }

        public static void ShowLeaderboardUI() { Show("leaderboard"); }
        public static void ShowAchievementsUI() { Show("achievements"); }
        static void Show(string ui) { shown.Add(ui); Debug.Log("social: shows " + ui); }

        public static void ReportProgress(string id, double progress, Action<bool> callback)
        {
            if (user.authenticated) reported.Add(id + ":" + progress);
            if (callback != null) callback(user.authenticated);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated) reported.Add(board + ":" + score);
            if (callback != null) callback(user.authenticated);
        }
    }
}
