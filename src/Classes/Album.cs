/*
 * Holds one album row and loads its details and its item lists from the database. Every method
 * builds a new DBHelper from AlbumContext and passes AlbumID to it. SetAlbumDetails copies the
 * fields of the Album that DBHelper returns onto this object instead of replacing it, so callers
 * keep their own reference. The three list methods hand back whatever DBHelper returns, unchanged.
 */
using System.Collections.Generic;
using Android.Content;

namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// An album of a genre. AlbumContext must be set before the methods, since they open the
    /// database through it.
    /// </summary>
    public class Album
    {
        public int AlbumID { get; set; }
        public string AlbumName { get; set; }
        public string AlbumNameHindi { get; set; }
        public string AlbumImage { get; set; }
        public string SearchTag { get; set; }
        public string Description { get; set; }
        public string DescriptionHindi { get; set; }
        public string FileName { get; set; }
        public short Mode { get; set; }
        public Context AlbumContext { get; set; }

        /// <summary>
        /// Fills this album from its row, found by AlbumID.
        /// </summary>
        public void SetAlbumDetails()
        {
            DBHelper objDBHelper = new DBHelper(AlbumContext);
            // GetAlbumDetails returns a separate Album. Only the data fields below are copied from
            // it, so AlbumID and AlbumContext on this object keep the values the caller set.
            Album objAlbum = objDBHelper.GetAlbumDetails(AlbumID);
            AlbumName = objAlbum.AlbumName;
            AlbumNameHindi = objAlbum.AlbumNameHindi;
            AlbumImage = objAlbum.AlbumImage;
            SearchTag = objAlbum.SearchTag;
            Description = objAlbum.Description;
            DescriptionHindi = objAlbum.DescriptionHindi;
            FileName = objAlbum.FileName;
            Mode = objAlbum.Mode;
        }

        /// <summary>
        /// The SearchTag parameter hides the property of the same name, so the tag must be passed
        /// in. StoryListActivity passes the album's own SearchTag after SetAlbumDetails has filled
        /// it.
        /// </summary>
        public IList<Story> StoryList(ItemListType ListType, string SearchTag)
        {
            DBHelper objDBHelper = new DBHelper(AlbumContext);
            return objDBHelper.GetStories(AlbumID, ListType, SearchTag);
        }

        public IList<TextItem> TextItemList(ItemListType ListType, ListSorting SortType, string SearchTag)
        {
            DBHelper objDBHelper = new DBHelper(AlbumContext);
            return objDBHelper.GetTextItems(AlbumID, ListType, SortType, SearchTag);
        }

        /// <summary>
        /// This returns TextItem rows like TextItemList, but it takes no sort order and reads them
        /// through GetTextStories.
        /// </summary>
        public IList<TextItem> TextStoryList(ItemListType ListType, string SearchTag)
        {
            DBHelper objDBHelper = new DBHelper(AlbumContext);
            return objDBHelper.GetTextStories(AlbumID, ListType, SearchTag);
        }
    }
}
