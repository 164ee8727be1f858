/*
 * Numbers the kinds of update and count calls from 0 to 10, in order.
 */
namespace com.mibevo.skbh.Classes
{
    public enum CallType
    {
        LatestUpdate = 0,
        UpdateGenres = 1,
        UpdateAlbums = 2,
        UpdateItems = 3,
        UpdateDeletedGenres = 4,
        UpdateDeletedAlbums = 5,
        UpdateDeletedItems = 6,
        AdItems = 7,
        MoreApps = 8,
        ViewCount = 9,
        ClickCount = 10,        


    }
}
