// Stand-in for the Google Play Games plug-in: only the Com.Google.Android.Gms.Common.Api types that src/Com names; nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
    // Named by Result.getStatus.
    public class Status
    {
    }

    // Named by Stats.loadPlayerStats as its return type.
    public class PendingResult<R>
    {
    }

    // Named by Stats.loadPlayerStats as a parameter.
    public class GoogleApiClient
    {
    }
}
