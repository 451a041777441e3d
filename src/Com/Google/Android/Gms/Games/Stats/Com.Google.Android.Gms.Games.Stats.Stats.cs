/*
 * Player stats loader: loadPlayerStats takes an API client and a bool, and returns a pending
 * result that later yields the loaded stats.
 */
using System.Runtime.CompilerServices;
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames;
using GooglePlayGames.Native.PInvoke;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats
	{
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
}
