// Stand-in for the Google Play Games plug-in: src/GooglePlayGames only imports GooglePlayGames.OurUtils and uses nothing from it.
namespace GooglePlayGames.OurUtils
{
    // Placeholder so the namespace exists.
    internal static class OurUtilsPlaceholder
    {
    }
}
