// Stand-in for the Google Play Games plug-in: only the GooglePlayGames.BasicApi.Multiplayer types that src/GooglePlayGames names; nothing calls them.
namespace GooglePlayGames.BasicApi.Multiplayer
{
    // Named by MatchDelegate.
    public class TurnBasedMatch
    {
    }

    // Named by InvitationReceivedDelegate.
    public class Invitation
    {
    }
}
