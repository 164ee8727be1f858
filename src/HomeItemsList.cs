using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh
{
    /// <summary>
    /// The lists of the home screen; their kinds are those of ItemListType.
    /// </summary>
    public static class HomeItemsList
    {
        public static class ListType
        {
            public const ItemListType ByAlbum = ItemListType.Album;
        }
    }
}
