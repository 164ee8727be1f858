/*
 * List kinds numbered 0 to 2.
 */
namespace com.mibevo.skbh.Classes
{
    public enum ListType
    {
        AlbumList = 0,
        UpdateList = 1,
        LatestStories = 2,
    }
}
