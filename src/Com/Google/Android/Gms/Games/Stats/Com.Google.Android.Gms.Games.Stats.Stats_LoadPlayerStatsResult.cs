/*
 * Load result that extends Result, so it carries a Status along with the PlayerStats it returns.
 */
using System.Runtime.CompilerServices;
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames;
using GooglePlayGames.Native.PInvoke;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats_LoadPlayerStatsResult : Result
	{
		PlayerStats getPlayerStats();
	}
}
