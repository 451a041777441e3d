// Stand-in for the Google Play Games plug-in: only the GooglePlayGames.BasicApi.Nearby types that src/GooglePlayGames names; nothing calls them.
namespace GooglePlayGames.BasicApi.Nearby
{
    // Named by IDiscoveryListener.OnEndpointFound.
    public class EndpointDetails
    {
    }
}
