// Stand-in for the Google Play Games plug-in: src/GooglePlayGames only imports GooglePlayGames.BasicApi.Video and uses nothing from it.
namespace GooglePlayGames.BasicApi.Video
{
    // Placeholder so the namespace exists.
    internal static class VideoPlaceholder
    {
    }
}
