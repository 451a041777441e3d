/*
 * Callback shape for reporting double-valued progress on an id, with the answer returned through a
 * bool callback.
 */
using System;
using GooglePlayGames.OurUtils;
using UnityEngine;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Video;

namespace GooglePlayGames
{
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
