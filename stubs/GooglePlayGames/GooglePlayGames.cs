// Stand-in for the Google Play Games plug-in: only the GooglePlayGames types that src/GooglePlayGames and src/Com name; nothing calls them.
namespace GooglePlayGames
{
    // Named by IClientImpl.GetPlayerStats and Stats_LoadPlayerStatsResult.getPlayerStats.
    public class PlayerStats
    {
    }

    // Named by IClientImpl.CreatePlatformConfiguration.
    public class PlatformConfiguration
    {
    }

    // Named by TokenClient.GetEmail and IClientImpl.GetPlayerStats as a callback status value.
    public enum CommonStatusCodes
    {
    }
}
