// Stand-in for the Google Play Games plug-in: only the Com.Google.Android.Gms.Games.Stats types that src/Com names; nothing calls them.
namespace Com.Google.Android.Gms.Games.Stats
{
    // Named by Stats.loadPlayerStats as the pending result's type argument.
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
