/*
 * App modes; Audio, Video and AudioAndText are aliases of Offline, Online and Both.
 */
namespace com.mibevo.skbh.Classes
{
    public enum AppMode
    {
        Online = 1,
        Offline = 0,
        Both = 2,
        None = 3,
        AudioAndText = Both,
        Audio = Offline,
        Video = Online
    }
}
