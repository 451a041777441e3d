// Stand-in for the Google Play Games plug-in: only the GooglePlayGames.BasicApi.Events types that src/GooglePlayGames names; nothing calls them.
namespace GooglePlayGames.BasicApi.Events
{
    // Named by IEventsClient callbacks as a status value.
    public enum ResponseStatus
    {
    }

    // Named by IEventsClient callbacks.
    public interface IEvent
    {
    }
}
