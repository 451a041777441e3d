// Stand-in for the Google Play Games plug-in: src/GooglePlayGames and src/Com only import GooglePlayGames.Native.PInvoke and use nothing from it.
namespace GooglePlayGames.Native.PInvoke
{
    // Placeholder so the namespace exists.
    internal static class PInvokePlaceholder
    {
    }
}
