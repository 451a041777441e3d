// Stand-in for the DarkTonic Master Audio plug-in: src files only import DarkTonic.MasterAudio and use none of its members.
namespace DarkTonic.MasterAudio
{
    // Placeholder so the namespace exists.
    internal static class MasterAudioPlaceholder
    {
    }
}
