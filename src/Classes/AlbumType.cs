/*
 * Album lookup kinds; Category and Default both equal AlbumID (0).
 */
namespace com.mibevo.skbh.Classes
{
    public enum AlbumType
    {
        AlbumID = 0,
        SearchTag =1,
        Category = AlbumID,
        Default = AlbumID
    }
}
