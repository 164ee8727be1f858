/*
 * Item list kinds 0 to 8; ThreeDImages equals Album (0), AllStories equals All (4).
 */
namespace com.mibevo.skbh.Classes
{
    public enum ItemListType
    {
        Album=0,
        Recent=1,
        Favourite=2,
        MostViewed=3,
        All=4,
        AlbumTag=5,
        Search = 6,
        UpdateList=7,
        LatestStories =8,
        ThreeDImages = Album,
        AllStories = All

    }
}
