/*
 * Internal platform hooks that create a token client for a player id with a reset flag. They also
 * fetch player stats for a native API client pointer through a status callback, and build the
 * platform configuration.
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
	internal interface IClientImpl
	{
		TokenClient CreateTokenClient(string playerId, bool reset);
		void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
		PlatformConfiguration CreatePlatformConfiguration();
	}
}
